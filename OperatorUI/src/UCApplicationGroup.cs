/*
 * Links a group list control to an application list control. Choosing a group stores its id on the
 * application list and refreshes it. Any change to the group list reloads both lists, passing the
 * current groups to the application list. Editing or deleting is refused for group id 0, and
 * deleting is also refused while a listed application still belongs to the group.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using ApplicationGroup = RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.ApplicationGroup;
using Application = RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application;

namespace OperatorUI
{
    public partial class UCApplicationGroup : UserControl
    {
        public UCApplicationGroup()
        {
            InitializeComponent();

            // DesignMode is still false inside a constructor, so the LicenseManager check is what
            // detects the designer here and skips attaching handlers.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            ucGroups1.OnSelectedGroupChanged += SelectedGroupChanged;
            ucGroups1.OnGroupListChanged += ucGroups1_OnGroupListChanged;
            ucGroups1.OnGroupDeleting += ucGroups1_OnGroupDeleting;
            ucGroups1.OnGroupEditing += ucGroups1_OnGroupEditing;
        }

        /// <summary>
        /// The sender is taken to be the group itself; any other sender leaves the edit allowed.
        /// </summary>
        void ucGroups1_OnGroupEditing(object sender, CancelEventArgs e)
        {
            ApplicationGroup selectedGroup = sender as ApplicationGroup;
            if (selectedGroup != null)
            {
                if (selectedGroup.ApplicationGroupId == 0)
                    e.Cancel = true;
            }
        }

        void ucGroups1_OnGroupDeleting(object sender, CancelEventArgs e)
        {
            ApplicationGroup selectedGroup = sender as ApplicationGroup;
            if (selectedGroup != null)
            {
                if (selectedGroup.ApplicationGroupId == 0)
                {
                    e.Cancel = true;
                    return;
                }
                // One matching application is enough to cancel the delete; applications with a
                // null Group never block it.
                foreach (Application app in ucApplications1.Applications)
                {
                    if (app.Group != null && app.Group.ApplicationGroupId == selectedGroup.ApplicationGroupId)
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }
        }

        void ucGroups1_OnGroupListChanged(object sender, EventArgs e)
        {
            UpdateData();
        }

        public void UpdateData()
        {
            // Groups are reloaded first so the application list gets the fresh set before it
            // refreshes.
            ucGroups1.UpdateList();

            ucApplications1.Groups = ucGroups1.Groups;
            ucApplications1.UpdateList();
        }

        private void SelectedGroupChanged(int _groupId)
        {
            // The id is stored before UpdateList so that refresh uses the newly chosen group.
            ucApplications1.GroupId = _groupId;
            ucApplications1.UpdateList();
        }

        private void UCApplicationGroup_Load(object sender, EventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            UpdateData();


            Form form = FindForm();
            form.Closing += ParentFormClosing;
        }

        private void ParentFormClosing(object sender, CancelEventArgs e)
        {
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
            }
        }
    }
}
