/*
 * A resizable dialog that hosts UCOperatorGroup inside a panel, with Update and Cancel buttons.
 * Update calls the control's UpdateData and leaves the dialog open, while Cancel closes it through
 * DialogResult. On load and on closing, the form's settings are restored from and saved to the
 * shared user profile. Both steps are skipped when the form runs inside the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OperatorUI
{
	public class FormOperatorGroup : System.Windows.Forms.Form
	{
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.Misc.UltraButton ultraButtonUpdate;
        private System.Windows.Forms.Panel panel1;
        private UCOperatorGroup ucOperatorGroup1;
        private System.ComponentModel.IContainer components;

		public FormOperatorGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOperatorGroup));
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonUpdate = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucOperatorGroup1 = new OperatorUI.UCOperatorGroup();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // ultraButtonUpdate
            // 
            resources.ApplyResources(this.ultraButtonUpdate, "ultraButtonUpdate");
            this.ultraButtonUpdate.Name = "ultraButtonUpdate";
            this.ultraButtonUpdate.Click += new System.EventHandler(this.ultraButtonUpdate_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ucOperatorGroup1);
            this.panel1.Name = "panel1";
            // 
            // ucOperatorGroup1
            // 
            resources.ApplyResources(this.ucOperatorGroup1, "ucOperatorGroup1");
            this.ucOperatorGroup1.Name = "ucOperatorGroup1";
            // 
            // FormOperatorGroup
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraButtonUpdate);
            this.Controls.Add(this.ultraButtonCancel);
            this.MinimizeBox = false;
            this.Name = "FormOperatorGroup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOperatorGroup_Closing);
            this.Load += new System.EventHandler(this.FormOperatorGroup_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        private void ultraButtonUpdate_Click(object sender, System.EventArgs e)
        {
            ucOperatorGroup1.UpdateData();
        }

        private void FormOperatorGroup_Load(object sender, EventArgs e)
        {
            // Returning early at design time keeps the user profile singleton from being touched
            // while the form is edited in the designer.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            UserProfile.UserProfileConfig.Instance.Load(this);
        }

        private void FormOperatorGroup_Closing(object sender, CancelEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // Runs on every close, Cancel included, so what the profile stores for this form
            // reflects its last state.
            UserProfile.UserProfileConfig.Instance.Save(this);
        }
                
	}
}
