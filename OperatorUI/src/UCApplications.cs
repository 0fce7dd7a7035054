/*
 * Shows the applications of one group in a grid and lets the user add or edit them through a
 * FormEditApplication dialog. UpdateList fetches every application from
 * DesktopLoggerDataServiceDalc, keeps those whose group id equals GroupId, and binds them as
 * GroupApplication rows. Add and edit requests come from the header's add button, toolbar popup
 * menus shown on right-click, or a double-click on a row; each sends the dialog's result to the
 * data service and then calls UpdateList. The grid's layout is restored from the user profile in
 * InitializeLayout and saved when the parent form closes or OnClose is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetUIResources;
using NetUtils;
using ErrorsHandling;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using UCStringArrangement = OperatorUI.UCApplicationGroups.Group;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using Application = RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application;

namespace OperatorUI
{
    /// <summary>
    /// The UCApplications class provides the UI control for application management.
    /// </summary>
    public partial class UCApplications : UserControl
    {
        /// <summary>
        /// Selects which group UpdateList shows; 0 matches applications with no group, and
        /// AddApplication presets the dialog's group only when this is not 0.
        /// </summary>
        public int GroupId
        {
            get { return m_GroupId; }
            set { m_GroupId = value; }
        }

        private int m_GroupId;

        /// <summary>
        /// Wrapped into UCStringArrangement items by GetGroups and handed to the edit dialog on
        /// each add or edit.
        /// </summary>
        public ICollection<ApplicationGroup> Groups
        {
            get;
            set;
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public UCApplications()
        {
            InitializeComponent();

            // Binds the shared header to this grid and routes its add button to the same
            // AddApplication used by the toolbar's "Add" tool.
            ucCommonHeader1.Grid = this.ApplicationsGrid;
            ucCommonHeader1.OnAddButtonClicked += OnAddButtonClicked;
        }

        void OnAddButtonClicked(object sender, EventArgs e)
        {
            AddApplication();
        }

        private void UCApplications_Load(object sender, EventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Hooks the parent form's Closing event so the grid layout is saved when the window
            // closes.
            Form form = FindForm();
            form.Closing += new CancelEventHandler(ParentFormClosing);
        }

        private void ParentFormClosing(object sender, CancelEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Counterpart of the profile Load in ApplicationsGrid_InitializeLayout.
            UserProfile.UserProfileConfig.Instance.Save(ApplicationsGrid);
        }

        /// <summary>
        /// Full, unfiltered list from the last UpdateList call, given to the dialog as its
        /// Applications; it stays null until UpdateList has run.
        /// </summary>
        public ICollection<Application> Applications
        {
            get;
            private set;
        }

        /// <summary>
        ///  Recreates the list of applications
        /// </summary>
        public void UpdateList()
        {
			Applications = DesktopLoggerDataServiceDalc.Instance.GetApplications();

            var applications = new List<GroupApplication>();

            foreach (var application in Applications)
            {
                // An application without a group counts as id 0, so it is listed only when GroupId
                // is 0; one in group 5 is listed only when GroupId is 5.
                var id = application.Group == null ? 0 : application.Group.ApplicationGroupId;
                if (id == m_GroupId)
                {
                    applications.Add(new GroupApplication(application));
                }
            }
            
            // The grid's columns come from GroupApplication's public properties, so
            // ApplicationName and ProcessFileName must keep these names for the column lookups in
            // InitializeLayout and below.
            ApplicationsGrid.DataSource = applications;
            ApplicationsGrid.DataBind();

            // Marks the name column as the ascending sort column after each rebind.
            ApplicationsGrid.DisplayLayout.Bands[0].Columns["ApplicationName"].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Read-only row wrapper: its two properties become the grid columns, while GetApplication
        /// is a method and so yields no column, but gives handlers the underlying Application.
        /// </summary>
        private class GroupApplication
        {
            private Application m_application;

            public GroupApplication()
            {
                // Wraps a fresh Application so the property getters always have an object to read.
                m_application = new Application();
            }

            public GroupApplication(Application app)
            {
                m_application = app;
            }

            public string ApplicationName
            {
                get { return m_application.Name; }
            }

            public string ProcessFileName
            {
                get { return m_application.ProcessFileName; }
            }

            public Application GetApplication()
            {
                return m_application;
            }
        }

        /// <summary>
        /// InitializeLayout event handler.
        /// </summary>
        private void ApplicationsGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // The column lookups by name below need the bound columns to exist.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                UltraGridUtils.SetCommonLayoutActive(e.Layout);
                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;

                e.Layout.Override.SelectedRowAppearance.BackColor = SystemColors.Window;
                e.Layout.Override.SelectedRowAppearance.ForeColor = SystemColors.WindowText;

                UltraGridColumn column;
                int colNum = 0;

                column = e.Layout.Bands[0].Columns["ApplicationName"];
                column.Header.Caption = ResStringLoader.LoadString("UCApplications_Name");
                // The caption is copied into Tag because ApplicationsGrid_MouseEnterElement shows
                // a header's string Tag as its tooltip.
                column.Header.Tag = column.Header.Caption;
                // colNum places the name column at position 0 and the file name at 1.
                column.Header.VisiblePosition = colNum++;
                column.Width = 120;

                column = e.Layout.Bands[0].Columns["ProcessFileName"];
                column.Header.Caption = ResStringLoader.LoadString("UCApplications_ProcessFileName");
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = colNum++;
                column.Width = 180;

                // Applied after the defaults above so saved widths and positions override them.
                UserProfile.UserProfileConfig.Instance.Load(ApplicationsGrid);
            }
        }      
     
        /// <summary>
        /// Lets a host save the grid layout explicitly, as ParentFormClosing does.
        /// </summary>
        public void OnClose()
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            UserProfile.UserProfileConfig.Instance.Save(ApplicationsGrid);
        }

        private ICollection<UCStringArrangement> GetGroups()
        {
            var groups = new List<UCStringArrangement>();
            foreach (var group in Groups)
            {
                groups.Add(new UCStringArrangement(group));
            }

            return groups;
        }

        private void AddApplication()
        {
            FormEditApplication form = new FormEditApplication();
            // A new Application is edited by the dialog and then read back for the add call.
            form.Application = new Application();

            form.Groups = GetGroups();

            form.Applications = Applications;

            if (GroupId != 0)
            {
                form.GroupId = GroupId;
            }

            // On OK the new application is sent to the service; any failure is logged and shown,
            // and the finally block reloads the list either way so the grid reflects the stored
            // data.
            if (form.ShowDialog() == DialogResult.OK)
            {
                Application app = form.Application;
                int? groupId = form.GroupId;

                try
                {
                    DesktopLoggerDataServiceDalc.Instance.AddApplication(app.Name, app.ProcessFileName, groupId);
                }
                catch (Exception ex)
                {
                    Errors.LogAndShow(Errors.Modules.Voip2Desktop, ex);
                }
                finally
                {
                    UpdateList();
                }

            }
        }

        private void EditApplication()
        {
            // With no active row there is nothing to edit.
            if (null != ApplicationsGrid.ActiveRow)
            {
                // The cast holds because UpdateList binds a list of GroupApplication.
                var application = ((GroupApplication)(ApplicationsGrid.ActiveRow.ListObject)).GetApplication();
                if (CanEditApplication(application))
                {
                    FormEditApplication form = new FormEditApplication();
                    form.Application = application;

                    form.Groups = GetGroups();

                    form.Applications = Applications;

                    // Preselects the application's current group in the dialog.
                    if (application.Group != null)
                    {
                        form.GroupId = application.Group.ApplicationGroupId;
                    }

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        application = form.Application;
                        int? groupId = form.GroupId;
                        try
                        {
                            // Updates by ApplicationId with the name, file name and group read
                            // back from the dialog.
                            DesktopLoggerDataServiceDalc.Instance.UpdateApplication(application.ApplicationId,
                                application.Name, application.ProcessFileName, groupId);
                        }
                        catch (Exception ex)
                        {
                            Errors.LogAndShow(Errors.Modules.Voip2Desktop, ex);
                        }
                        finally
                        {
                            UpdateList();
                        }
                    }
                }
            }
        }

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys match the tools built in InitializeComponent; "Delete" and any other key do
            // nothing.
            switch (e.Tool.Key)
            {
                case "Add":
                    AddApplication();
                    break;

                case "Edit":
                    EditApplication();
                    break;

                case "Delete":
                    break;
                default:
                    break;

            }
        }
        
        /// <summary>
        /// A right button press activates and selects the row under the pointer, so the popup menu
        /// and Edit act on that row.
        /// </summary>
        private void ApplicationsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            Point position = new Point(e.X, e.Y);
            UIElement element = ApplicationsGrid.DisplayLayout.UIElement.ElementFromPoint(position);

            UltraGridRow row = null;

            if (null != element)
            {
                row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));

                if (null != row)
                {
                    ApplicationsGrid.ActiveRow = row;
                    row.Selected = true;
                }
            }
        }

        private void ApplicationsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            Point position = new Point(e.X, e.Y);
            UIElement element = ApplicationsGrid.DisplayLayout.UIElement.ElementFromPoint(position);

            UltraGridRow row = null;

            // Right-clicks on a column header show no menu.
            if (null != element && null != element.GetContext(typeof(ColumnHeader)))
            {
                return;
            }

            if (null != element)
            {
                row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));

                if (null != row)
                {
                    ApplicationsGrid.ActiveRow = row;
                    row.Selected = true;
                    ShowPopupMenu(((GroupApplication)(row.ListObject)).GetApplication());
                    return;
                }
            }

            // A right-click off any row still shows the add-only menu.
            ShowPopupMenu(null);
        }

        /// <summary>
        /// An ApplicationId of 0 marks an application as not editable, which hides Edit from its
        /// menu and blocks EditApplication.
        /// </summary>
        private bool CanEditApplication(Application app)
        {
            return app.ApplicationId != 0;
        }

        /// <summary>
        /// "ApplicationPopupMenuFull" holds Add and Edit, "ApplicationPopupMenuEmbed" only Add; no
        /// application or an id of 0 gets the add-only menu.
        /// </summary>
        private void ShowPopupMenu(Application app)
        {
            if (null == app)
            {
                ultraToolbarsManager1.ShowPopup("ApplicationPopupMenuEmbed");
                return;
            }

            if (CanEditApplication(app))
            {
                ultraToolbarsManager1.ShowPopup("ApplicationPopupMenuFull");
                return;
            }
            else
            {
                ultraToolbarsManager1.ShowPopup("ApplicationPopupMenuEmbed");
                return;
            }
        }

        private void ApplicationsGrid_DoubleClick(object sender, EventArgs e)
        {
            UltraGrid grid = sender as UltraGrid;
            if (null == grid)
            {
                return;
            }

            // The last element the mouse entered is taken as the double-click target.
            UIElement element = grid.DisplayLayout.UIElement.LastElementEntered;
            // Climbs from a cell or other inner element to its row element; headers and empty
            // space have none and are ignored.
            RowUIElement rowElement = element as RowUIElement ?? (RowUIElement)element.GetAncestor(typeof(RowUIElement));

            if (null == rowElement)
            {
                return;
            }

            // EditApplication acts on the grid's active row, not on rowElement itself.
            EditApplication();
        }

        private void ApplicationsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // Over a header, the caption stored in Tag is shown as a tooltip; over anything else
            // the tooltip is cleared.
            ColumnHeader header = (ColumnHeader)e.Element.GetContext(typeof(ColumnHeader));

            if (null != header)
            {
                ultraToolTipManager1.HideToolTip();

                if (header.Tag is String)
                {
                    UltraGridToolTips.SetToolTip(ApplicationsGrid, ultraToolTipManager1, header.Tag as string);
                }
            }
            else
            {
                UltraGridToolTips.OnMouseLeaveGrid(ApplicationsGrid, ultraToolTipManager1);
            }
        }

        private void ApplicationsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            // Clears the tooltip whenever the pointer leaves any grid element.
            UltraGridToolTips.OnMouseLeaveGrid(ApplicationsGrid, ultraToolTipManager1);
        }
    }
}
