/*
 * A dialog that hosts the applications-and-groups control together with a Cancel button, which is
 * also the form's CancelButton, so both a click and Escape close it. On Load the form's stored
 * user profile settings are restored through the UserProfileConfig singleton, and on Closing they
 * are saved again. Both steps are skipped when the form is hosted by the designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using UserProfile;

namespace OperatorUI
{
	/// <summary>
	/// Summary description for FormApplicationGroup.
	/// </summary>
	public class FormApplicationGroup : Form
	{
		/// <summary>
		/// Its DialogResult of Cancel closes a modal showing of this form with that result.
		/// </summary>
		private UltraButton ultraButtonCancel;
        private UCApplicationsAndGroups ucApplicationsAndGroups1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormApplicationGroup()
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
		/// <summary>
		/// Init form elements
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApplicationGroup));
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.ucApplicationsAndGroups1 = new OperatorUI.UCApplicationsAndGroups();
            this.SuspendLayout();
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // ucApplicationsAndGroups1
            // 
            resources.ApplyResources(this.ucApplicationsAndGroups1, "ucApplicationsAndGroups1");
            this.ucApplicationsAndGroups1.Name = "ucApplicationsAndGroups1";
            // 
            // FormApplicationGroup
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.ucApplicationsAndGroups1);
            this.Controls.Add(this.ultraButtonCancel);
            this.MinimizeBox = false;
            this.Name = "FormApplicationGroup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormApplicationGroup_Closing);
            this.Load += new System.EventHandler(this.FormApplicationGroup_Load);
            this.ResumeLayout(false);

		}

		private void ultraButtonUpdate_Click(object sender, System.EventArgs e)
		{
		}

		private void FormApplicationGroup_Load(object sender, System.EventArgs e)
		{
            // Either check returns early at design time, so no profile is read inside the
            // designer.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            UserProfileConfig.Instance.Load(this);
		}

        private void FormApplicationGroup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            // This save runs before the form closes and pairs with the load above, so any stored
            // layout changes are restored the next time the form opens.
            UserProfileConfig.Instance.Save(this);
        }
	}
}
