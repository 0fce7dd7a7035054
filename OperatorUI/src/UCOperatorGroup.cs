/*
 * Pairs a group list with an operator list separated by a splitter. Selecting a group passes its
 * id to the operator list as GroupID and reloads that list. UpdateData reloads both lists on
 * demand. Under the designer, neither the constructor nor the Load handler wires any events.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace OperatorUI
{
	/// <summary>
	/// Summary description for UCOperatorGroup.
	/// </summary>
	public class UCOperatorGroup : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private UCGroups ucGroups1;
        private UCOperators ucOperators1;
        private System.Windows.Forms.Splitter splitter1;

        public UCOperatorGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;
            // Links the two lists: each selection change in the groups list drives a reload of the
            // operators list.
            ucGroups1.OnSelectedGroupChanged+=new UCGroups.SelectedGroupChangedHandler(SelectedGroupChanged);
		}

		public void UpdateData()
		{
            // Groups are reloaded before operators; the operator list reloads with whatever
            // GroupID it currently holds.
            ucGroups1.UpdateList();
            ucOperators1.UpdateList();
		}

        /// <summary>
        /// The id is applied unchanged, then the operators list is reloaded for that group.
        /// </summary>
        private void SelectedGroupChanged(Guid group_id)
        {
            ucOperators1.GroupID = group_id;
            ucOperators1.UpdateList();
        }

        private void UCOperatorGroup_Load(object sender, System.EventArgs e)
        {
            if (DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;
            // Subscription to the hosting form's Closing event is deferred to Load, when the
            // control has been placed on a form.
            Form ParentForm=this.FindForm();
            ParentForm.Closing+=new System.ComponentModel.CancelEventHandler(ParentFormClosing);

        }

        private void ParentFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!DesignMode && System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCOperatorGroup));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.ucOperators1 = new OperatorUI.UCOperators();
            this.ucGroups1 = new OperatorUI.UCGroups();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // ucOperators1
            // 
            resources.ApplyResources(this.ucOperators1, "ucOperators1");
            this.ucOperators1.GroupID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ucOperators1.Name = "ucOperators1";
            // 
            // ucGroups1
            // 
            resources.ApplyResources(this.ucGroups1, "ucGroups1");
            this.ucGroups1.Name = "ucGroups1";
            // 
            // UCOperatorGroup
            // 
            this.Controls.Add(this.ucOperators1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ucGroups1);
            resources.ApplyResources(this, "$this");
            this.Name = "UCOperatorGroup";
            this.Load += new System.EventHandler(this.UCOperatorGroup_Load);
            this.ResumeLayout(false);

		}
        #endregion
    }


}
