/*
 * Shows the application groups in a grid and lets the user add, edit and delete them. UpdateList
 * puts a built-in group with id 0 first, adds the groups read from DesktopLoggerDataServiceDalc,
 * and binds the list to the grid. The toolbar, the right-click menus, the header's Add button, a
 * double click and the Delete key all lead to AddGroup, EditGroup or DeleteGroup. These open
 * FormEditApplicationGroup or call the data service, then raise OnGroupListChanged; the grid is
 * not reloaded here, so the host is expected to call UpdateList again. Edit and delete rights come
 * from the host through the cancelable OnGroupEditing and OnGroupDeleting events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using NetUIResources;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace OperatorUI
{
    using ErrorsHandling;
    using Infragistics.Win.UltraWinToolbars;
    using NetUtils;
    using UserProfile;

    /// <summary>
    /// Список групп с возможностью добавления / редактирования / удаления
    /// </summary>
    public partial class UCApplicationGroups : UserControl
    {
        #region -- Delegates --

        /// <summary>
        /// Вызывается при выборе группы
        /// </summary>
        /// <param name="group_id">ID выбранной группы</param>
        public delegate void SelectedGroupChangedHandler(int group_id);

        #endregion

        #region -- Events --

        /// <summary>
        /// Вызывается при выборе группы
        /// </summary>
        public event SelectedGroupChangedHandler OnSelectedGroupChanged;

        /// <summary>
        /// Происходит, когда список групп изменился (добавлена группа / удалена группа / отредактирована группа)
        /// </summary>
        public event EventHandler OnGroupListChanged;

        /// <summary>
        /// Происходит при попытке удаления группы
        /// </summary>
        public event CancelEventHandler OnGroupDeleting;

        /// <summary>
        /// Происходит при попытке редактирования группы
        /// </summary>
        public event CancelEventHandler OnGroupEditing;

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because it creates ucCommonHeader1 and GroupsGrid,
        /// which are used on the next lines.
        /// </summary>
        public UCApplicationGroups()
        {
            InitializeComponent();
            
            // The header is given the grid it works with; its Add button then goes to the same
            // AddGroup path as the toolbar.
            ucCommonHeader1.Grid = GroupsGrid;
            ucCommonHeader1.OnAddButtonClicked += OnAddButtonClicked;
        }

        void OnAddButtonClicked(object sender, EventArgs e)
        {
            AddGroup();
        }

        /// <summary>
        /// Subscribe to the owning form's closing to save the current user preferences
        /// </summary>
        private void UCApplicationGroups_Load(object sender, EventArgs e)
        {
            // Designer guard. After it, the code expects the control to sit on a form by the time
            // Load fires, because the result of FindForm is used without a null check.
            if (DesignMode ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return;

            Form parentForm = FindForm();
            parentForm.Closing += ParentFormClosing;
        }

        /// <summary>
        /// Saves the grid's user layout when the form closes. It is the counterpart of the
        /// UserProfileConfig Load call in GroupsGrid_InitializeLayout.
        /// </summary>
        private void ParentFormClosing(object sender, CancelEventArgs e)
        {
            if (DesignMode ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return;

            UserProfileConfig.Instance.Save(GroupsGrid);
        }

        /// <summary>
        /// Группы приложений, зарегистрированных в базе данных
        /// </summary>
        public System.Collections.Generic.ICollection<ApplicationGroup> Groups
        {
            // Set only by UpdateList, so it is null until the first call. AddGroup and EditGroup
            // pass it to the dialog as the list of existing groups.
            get;
            private set;
        }

        /// <summary>
        /// Обновление списка групп
        /// </summary>
        public void UpdateList()
        {
            // The grid binds to Group wrappers, not to ApplicationGroup itself. Their properties
            // GroupName, Description and GroupColor become the column keys that
            // GroupsGrid_InitializeLayout looks up.
            System.Collections.Generic.List<Group> list = new System.Collections.Generic.List<Group>();

            // Группа "Не определена"
            ApplicationGroup defGroup = new ApplicationGroup();
            // The "not defined" group exists only in this list and is not read from the service.
            // If the service returns 3 groups, the grid shows 4 rows, and row 0 is this id-0
            // group.
            defGroup.ApplicationGroupId = 0;
            defGroup.Name = DesktopLoggerUiHelper.NameForDefaultGroup;
            defGroup.GroupColor = DesktopLoggerUiHelper.ColorForDefaultGroup;
            list.Add(new Group(defGroup));

            // Остальные группы
            Groups = DesktopLoggerDataServiceDalc.Instance.GetApplicationGroups();
            foreach (ApplicationGroup group in Groups)
                list.Add(new Group(group));

            // Грид
            GroupsGrid.SetDataBinding(list, "");
            // Pins the first bound row, which is the default group added above, so that together
            // with FixedRowStyle.Top it stays at the top of the grid.
            if (GroupsGrid.Rows.Count > 0)
                GroupsGrid.Rows[0].Fixed = true;
            // Sets the ascending sort arrow on the name column again after each rebind.
            GroupsGrid.DisplayLayout.Bands[0].Columns["GroupName"].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Инициализация таблицы с группами
        /// </summary>
        private void GroupsGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (DesignMode ||
                LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return;

            // The column lookups below need the bound columns, so the layout is set up only once
            // the band has columns.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                e.Layout.SetCommonLayoutActive();

                // Цвет выделения строки
                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
                // Selected rows use the normal window colours, so only the active row, with its
                // white text, stands out.
                e.Layout.Override.SelectedRowAppearance.BackColor = SystemColors.Window;
                e.Layout.Override.SelectedRowAppearance.ForeColor = SystemColors.WindowText;

                // Поведение
                e.Layout.Override.FixedRowStyle = FixedRowStyle.Top;
                e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Ascending;

                UltraGridColumn c;
                // Increments as 0, 1, 2, which places the columns in the order name, description,
                // colour.
                int order = 0;

                c = e.Layout.Bands[0].Columns["GroupName"];
                c.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Name");
                // The Tag keeps a copy of the caption. GroupsGrid_MouseEnterElement shows it as
                // the header's tooltip.
                c.Header.Tag = c.Header.Caption;
                c.Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
                c.Header.VisiblePosition = order++;
                // Widths 40, 60 and 50 work as proportions, because the designer sets
                // AutoFitStyle.ResizeAllColumns.
                c.Width = 40;

                c = e.Layout.Bands[0].Columns["Description"];
                c.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Description");
                c.Header.Tag = c.Header.Caption;
                c.Header.VisiblePosition = order++;
                c.Width = 60;

                c = e.Layout.Bands[0].Columns["GroupColor"];
                c.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Color");
                c.Header.Tag = c.Header.Caption;
                c.Header.VisiblePosition = order++;
                c.Width = 50;
                // The Color style draws a colour swatch, and the transparent fore colour hides the
                // colour's text so that only the swatch shows.
                c.Style = ColumnStyle.Color;
                c.CellAppearance.ForeColor = Color.Transparent;

                // Loaded after the defaults above, so the user's saved layout overrides them.
                UserProfileConfig.Instance.Load(GroupsGrid);
            }
        }

        #region -- Add / Del / Edit --

        /// <summary>
        /// Добавление группы приложений
        /// </summary>
        private void AddGroup()
        {
            // A new ApplicationGroup starts the dialog empty. The service is called only if the
            // dialog returns OK.
            FormEditApplicationGroup dialog = new FormEditApplicationGroup();
            dialog.Group = new ApplicationGroup();
            dialog.Groups = Groups;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ApplicationGroup g = dialog.Group;
                try
                {
                    DesktopLoggerDataServiceDalc.Instance.AddApplicationGroup(g.Name, g.Description, g.GroupColor);
                }
                catch (Exception x)
                {
                    Errors.LogAndShow(Errors.Modules.Registration, x);
                }
                finally
                {
                    // Raised in finally, so the host is told to reload even when the service call
                    // failed and the error was shown.
                    RaiseOnGroupListChanged();
                }
            }
        }

        /// <summary>
        /// Вызываем эвент OnGroupListChanged
        /// </summary>
        private void RaiseOnGroupListChanged()
        {
            // Skipped when no one is subscribed.
            if (OnGroupListChanged != null)
                OnGroupListChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Удаление группы приложений
        /// </summary>
        private void DeleteGroup()
        {
            // Without an active row, nothing happens.
            if (GroupsGrid.ActiveRow != null)
            {
                Group g = (Group)GroupsGrid.ActiveRow.ListObject;
                // The host decides. With no OnGroupDeleting subscriber, CanDeleteGroup returns
                // false and nothing is deleted.
                if (CanDeleteGroup(g.GetGroup()))
                {
                    try
                    {
                        DesktopLoggerDataServiceDalc.Instance.DeleteApplicationGroup(g.GetGroup().ApplicationGroupId);
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and then shows the user the same formatted message with
                        // the group's name.
                        ErrorsHandling.Errors.LogError(ResStringLoader.LoadString("ERROR"),
                                                       String.Format(ResStringLoader.LoadString("UCApplicationGroups_CannotDeleteGroupMessage"), g.GroupName), ex);
                        MessageBox.Show(String.Format(ResStringLoader.LoadString("UCApplicationGroups_CannotDeleteGroupMessage"), g.GroupName),
                            ResStringLoader.LoadString("ERROR"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                    finally
                    {
                        RaiseOnGroupListChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Редактирование группы приложений
        /// </summary>
        private void EditGroup()
        {
            if (GroupsGrid.ActiveRow != null)
            {
                // The cast holds because UpdateList binds a List of Group, so each row's
                // ListObject is a Group.
                Group g = (Group)GroupsGrid.ActiveRow.ListObject;

                if (CanEditGroup(g.GetGroup()))
                {

                    FormEditApplicationGroup dialog = new FormEditApplicationGroup();
                    // The dialog gets the row's own ApplicationGroup. After OK, the values sent to
                    // the service are read back from dialog.Group.
                    dialog.Group = g.GetGroup();
                    dialog.Groups = Groups;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ApplicationGroup ag = dialog.Group;
                        try
                        {
                            DesktopLoggerDataServiceDalc.Instance.UpdateApplicationGroup(ag.ApplicationGroupId, ag.Name, ag.Description, ag.GroupColor);
                        }
                        catch (Exception x)
                        {
                            Errors.LogAndShow(Errors.Modules.Registration, x);
                        }
                        finally
                        {
                            // As in AddGroup, listeners are told even when the update failed.
                            RaiseOnGroupListChanged();
                        }
                    }
                }

            }
        }

        #endregion

        #region -- Toolbar & Menu events --

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The keys match the ButtonTool keys set in the designer. The items of all three popup
            // menus use the same keys, so menu clicks also arrive here.
            switch (e.Tool.Key)
            {
                case "Add":
                    AddGroup();
                    break;

                case "Delete":
                    DeleteGroup();
                    break;

                case "Edit":
                    EditGroup();
                    break;
            }
        }

        /// <summary>
        /// Выбор группы приложений
        /// </summary>
        private void GroupsGrid_AfterRowActivate(object sender, EventArgs e)
        {
            // Reports the id of the newly active row. For the built-in default group this is 0.
            if (GroupsGrid.ActiveRow != null)
            {
                Group g = (Group)GroupsGrid.ActiveRow.ListObject;
                if (OnSelectedGroupChanged != null)
                    OnSelectedGroupChanged(g.GetGroup().ApplicationGroupId);
            }
        }

        /// <summary>
        /// A right press makes the row under the cursor active and selected, so the menu opened on
        /// MouseUp acts on that row.
        /// </summary>
        private void GroupsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            Point pnt = new Point(e.X, e.Y);
            UIElement el = GroupsGrid.DisplayLayout.UIElement.ElementFromPoint(pnt);
            UltraGridRow row = null;

            if (el != null)
            {
                // GetContext gives the row that owns the element under the cursor. It is null on
                // empty grid space.
                row = (UltraGridRow)el.GetContext(typeof(UltraGridRow));
                if (row != null)
                {
                    GroupsGrid.ActiveRow = row;
                    row.Selected = true;
                }
            }
        }

        private void GroupsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            Point pnt = new Point(e.X, e.Y);
            UIElement el = GroupsGrid.DisplayLayout.UIElement.ElementFromPoint(pnt);
            UltraGridRow row = null;

            // A right click on a column header opens no menu at all.
            if (el != null && el.GetContext(typeof(ColumnHeader)) != null)
                return;

            if (el != null)
            {
                row = (UltraGridRow)el.GetContext(typeof(UltraGridRow));
                if (row != null)
                {
                    GroupsGrid.ActiveRow = row;
                    row.Selected = true;
                    ShowPopupMenu((Group)row.ListObject);
                    return;
                }
            }
            // Reached when the click is on empty grid space, which opens the Add-only menu.
            ShowPopupMenu(null);

        }

        /// <summary>
        /// Проверка, можно ли редактировать выбранную группу приложений
        /// </summary>
        /// <param name="_group">Группа</param>
        /// <returns>True если можно редактировать выбранную группу приложений</returns>
        private bool CanEditGroup(ApplicationGroup _group)
        {
            if (OnGroupEditing != null)
            {
                // Cancel starts false, so a subscriber has to set it to true to forbid the edit.
                // With no subscriber, editing is refused.
                CancelEventArgs args = new CancelEventArgs(false);
                OnGroupEditing(_group, args);
                return !args.Cancel;
            }
            else
                return false;
        }

        /// <summary>
        /// Проверка, можно ли удалить выбранную группу приложений
        /// </summary>
        /// <param name="_group">Группа</param>
        /// <returns>True если выбранную группу приложений можно удалить</returns>
        private bool CanDeleteGroup(ApplicationGroup _group)
        {
            if (OnGroupDeleting != null)
            {
                // Same rule as CanEditGroup: with no subscriber, deleting is refused.
                CancelEventArgs args = new CancelEventArgs(false);
                OnGroupDeleting(_group, args);
                return !args.Cancel;
            }
            else
                return false;
        }

        /// <summary>
        /// Picks one of the three menus. Null or an edit that is not allowed gives
        /// GroupPopupMenuEmbed (Add only), even if delete would be allowed. Edit and delete allowed
        /// give GroupPopupMenuFull. Edit without delete gives GroupPopupMenuNoDelete. The host's
        /// events are asked here and again when the chosen action runs.
        /// </summary>
        private void ShowPopupMenu(Group group)
        {
            if (group == null)
            {
                ultraToolbarsManager1.ShowPopup("GroupPopupMenuEmbed");
                return;
            }
            if (CanEditGroup(group.GetGroup()))
            {
                if (CanDeleteGroup(group.GetGroup()))
                    ultraToolbarsManager1.ShowPopup("GroupPopupMenuFull");
                else
                    ultraToolbarsManager1.ShowPopup("GroupPopupMenuNoDelete");
            }
            else
                ultraToolbarsManager1.ShowPopup("GroupPopupMenuEmbed");
        }

        #endregion

        #region -- Grid's events --

        private void GroupsGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double click anywhere on the grid edits the active row, if there is one.
            EditGroup();
        }

        private void GroupsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteGroup();
        }

        #region -- ToolTips --

        private void GroupsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // Only column headers get a tooltip, and its text is the caption kept in Header.Tag.
            // On any other element the tooltip state is reset.
            ColumnHeader header = (ColumnHeader) e.Element.GetContext(typeof (ColumnHeader));
            if (header != null)
            {
                ultraToolTipManager1.HideToolTip();
                if (header.Tag is string)
                    UltraGridToolTips.SetToolTip(GroupsGrid, ultraToolTipManager1, header.Tag as string);
            }
            else
                UltraGridToolTips.OnMouseLeaveGrid(GroupsGrid, ultraToolTipManager1);
        }

        private void GroupsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseLeaveGrid(GroupsGrid, ultraToolTipManager1);
        }
        #endregion // ToolTips
        #endregion

        #region Вложенный класс Group

        /// <summary>
        /// Группа приложений
        /// </summary>
        public class Group
        {
            /// <summary>
            /// Holds a reference to the group. The properties have only getters, so the grid can
            /// show values but cannot write them back.
            /// </summary>
            private ApplicationGroup m_group;

            /// <summary>
            /// Создает новый пустой объект
            /// </summary>
            public Group()
            {
                m_group = new ApplicationGroup();
            }

            /// <summary>
            /// Создает объект, соответствующий группе, переданной в параметре
            /// </summary>
            /// <param name="group">Группа</param>
            public Group(ApplicationGroup group)
            {
                // Stores the given instance without copying it. GetGroup returns this same object.
                m_group = group;
            }

            /// <summary>
            /// Название группы
            /// </summary>
            public string GroupName
            {
                get
                {
                    return m_group.Name;
                }
            }

            /// <summary>
            /// Описание группы
            /// </summary>
            public string Description
            {
                get
                {
                    return m_group.Description;
                }
            }

            /// <summary>
            /// Цвет группы приложений
            /// </summary>
            public Color GroupColor
            {
                get
                {
                    return m_group.GroupColor;
                }
            }

            /// <summary>
            /// Возвращает объект, инкапсулированный данным объектом
            /// </summary>
            /// <returns></returns>
            public ApplicationGroup GetGroup()
            {
                return m_group;
            }
        }
        #endregion
    }
}
