/*
 * Dialog asking for a count (1 to 1,000,000, default 50) and a date/time, which stay readable
 * through the internal editor fields; OK and Cancel close it with matching DialogResult values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace OperatorUI
{
	public class AddDummyCalls : System.Windows.Forms.Form
	{
		internal Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor ultraDateTimeEditor1;
		private System.ComponentModel.Container components = null;

		public AddDummyCalls()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddDummyCalls));
			this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraDateTimeEditor1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraNumericEditor1
			// 
			this.ultraNumericEditor1.AccessibleDescription = resources.GetString("ultraNumericEditor1.AccessibleDescription");
			this.ultraNumericEditor1.AccessibleName = resources.GetString("ultraNumericEditor1.AccessibleName");
			this.ultraNumericEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraNumericEditor1.Anchor")));
			this.ultraNumericEditor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraNumericEditor1.BackgroundImage")));
			this.ultraNumericEditor1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraNumericEditor1.Dock")));
			this.ultraNumericEditor1.Enabled = ((bool)(resources.GetObject("ultraNumericEditor1.Enabled")));
			this.ultraNumericEditor1.Font = ((System.Drawing.Font)(resources.GetObject("ultraNumericEditor1.Font")));
			this.ultraNumericEditor1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraNumericEditor1.ImeMode")));
			this.ultraNumericEditor1.Location = ((System.Drawing.Point)(resources.GetObject("ultraNumericEditor1.Location")));
			this.ultraNumericEditor1.MaxValue = 1000000;
			this.ultraNumericEditor1.MinValue = 1;
			this.ultraNumericEditor1.Name = "ultraNumericEditor1";
			this.ultraNumericEditor1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraNumericEditor1.RightToLeft")));
			this.ultraNumericEditor1.Size = ((System.Drawing.Size)(resources.GetObject("ultraNumericEditor1.Size")));
			this.ultraNumericEditor1.TabIndex = ((int)(resources.GetObject("ultraNumericEditor1.TabIndex")));
			this.ultraNumericEditor1.Value = 50;
			this.ultraNumericEditor1.Visible = ((bool)(resources.GetObject("ultraNumericEditor1.Visible")));
			// 
			// ultraButtonOK
			// 
			this.ultraButtonOK.AccessibleDescription = resources.GetString("ultraButtonOK.AccessibleDescription");
			this.ultraButtonOK.AccessibleName = resources.GetString("ultraButtonOK.AccessibleName");
			this.ultraButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonOK.Anchor")));
			this.ultraButtonOK.AutoSize = ((bool)(resources.GetObject("ultraButtonOK.AutoSize")));
			this.ultraButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonOK.BackgroundImage")));
			this.ultraButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonOK.Dock")));
			this.ultraButtonOK.Enabled = ((bool)(resources.GetObject("ultraButtonOK.Enabled")));
			this.ultraButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonOK.Font")));
			this.ultraButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonOK.ImeMode")));
			this.ultraButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonOK.Location")));
			this.ultraButtonOK.Name = "ultraButtonOK";
			this.ultraButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonOK.RightToLeft")));
			this.ultraButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonOK.Size")));
			this.ultraButtonOK.TabIndex = ((int)(resources.GetObject("ultraButtonOK.TabIndex")));
			this.ultraButtonOK.Text = resources.GetString("ultraButtonOK.Text");
			this.ultraButtonOK.Visible = ((bool)(resources.GetObject("ultraButtonOK.Visible")));
			this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
			// 
			// ultraButtonCancel
			// 
			this.ultraButtonCancel.AccessibleDescription = resources.GetString("ultraButtonCancel.AccessibleDescription");
			this.ultraButtonCancel.AccessibleName = resources.GetString("ultraButtonCancel.AccessibleName");
			this.ultraButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonCancel.Anchor")));
			this.ultraButtonCancel.AutoSize = ((bool)(resources.GetObject("ultraButtonCancel.AutoSize")));
			this.ultraButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonCancel.BackgroundImage")));
			this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonCancel.Dock")));
			this.ultraButtonCancel.Enabled = ((bool)(resources.GetObject("ultraButtonCancel.Enabled")));
			this.ultraButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonCancel.Font")));
			this.ultraButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonCancel.ImeMode")));
			this.ultraButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonCancel.Location")));
			this.ultraButtonCancel.Name = "ultraButtonCancel";
			this.ultraButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonCancel.RightToLeft")));
			this.ultraButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonCancel.Size")));
			this.ultraButtonCancel.TabIndex = ((int)(resources.GetObject("ultraButtonCancel.TabIndex")));
			this.ultraButtonCancel.Text = resources.GetString("ultraButtonCancel.Text");
			this.ultraButtonCancel.Visible = ((bool)(resources.GetObject("ultraButtonCancel.Visible")));
			// 
			// ultraDateTimeEditor1
			// 
			this.ultraDateTimeEditor1.AccessibleDescription = resources.GetString("ultraDateTimeEditor1.AccessibleDescription");
			this.ultraDateTimeEditor1.AccessibleName = resources.GetString("ultraDateTimeEditor1.AccessibleName");
			this.ultraDateTimeEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraDateTimeEditor1.Anchor")));
			this.ultraDateTimeEditor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraDateTimeEditor1.BackgroundImage")));
			this.ultraDateTimeEditor1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraDateTimeEditor1.Dock")));
			this.ultraDateTimeEditor1.Enabled = ((bool)(resources.GetObject("ultraDateTimeEditor1.Enabled")));
			this.ultraDateTimeEditor1.Font = ((System.Drawing.Font)(resources.GetObject("ultraDateTimeEditor1.Font")));
			this.ultraDateTimeEditor1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraDateTimeEditor1.ImeMode")));
			this.ultraDateTimeEditor1.Location = ((System.Drawing.Point)(resources.GetObject("ultraDateTimeEditor1.Location")));
			this.ultraDateTimeEditor1.Name = "ultraDateTimeEditor1";
			this.ultraDateTimeEditor1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraDateTimeEditor1.RightToLeft")));
			this.ultraDateTimeEditor1.Size = ((System.Drawing.Size)(resources.GetObject("ultraDateTimeEditor1.Size")));
			this.ultraDateTimeEditor1.TabIndex = ((int)(resources.GetObject("ultraDateTimeEditor1.TabIndex")));
			this.ultraDateTimeEditor1.Visible = ((bool)(resources.GetObject("ultraDateTimeEditor1.Visible")));
			// 
			// AddDummyCalls
			// 
			this.AcceptButton = this.ultraButtonOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.ultraButtonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.ultraDateTimeEditor1);
			this.Controls.Add(this.ultraButtonCancel);
			this.Controls.Add(this.ultraButtonOK);
			this.Controls.Add(this.ultraNumericEditor1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AddDummyCalls";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDateTimeEditor1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ultraButtonOK_Click(object sender, System.EventArgs e)
		{
			// On a form shown with ShowDialog, setting this closes it; Enter also triggers this
			// handler through AcceptButton.
			DialogResult=DialogResult.OK;
		}

	}
}
