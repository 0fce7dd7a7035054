/*
 * A dialog that wraps UCOperators, with Update and Cancel buttons, and reads nearly every property
 * from resources. Update calls the control's UpdateList and leaves the dialog open. Loading
 * restores the form's settings from the shared user profile. Closing first calls the control's
 * OnClose and then saves those settings. All profile and OnClose calls are skipped at design time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OperatorUI
{
    public class FormOperators : System.Windows.Forms.Form
    {
        private UCOperators ucOperators1;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.Misc.UltraButton ultraButtonUpdate;
        private System.ComponentModel.Container components = null;

        public FormOperators()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOperators));
            this.ucOperators1 = new UCOperators();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonUpdate = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // ucOperators1
            // 
            this.ucOperators1.AccessibleDescription = ((string)(resources.GetObject("ucOperators1.AccessibleDescription")));
            this.ucOperators1.AccessibleName = ((string)(resources.GetObject("ucOperators1.AccessibleName")));
            this.ucOperators1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ucOperators1.Anchor")));
            this.ucOperators1.AutoScroll = ((bool)(resources.GetObject("ucOperators1.AutoScroll")));
            this.ucOperators1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ucOperators1.AutoScrollMargin")));
            this.ucOperators1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ucOperators1.AutoScrollMinSize")));
            this.ucOperators1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucOperators1.BackgroundImage")));
            this.ucOperators1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ucOperators1.Dock")));
            this.ucOperators1.Enabled = ((bool)(resources.GetObject("ucOperators1.Enabled")));
            this.ucOperators1.Font = ((System.Drawing.Font)(resources.GetObject("ucOperators1.Font")));
            this.ucOperators1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ucOperators1.ImeMode")));
            this.ucOperators1.Location = ((System.Drawing.Point)(resources.GetObject("ucOperators1.Location")));
            this.ucOperators1.Name = "ucOperators1";
            this.ucOperators1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ucOperators1.RightToLeft")));
            this.ucOperators1.Size = ((System.Drawing.Size)(resources.GetObject("ucOperators1.Size")));
            this.ucOperators1.TabIndex = ((int)(resources.GetObject("ucOperators1.TabIndex")));
            this.ucOperators1.Visible = ((bool)(resources.GetObject("ucOperators1.Visible")));
            // 
            // ultraButtonCancel
            // 
            this.ultraButtonCancel.AccessibleDescription = ((string)(resources.GetObject("ultraButtonCancel.AccessibleDescription")));
            this.ultraButtonCancel.AccessibleName = ((string)(resources.GetObject("ultraButtonCancel.AccessibleName")));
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
            // ultraButtonUpdate
            // 
            this.ultraButtonUpdate.AccessibleDescription = ((string)(resources.GetObject("ultraButtonUpdate.AccessibleDescription")));
            this.ultraButtonUpdate.AccessibleName = ((string)(resources.GetObject("ultraButtonUpdate.AccessibleName")));
            this.ultraButtonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraButtonUpdate.Anchor")));
            this.ultraButtonUpdate.AutoSize = ((bool)(resources.GetObject("ultraButtonUpdate.AutoSize")));
            this.ultraButtonUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraButtonUpdate.BackgroundImage")));
            this.ultraButtonUpdate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraButtonUpdate.Dock")));
            this.ultraButtonUpdate.Enabled = ((bool)(resources.GetObject("ultraButtonUpdate.Enabled")));
            this.ultraButtonUpdate.Font = ((System.Drawing.Font)(resources.GetObject("ultraButtonUpdate.Font")));
            this.ultraButtonUpdate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraButtonUpdate.ImeMode")));
            this.ultraButtonUpdate.Location = ((System.Drawing.Point)(resources.GetObject("ultraButtonUpdate.Location")));
            this.ultraButtonUpdate.Name = "ultraButtonUpdate";
            this.ultraButtonUpdate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraButtonUpdate.RightToLeft")));
            this.ultraButtonUpdate.Size = ((System.Drawing.Size)(resources.GetObject("ultraButtonUpdate.Size")));
            this.ultraButtonUpdate.TabIndex = ((int)(resources.GetObject("ultraButtonUpdate.TabIndex")));
            this.ultraButtonUpdate.Text = resources.GetString("ultraButtonUpdate.Text");
            this.ultraButtonUpdate.Visible = ((bool)(resources.GetObject("ultraButtonUpdate.Visible")));
            this.ultraButtonUpdate.Click += new System.EventHandler(this.ultraButtonUpdate_Click);
            // 
            // FormOperators
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.ultraButtonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.ultraButtonUpdate);
            this.Controls.Add(this.ucOperators1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "FormOperators";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOperators_Closing);
            this.Load += new System.EventHandler(this.FormOperators_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void FormOperators_Load(object sender, EventArgs e)
        {
            // Returning early at design time keeps the user profile singleton from being touched
            // while the form is edited in the designer.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            UserProfile.UserProfileConfig.Instance.Load(this);
        }

        private void FormOperators_Closing(object sender, CancelEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // OnClose runs before the profile save on every close path, including Cancel, and is
            // skipped along with the save in the designer.
            ucOperators1.OnClose();
            UserProfile.UserProfileConfig.Instance.Save(this);
        }

		private void ultraButtonUpdate_Click(object sender, System.EventArgs e)
		{
			// Refreshes the hosted list and leaves the dialog open; only Cancel or closing the
			// window ends it.
			ucOperators1.UpdateList();
		}
	}
}
