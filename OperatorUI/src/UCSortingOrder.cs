/*
 * Represents one sort field as a row with an include check box, an ascending check box and a label
 * holding the field's position. Checking the include box enables the label and the ascending box.
 * Unchecking it disables them and resets the position to "0". Each box change raises its event
 * with this control so the host can react. The host must set UCName before Load, because it
 * selects the caption, and can save and restore the two check states with GetState and SetState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using CallsFilterLib;
using NetUIResources;
namespace OperatorUI
{
	/// <summary>
	/// One sort field in the call list's sort order: an include check box, an ascending check box,
	/// and a label showing the field's position. Changes are reported to the host through the two
	/// events.
	/// </summary>
	public class UCSortingOrder : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Both event delegates pass the control itself, so one host handler can serve every row
        /// and tell the rows apart by UCKey or Order.
        /// </summary>
        public delegate void NameCheckedEnabled(UCSortingOrder c);
        public delegate void AscCheckedEnabled(UCSortingOrder c);
		private System.ComponentModel.IContainer components;
        public event NameCheckedEnabled OnNameCheckedEnabled;
        public event AscCheckedEnabled OnAscCheckedEnabled;
        
        /// <summary>
        /// Resource key for the include box's caption. It is read only once, in the Load handler,
        /// so changing it later leaves the caption as it was.
        /// </summary>
        private string _UCName = "";
        private string _Key;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorAsc;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;

        public UCSortingOrder()
		{
			InitializeComponent();
            _Key = "";
		}

        /// <summary>
        /// The position label and the ascending box follow the include box, so an excluded field
        /// shows its direction greyed out and it cannot be changed.
        /// </summary>
        private void EnableControls()
        {
            this.ultraLabel1.Enabled = this.ultraCheckEditor1.Checked;
            this.ultraCheckEditorAsc.Enabled = this.ultraCheckEditor1.Checked;
        }

        private void ultraCheckEditor1_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableControls();
            if (!ultraCheckEditor1.Checked)
            {
                // Reset the position before notifying the host, so a handler reading Order for an
                // excluded field sees "0".
                this.ultraLabel1.Text = "0";
            }
            if (OnNameCheckedEnabled != null)
            {
                OnNameCheckedEnabled(this);
            }
        }

        private void UCSortingOrder_Load(object sender, EventArgs e)
        {
            // UCName must be set before Load, since it selects the caption's resource string.
            this.ultraCheckEditor1.Text = ResStringLoader.LoadString(UCName);
            EnableControls();
        }

        public string UCName
        {
            get { return _UCName; }
            set { _UCName = value; }
        }

        /// <summary>
        /// The position exists only as the label's text; the host writes it here, and it reads "0"
        /// after the field is excluded.
        /// </summary>
        public string Order
        {
            get { return ultraLabel1.Text; }
            set { ultraLabel1.Text = value; }
        }

        public bool UCChecked
        {
            get { return ultraCheckEditor1.Checked; }
            set { ultraCheckEditor1.Checked = value; }
        }

        public bool UCAsc
        {
            get { return this.ultraCheckEditorAsc.Checked; }
            set { this.ultraCheckEditorAsc.Checked = value; }
        }

        private void ultraCheckEditorAsc_CheckedChanged(object sender, System.EventArgs e)
        {
            if (OnAscCheckedEnabled != null)
            {
                OnAscCheckedEnabled(this);
            }
        }

        public string UCKey
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public SortingOrderState GetState()
        {
            // The position shown in Order is not part of the saved state.
            return new SortingOrderState(_Key, UCChecked, UCAsc);
        }

        public void SetState(SortingOrderState state)
        {
            // These setters go through the check editors, so their CheckedChanged handlers run and
            // the host events fire as on a user click.
            UCChecked = state.Enabled;
            UCAsc = state.Asc;
        }
        /// <summary>
        /// Builds the three child controls from the control's resources, which decide layout, fonts
        /// and initial enabled state, and wires both CheckedChanged handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UCSortingOrder));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraCheckEditorAsc = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SuspendLayout();
            // 
            // ultraCheckEditorAsc
            // 
            this.ultraCheckEditorAsc.AccessibleDescription = resources.GetString("ultraCheckEditorAsc.AccessibleDescription");
            this.ultraCheckEditorAsc.AccessibleName = resources.GetString("ultraCheckEditorAsc.AccessibleName");
            this.ultraCheckEditorAsc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraCheckEditorAsc.Anchor")));
            this.ultraCheckEditorAsc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraCheckEditorAsc.BackgroundImage")));
            this.ultraCheckEditorAsc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.ultraCheckEditorAsc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraCheckEditorAsc.Dock")));
            this.ultraCheckEditorAsc.Enabled = ((bool)(resources.GetObject("ultraCheckEditorAsc.Enabled")));
            this.ultraCheckEditorAsc.Font = ((System.Drawing.Font)(resources.GetObject("ultraCheckEditorAsc.Font")));
            this.ultraCheckEditorAsc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraCheckEditorAsc.ImeMode")));
            this.ultraCheckEditorAsc.Location = ((System.Drawing.Point)(resources.GetObject("ultraCheckEditorAsc.Location")));
            this.ultraCheckEditorAsc.Name = "ultraCheckEditorAsc";
            this.ultraCheckEditorAsc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraCheckEditorAsc.RightToLeft")));
            this.ultraCheckEditorAsc.Size = ((System.Drawing.Size)(resources.GetObject("ultraCheckEditorAsc.Size")));
            this.ultraCheckEditorAsc.TabIndex = ((int)(resources.GetObject("ultraCheckEditorAsc.TabIndex")));
            this.ultraCheckEditorAsc.Text = resources.GetString("ultraCheckEditorAsc.Text");
            this.toolTip1.SetToolTip(this.ultraCheckEditorAsc, resources.GetString("ultraCheckEditorAsc.ToolTip"));
            this.ultraCheckEditorAsc.Visible = ((bool)(resources.GetObject("ultraCheckEditorAsc.Visible")));
            this.ultraCheckEditorAsc.CheckedChanged += new System.EventHandler(this.ultraCheckEditorAsc_CheckedChanged);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AccessibleDescription = resources.GetString("ultraLabel1.AccessibleDescription");
            this.ultraLabel1.AccessibleName = resources.GetString("ultraLabel1.AccessibleName");
            this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel1.Anchor")));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.AutoSize = ((bool)(resources.GetObject("ultraLabel1.AutoSize")));
            this.ultraLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel1.BackgroundImage")));
            this.ultraLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel1.Dock")));
            this.ultraLabel1.Enabled = ((bool)(resources.GetObject("ultraLabel1.Enabled")));
            this.ultraLabel1.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel1.Font")));
            this.ultraLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel1.ImeMode")));
            this.ultraLabel1.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel1.Location")));
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel1.RightToLeft")));
            this.ultraLabel1.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel1.Size")));
            this.ultraLabel1.TabIndex = ((int)(resources.GetObject("ultraLabel1.TabIndex")));
            this.ultraLabel1.Text = resources.GetString("ultraLabel1.Text");
            this.toolTip1.SetToolTip(this.ultraLabel1, resources.GetString("ultraLabel1.ToolTip"));
            this.ultraLabel1.Visible = ((bool)(resources.GetObject("ultraLabel1.Visible")));
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.AccessibleDescription = resources.GetString("ultraCheckEditor1.AccessibleDescription");
            this.ultraCheckEditor1.AccessibleName = resources.GetString("ultraCheckEditor1.AccessibleName");
            this.ultraCheckEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraCheckEditor1.Anchor")));
            this.ultraCheckEditor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraCheckEditor1.BackgroundImage")));
            this.ultraCheckEditor1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.ultraCheckEditor1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraCheckEditor1.Dock")));
            this.ultraCheckEditor1.Enabled = ((bool)(resources.GetObject("ultraCheckEditor1.Enabled")));
            this.ultraCheckEditor1.Font = ((System.Drawing.Font)(resources.GetObject("ultraCheckEditor1.Font")));
            this.ultraCheckEditor1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraCheckEditor1.ImeMode")));
            this.ultraCheckEditor1.Location = ((System.Drawing.Point)(resources.GetObject("ultraCheckEditor1.Location")));
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraCheckEditor1.RightToLeft")));
            this.ultraCheckEditor1.Size = ((System.Drawing.Size)(resources.GetObject("ultraCheckEditor1.Size")));
            this.ultraCheckEditor1.TabIndex = ((int)(resources.GetObject("ultraCheckEditor1.TabIndex")));
            this.ultraCheckEditor1.Text = resources.GetString("ultraCheckEditor1.Text");
            this.toolTip1.SetToolTip(this.ultraCheckEditor1, resources.GetString("ultraCheckEditor1.ToolTip"));
            this.ultraCheckEditor1.Visible = ((bool)(resources.GetObject("ultraCheckEditor1.Visible")));
            this.ultraCheckEditor1.CheckedChanged += new System.EventHandler(this.ultraCheckEditor1_CheckedChanged);
            // 
            // UCSortingOrder
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.ultraCheckEditor1);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraCheckEditorAsc);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "UCSortingOrder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCSortingOrder_Load);
            this.ResumeLayout(false);

        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so disposing it also releases the tool tips.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    }
}
