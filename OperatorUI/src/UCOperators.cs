/*
 * Shows the operators of one group in an UltraGrid bound to a BindingList of GroupOperator
 * wrappers, each pairing a CTIOperator with its record settings. UpdateList reloads operators and
 * settings from CTIDALC and merges them into the bound list in place, keeping m_OperatorList (the
 * grid source) and m_OperatorTable (the lookup by Id) holding the same objects. Toolbar tools, the
 * Delete and Ctrl+A keys, double-click and right-click popup menus lead to add, delete, edit,
 * import and record-mode actions; each one writes through CTIDALC and then calls UpdateList.
 * Whether an operator gets the full menu and dialog depends on CanEditOperator. Column captions,
 * widths, order and icon value lists are set in OperatorsGrid_InitializeLayout, after which the
 * saved user profile is applied; the layout is saved again when the parent form closes, on OnClose
 * and after grid customization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using RALMEFEN.Utils;
using ScoreCardUI;

namespace OperatorUI
{
    public partial class UCOperators : UserControl
    {
        /// <summary>
        /// Row object for the grid. Its public properties without Browsable(false) become the bound
        /// columns, and OperatorsGrid_InitializeLayout looks each of them up by property name, so
        /// renaming a property also means renaming the column key there.
        /// </summary>
        class GroupOperator
        {
            #region Properites

            private CTIOperator m_CTIOperator;
            /// <summary>
            /// Hidden from the grid's column list. The column properties below read through this
            /// object, so it must not be null when the grid reads a row.
            /// </summary>
            [Browsable(false)]
            public CTIOperator CtiOperator
            {
                get { return m_CTIOperator; }
                set { m_CTIOperator = value; }
            }


            private OperatorRecordSettings m_Settings;
            /// <summary>
            /// Hidden from the grid. Only the two recording flags and EditScreenRecordMode read it,
            /// and both flags return false while it is null.
            /// </summary>
            [Browsable(false)]
            public OperatorRecordSettings Settings
            {
                get { return m_Settings; }
                set { m_Settings = value; }
            }

            #endregion


            #region Constructors

            /// <summary>
            /// Leaves Settings null, so both recording flags show false for a wrapper built this
            /// way.
            /// </summary>
            public GroupOperator()
            {
                m_CTIOperator = new CTIOperator();
            }

            public GroupOperator(CTIOperator oper, OperatorRecordSettings settings)
            {
                m_CTIOperator = oper;
                m_Settings = settings;
            }

						/// <summary>
						/// Same as the two-argument form but without settings. The two flag
						/// properties then return false until Settings is assigned.
						/// </summary>
						public GroupOperator(CTIOperator oper)
						{
							m_CTIOperator = oper;
						}
            #endregion

            #region ValueLists

            /// <summary>
            /// Masks RecordMode with the ScreenRecord flag and compares the result to that flag, so
            /// it is true only when that bit is set, whatever other bits are present. Shown through
            /// the "ScreenRecordingEnabled" value list as an icon or a blank cell.
            /// </summary>
            public bool ScreenRecordingEnabled
            {
                get
                { 
                    return (m_Settings != null) ? ((m_Settings.RecordMode & OperatorRecordMode.ScreenRecord) == OperatorRecordMode.ScreenRecord) : false; 
                }
            }

            /// <summary>
            /// Same mask test as ScreenRecordingEnabled, but for the DesktopScreenRecord flag. When
            /// a RecordMode holds both flags, both columns show their icon.
            /// </summary>
            public bool DesktopAnalyticsEnabled
            {
                get
                { 
                    return (m_Settings!= null) ? ((m_Settings.RecordMode & OperatorRecordMode.DesktopScreenRecord) == OperatorRecordMode.DesktopScreenRecord) : false; 
                }
            }

            #endregion

            #region Columns
            /// <summary>
            /// Hidden from the grid. It is the key UpdateList uses for m_OperatorTable and for
            /// matching reloaded operators to existing rows.
            /// </summary>
            [Browsable(false)]
            public Guid Id
            {
                get
                {
                    return CtiOperator.ID;
                }
            }

            public string OperatorCtiId
            {
                get
                {
                    return CtiOperator.CTI_ID;
                }
            }

            public string OperatorName
            {
                get
                {
                    return CtiOperator.OperatorNameEx;
                }
            }

            public string PhoneNumber
            {
                get
                {
                    return CtiOperator.PhoneNumber;
                }
            }

            public string PhoneAddress
            {
                get
                {
                    return CtiOperator.PhoneAddress;
                }
            }

            public string OperatorAddress
            {
                get
                {
                    return CtiOperator.OperatorAddress;
                }
            }

            /// <summary>
            /// True only when ResolvedOperatorAddress has at least one non-whitespace character.
            /// For example, null, "" and "   " all give false. The column is hidden by default.
            /// </summary>
            public bool IsResolvedOperatorAddress
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(CtiOperator.ResolvedOperatorAddress);
                }
            }

            public string MailAddress
            {
                get
                {
                    return CtiOperator.MailAddress;
                }
            }

            public string FirstName
            {
                get
                {
                    return CtiOperator.FirstName;
                }
            }

            public string LastName
            {
                get
                {
                    return CtiOperator.LastName;
                }
            }

            /// <summary>
            /// DateTime.MinValue means no hire date and is shown as an empty cell. Any other value
            /// is formatted with the current culture's short date pattern, so the column holds text
            /// and sorts as strings, not as dates.
            /// </summary>
            public string DateHire
            {
                get 
                {
                    return CtiOperator.DateHire != DateTime.MinValue ? CtiOperator.DateHire.ToShortDateString() : ""; 
                }
            }

            public bool IsSupervisor
            {
                get
                {
                    return CtiOperator.IsSupervisor;
                }
            }

            public bool IsActual
            {
                get
                {
                    return CtiOperator.IsActual;
                }
            }
            #endregion
        }

        #region Properties

        /// <summary>
        /// Data source of OperatorsGrid. Items are added and removed here only by UpdateList, which
        /// removes an item from this list and from m_OperatorTable in the same step.
        /// </summary>
        BindingList<GroupOperator> m_OperatorList = new BindingList<GroupOperator>();
        /// <summary>
        /// Index by operator Id over the same wrapper objects as m_OperatorList. UpdateList uses it
        /// to find an existing row to refresh instead of adding a duplicate.
        /// </summary>
        Dictionary<Guid, GroupOperator> m_OperatorTable = new Dictionary<Guid, GroupOperator>();

        /// <summary>
        /// Group whose operators are loaded. Guid.Empty is passed to GetOperators unchanged, and
        /// AddOperator then preselects no group. The setter does not reload anything; the caller
        /// must call UpdateList to see the new group.
        /// </summary>
        Guid m_GroupID = Guid.Empty;
        public Guid GroupID
        {
            get { return m_GroupID; }
            set { m_GroupID = value; }
        }

        /// <summary>
        /// Lazily yields the wrappers of the currently selected rows and skips rows whose
        /// ListObject is not a GroupOperator. It is evaluated anew on each enumeration, so it
        /// always reflects the selection at that moment.
        /// </summary>
        private IEnumerable<GroupOperator> SelectedOperators
        {
            get
            {
                foreach (UltraGridRow row in OperatorsGrid.Selected.Rows)
                {
                    if ((row.ListObject is GroupOperator))
                    {
                        yield return (GroupOperator)row.ListObject;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The grid is bound to the still-empty list here. Rows appear only when UCOperators_Load
        /// calls UpdateList.
        /// </summary>
        public UCOperators()
        {
            InitializeComponent();

            ucCommonHeader1.Grid = OperatorsGrid;
            // The header's add button follows the same path as the "Add" tool.
            ucCommonHeader1.OnAddButtonClicked += new EventHandler(AddButtonClicked);

            OperatorsGrid.DataSource = m_OperatorList;
            OperatorsGrid.DataBind();
        }
        private void AddButtonClicked(object sender, EventArgs e)
        {
            AddOperator();
        }

        /// <summary>
        /// At design time it does nothing, so neither the database nor the user profile is touched
        /// in the designer. At run time it fills the grid first and then hooks the parent form's
        /// Closing event so the layout is saved when the form closes.
        /// </summary>
        private void UCOperators_Load(object sender, EventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            UpdateList();

            Form parentForm = this.FindForm();
            parentForm.Closing += ParentFormClosing;
        }

        /// <summary>
        /// Saves the grid layout to the user profile when the hosting form closes. OnClose does the
        /// same, so the profile can be written twice.
        /// </summary>
        void ParentFormClosing(object sender, CancelEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            UserProfile.UserProfileConfig.Instance.Save(OperatorsGrid);
        }

        /// <summary>
        /// Reconciles the grid with the database in three passes: build a map of fresh wrappers
        /// keyed by Id, drop rows whose Id is no longer returned, then refresh or append. Example:
        /// rows A and B are shown and the database returns B and C. A is removed from both
        /// collections, B's existing wrapper gets the new CtiOperator and Settings, and C is
        /// appended. Existing wrapper objects are reused, so their grid rows stay in place rather
        /// than being removed and added again.
        /// </summary>
        public void UpdateList()
        {
            Log.Instance.Debug("UCOperators.UpdateList: Update started...");

            ucCommonHeader1.Clear();

            // Keyed by operator Id. Operators with no entry here receive a default NoRecord
            // setting below.
            var settings = CTIDALC.Instance.GetOperatorRecordSettings();
            var operators = CTIDALC.Instance.GetOperators(m_GroupID, true);

            Log.Instance.Debug("UCOperators.UpdateList: Loaded {0} operators from DB.", operators.Length);

            // Keyed by Id with indexer assignment, so if the database returns the same Id twice
            // the last one wins and only one row is shown.
            Dictionary<Guid, GroupOperator> list = new Dictionary<Guid, GroupOperator>(operators.Length);
            foreach (var oper in operators)
            {
                if (settings.ContainsKey(oper.ID))
                {
                    list[oper.ID] = new GroupOperator(oper, settings[oper.ID]);
                }
                else
                {
                    // The default carries the operator's Id, so EditScreenRecordMode can still
                    // collect that Id from Settings even for operators that have never had stored
                    // settings.
                    list[oper.ID] = new GroupOperator(oper, new OperatorRecordSettings() { OperatorId = oper.ID, RecordMode = OperatorRecordMode.NoRecord, RecordSettings = null });
                }
            }

            // The index advances only when an item is kept. RemoveAt shifts the later items down,
            // so the same index is checked again. For example, with [A, X, B] where X is gone, i
            // stays at 1 after X is removed and then checks B.
            for (int i = 0; i < m_OperatorList.Count; )
            {
                var groupOperator = m_OperatorList[i];
                if (list.ContainsKey(groupOperator.Id))
                {
                    ++i;
                }
                else
                {
                    m_OperatorList.RemoveAt(i);
                    m_OperatorTable.Remove(groupOperator.Id);
                }
            }

            // Wrappers whose Id is new are appended to the end of the list. The initial ascending
            // sort on the operator name column governs the displayed order.
            foreach (var groupOperator in list.Values)
            {
                if (m_OperatorTable.ContainsKey(groupOperator.Id))
                {
                    var existing = m_OperatorTable[groupOperator.Id];
                    // Fields are copied into the existing wrapper rather than replacing it, so
                    // m_OperatorList and m_OperatorTable keep pointing at the same object.
                    existing.CtiOperator = groupOperator.CtiOperator;
                    existing.Settings = groupOperator.Settings;                    
                }
                else
                {
                    m_OperatorTable[groupOperator.Id] = groupOperator;
                    m_OperatorList.Add(groupOperator);
                }
            }

            // GroupOperator raises no change notifications, so rows refreshed in place would keep
            // showing old values without this full reset.
            m_OperatorList.ResetBindings();

            Log.Instance.Debug("UCOperators.UpdateList: Update completed OK.");
        }

        /// <summary>
        /// Runs only at run time and only once the band has columns, that is, after binding.
        /// Several settings here replace the designer values: AllowAddNew becomes Yes, row
        /// selection becomes ExtendedAutoDrag and header clicks sort on several columns.
        /// </summary>
        private void OperatorsGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                UltraGridLayout layout = e.Layout;

                layout.Override.CellClickAction = CellClickAction.RowSelect;
                layout.Override.SelectTypeCol = SelectType.None;
                layout.Override.BorderStyleCell = UIElementBorderStyle.None;
                layout.Override.BorderStyleRow = UIElementBorderStyle.None;
                layout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
                layout.Override.ActiveCellBorderThickness = 0;
                layout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
                layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
                layout.Override.CellSpacing = 0;
                layout.Appearance.TextVAlign = VAlign.Middle;
                layout.Override.RowSizing = RowSizing.Fixed;
                layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(139, 174, 255);
                // The active cell uses the same appearance object as the active row, so the active
                // cell is not highlighted differently from the rest of its row.
                layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
                layout.Override.ActiveRowCellAppearance = null;
                layout.Override.AllowAddNew = AllowAddNew.Yes;
                layout.Override.AllowDelete = DefaultableBoolean.False;
                layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
                layout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;

                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.BackColor = Color.FromArgb(139, 174, 255);                

                ValueList ScreenRecordingEnabledValueList;
                // The list is created only when the layout does not already have one with this
                // key, so a repeated layout initialisation reuses the existing list instead of
                // adding another with the same name.
                if (layout.ValueLists.IndexOf("ScreenRecordingEnabled") < 0)
                {
                    ScreenRecordingEnabledValueList = layout.ValueLists.Add("ScreenRecordingEnabled");
                    ScreenRecordingEnabledValueList.ValueListItems.Add(CreateValueListItem(false, null, null));
                    ScreenRecordingEnabledValueList.ValueListItems.Add(CreateValueListItem(true, null, Properties.Resources.video_enabled));
                    // Picture style shows only the item image. The false item has no image, so
                    // false shows as an empty cell and true shows the icon.
                    ScreenRecordingEnabledValueList.DisplayStyle = ValueListDisplayStyle.Picture;
                }

                ValueList DesktopAnalyticsEnabledValueList;
                if (layout.ValueLists.IndexOf("DesktopAnalyticsEnabled") < 0)
                {
                    DesktopAnalyticsEnabledValueList = layout.ValueLists.Add("DesktopAnalyticsEnabled");
                    DesktopAnalyticsEnabledValueList.ValueListItems.Add(CreateValueListItem(false, null, null));
                    DesktopAnalyticsEnabledValueList.ValueListItems.Add(CreateValueListItem(true, null,  Properties.Resources.analyt));
                    DesktopAnalyticsEnabledValueList.DisplayStyle = ValueListDisplayStyle.Picture;
                }

                // Each configured column takes the next VisiblePosition, so the order of the
                // blocks below is the on-screen order: 0 screen recording, 1 desktop analytics, 2
                // operator name, and so on. Hidden columns also take a position.
                var columnIndex = 0;
                var col = e.Layout.Bands[0].Columns["ScreenRecordingEnabled"];
                // The caption is empty so only the icon is shown. The header Tag holds the tooltip
                // text that OperatorsGrid_MouseEnterElement shows when the pointer is over the
                // header.
                col.Header.Caption = "";
                col.Header.Tag = Localization.UCOperator_Grid_Tip_ScreenRecordingEnabled;
                col.Header.VisiblePosition = columnIndex++;
                col.Width = 30;
                col.ValueList = layout.ValueLists["ScreenRecordingEnabled"];

                
                col = e.Layout.Bands[0].Columns["DesktopAnalyticsEnabled"];
                col.Header.Caption = "";
                col.Header.Tag = Localization.UCOperator_Grid_Tip_DesktopAnalyticsEnabled;
                col.Header.VisiblePosition = columnIndex++;
                col.Width = 30;
                col.ValueList = layout.ValueLists["DesktopAnalyticsEnabled"];


                col = e.Layout.Bands[0].Columns["OperatorName"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsName");
                col.Header.Tag = col.Header.Caption;
                col.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_operator.png");
                col.Header.VisiblePosition = columnIndex++;
                // Sets the initial ascending sort on the name column. A user profile loaded later
                // in this method can override it.
                col.SortIndicator = SortIndicator.Ascending;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 180;

                col = e.Layout.Bands[0].Columns["PhoneNumber"];
                col.Header.Caption = "";
                // The caption is blank and only the header image shows, so the Tag is the only
                // place the column's name appears, as a tooltip.
                col.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsPhoneNumber"); ;
                col.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("ip_phone.png");
                col.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Right;
                col.Width = 60;

                col = e.Layout.Bands[0].Columns["PhoneAddress"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCPhoneAddress");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                // Hidden by default. The user can reveal it through grid customization, and it
                // keeps its place in the visible order.
                col.Hidden = true;

                col = e.Layout.Bands[0].Columns["OperatorAddress"];
                col.Header.Caption = Localization.UCOperatorAddress;
                col.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCOperatorAddressTooltip");
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 80;

                col = e.Layout.Bands[0].Columns["IsResolvedOperatorAddress"];
                col.Header.Caption = "";
                col.Header.Tag = NetUIResources.ResStringLoader.LoadString("UCResolvedOperatorAddress");
                col.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("video_enabled.png");
                col.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Center;
                col.Width = 30;
                col.Hidden = true;

                // Only the true item gets an image, so with Picture style a resolved address shows
                // the icon and an unresolved one shows a blank cell. The list is attached to the
                // column only in the same step that creates it.
                if (OperatorsGrid.DisplayLayout.ValueLists.IndexOf("IsResolvedOperatorAddress") < 0)
                {
                    var IsResolvedOperatorAddressList = OperatorsGrid.DisplayLayout.ValueLists.Add("IsResolvedOperatorAddress");
                    IsResolvedOperatorAddressList.ValueListItems.Add(true, "");
                    IsResolvedOperatorAddressList.ValueListItems.Add(false, "");

                    IsResolvedOperatorAddressList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("video_enabled.png");
                    IsResolvedOperatorAddressList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    IsResolvedOperatorAddressList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                    col.ValueList = OperatorsGrid.DisplayLayout.ValueLists["IsResolvedOperatorAddress"];
                }

                col = e.Layout.Bands[0].Columns["FirstName"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsFirstName");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 120;

                col = e.Layout.Bands[0].Columns["LastName"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsLastName");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 120;

                col = e.Layout.Bands[0].Columns["DateHire"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsDateHire");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Right;
                col.Width = 120;

                col = e.Layout.Bands[0].Columns["IsSupervisor"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsSupervisor");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 30;

                // Same pattern as the resolved-address list: only true shows the image, and false
                // leaves the cell blank.
                if (OperatorsGrid.DisplayLayout.ValueLists.IndexOf("IsSupervisor") < 0)
                {
                    var IsSupervisorList = OperatorsGrid.DisplayLayout.ValueLists.Add("IsSupervisor");
                    IsSupervisorList.ValueListItems.Add(true, "");
                    IsSupervisorList.ValueListItems.Add(false, "");

                    IsSupervisorList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                    IsSupervisorList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    IsSupervisorList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                    col.ValueList = OperatorsGrid.DisplayLayout.ValueLists["IsSupervisor"];
                }

                col = e.Layout.Bands[0].Columns["MailAddress"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCMailAddress");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 120;

                col = e.Layout.Bands[0].Columns["OperatorCtiId"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsCtiId");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.CellAppearance.TextHAlign = HAlign.Left;
                col.Width = 180;

                col = e.Layout.Bands[0].Columns["IsActual"];
                col.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsActual");
                col.Header.Tag = col.Header.Caption;
                col.Header.VisiblePosition = columnIndex++;
                col.Hidden = true;

                // Same picture list pattern for the hidden IsActual column.
                if (OperatorsGrid.DisplayLayout.ValueLists.IndexOf("IsActual") < 0)
                {
                    var IsActualList = OperatorsGrid.DisplayLayout.ValueLists.Add("IsActual");
                    IsActualList.ValueListItems.Add(true, "");
                    IsActualList.ValueListItems.Add(false, "");

                    IsActualList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                    IsActualList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    IsActualList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                    col.ValueList = OperatorsGrid.DisplayLayout.ValueLists["IsActual"];
                }

                // Applied after all the defaults above, so whatever the saved profile restores
                // takes precedence over them.
                UserProfile.UserProfileConfig.Instance.Load(OperatorsGrid);
            }
        }

        /// <summary>
        /// Each item gets its own Appearance object, so setting an image on one item does not
        /// affect the others. Passing a null image gives an item that shows as blank in Picture
        /// display style.
        /// </summary>
        private ValueListItem CreateValueListItem(object dataValue, string text, Image image)
        {
            ValueListItem item = new ValueListItem();
            item.DataValue = dataValue;
            item.DisplayText = text;
            item.Appearance = new Infragistics.Win.Appearance();
            item.Appearance.Image = image;
            item.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;

            return item;
        }

        /// <summary>
        /// Public save hook for the host to call, in addition to the save done when the parent form
        /// closes. It does nothing at design time.
        /// </summary>
        public void OnClose()
        {
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            UserProfile.UserProfileConfig.Instance.Save(OperatorsGrid);
        }

        #region Grid operations

        /// <summary>
        /// Creates a new operator with a fresh Guid Id and preselects the current group when one is
        /// set. After OK, it saves the operator and then replaces all of its group memberships,
        /// deleting every link first and then adding each group the dialog returns, before
        /// reloading the grid. Nothing is written if the dialog is cancelled.
        /// </summary>
        private void AddOperator()
        {
            var editOperatorDialog = new FormEditOperator();

            editOperatorDialog.Operator = new CTIOperator();
            editOperatorDialog.Operator.ID = Guid.NewGuid();
            if(GroupID != Guid.Empty)
            {
                editOperatorDialog.GroupID = new Guid[]{GroupID};
            }

            if (editOperatorDialog.ShowDialog() == DialogResult.OK)
            {
                var newOperator = editOperatorDialog.Operator;
                CTIDALC.Instance.UpdateOperator(
                    newOperator.ID,
                    newOperator.PhoneID,
                    Guid.NewGuid().ToString(),
                    newOperator.OperatorName,
                    newOperator.MailAddress,
                    newOperator.OperatorAddress,
                    newOperator.IsSupervisor,
                    newOperator.FirstName,
                    newOperator.LastName,
                    newOperator.DateHire);

                CTIDALC.Instance.DeleteAllOperatorGroup(newOperator.ID);

                foreach (Guid gid in editOperatorDialog.GroupID)
                {
                    CTIDALC.Instance.SetOperatorGroup(newOperator.ID, gid);
                }

                UpdateList();
            }
        }

        /// <summary>
        /// Asks once for the whole selection. Only operators that pass CanEditOperator are deleted;
        /// the others are skipped without a message. The grid is reloaded once, after the loop, so
        /// the selection being enumerated is not changed while the deletes run. With nothing
        /// selected, the prompt still appears and nothing is deleted.
        /// </summary>
        private void DeleteOperator()
        {
            var result = MessageBox.Show(Localization.UCOperators_OperatorDeleteConfirmation,
                Localization.txt_confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
            {
                return;
            }

            foreach (var gOper in SelectedOperators)
            {
                var ctiOper = gOper.CtiOperator;
                if (CanEditOperator(ctiOper))
                {
                    CTIDALC.Instance.DeleteOperator(ctiOper.ID);
                }
            }

            UpdateList();
        }

        /// <summary>
        /// Works on the active row, not the whole selection. Editable operators get the full dialog
        /// with their current groups loaded and have their memberships rewritten on OK. The others
        /// get the reduced mail-address form, which changes only the mail and operator address, the
        /// names and the hire date through UpdateCtiOperator. In both cases the grid is reloaded
        /// only after OK.
        /// </summary>
        private void EditOperator()
        {
            if (OperatorsGrid.ActiveRow != null)
            {
                CTIOperator selectedCtiOperator = ((GroupOperator)OperatorsGrid.ActiveRow.ListObject).CtiOperator;

                if (CanEditOperator(selectedCtiOperator))
                {
                    FormEditOperator editOperatorDialog = new FormEditOperator();
                    editOperatorDialog.Operator = selectedCtiOperator;
                    editOperatorDialog.GroupID = CTIDALC.Instance.GetOperatorGroups(selectedCtiOperator.ID);

                    if (editOperatorDialog.ShowDialog() == DialogResult.OK)
                    {
                        selectedCtiOperator = editOperatorDialog.Operator;
                        CTIDALC.Instance.UpdateOperator(
                            selectedCtiOperator.ID,
                            selectedCtiOperator.PhoneID,
                            Guid.NewGuid().ToString(),
                            selectedCtiOperator.OperatorName,
                            selectedCtiOperator.MailAddress,
                            selectedCtiOperator.OperatorAddress,
                            selectedCtiOperator.IsSupervisor,
                            selectedCtiOperator.FirstName,
                            selectedCtiOperator.LastName,
                            selectedCtiOperator.DateHire);

                        CTIDALC.Instance.DeleteAllOperatorGroup(selectedCtiOperator.ID);

                        foreach (Guid gid in editOperatorDialog.GroupID)
                        {
                            CTIDALC.Instance.SetOperatorGroup(selectedCtiOperator.ID, gid);
                        }

                        UpdateList();
                    }
                }
                else
                {

                    FormEditMailAddress frm = new FormEditMailAddress();
                    frm.MailAddress = selectedCtiOperator.MailAddress;
                    frm.FirstName = selectedCtiOperator.FirstName;
                    frm.LastName = selectedCtiOperator.LastName;
                    frm.DateHire = selectedCtiOperator.DateHire;
                    frm.OperatorAddress = selectedCtiOperator.OperatorAddress;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The in-memory operator is changed before the database write. The
                        // UpdateList that follows replaces it with the reloaded copy anyway.
                        selectedCtiOperator.MailAddress = frm.MailAddress;
                        selectedCtiOperator.OperatorAddress = frm.OperatorAddress;
                        selectedCtiOperator.FirstName = frm.FirstName;
                        selectedCtiOperator.LastName = frm.LastName;
                        selectedCtiOperator.DateHire = frm.DateHire;

                        CTIDALC.Instance.UpdateCtiOperator(
                            selectedCtiOperator.ID, 
                            selectedCtiOperator.MailAddress, 
                            selectedCtiOperator.OperatorAddress,
                            selectedCtiOperator.FirstName,
                            selectedCtiOperator.LastName,
                            selectedCtiOperator.DateHire);

                        UpdateList();
                    }
                }
            }
        }

        /// <summary>
        /// The customized layout is saved to the profile only when the dialog returns OK.
        /// </summary>
        private void ShowUltraGridCustomization()
        {            
            NetUtils.FormUltraGridCustomization ultraGridCustomService
                = new NetUtils.FormUltraGridCustomization();            
            ultraGridCustomService.Grid = OperatorsGrid;

            if (ultraGridCustomService.ShowDialog() == DialogResult.OK)
            {
                UserProfile.UserProfileConfig.Instance.Save(OperatorsGrid);
            }
        }

        #endregion

        /// <summary>
        /// Dispatches on the tool Key, so these strings must match the keys of the tools defined on
        /// ultraToolbarsManager1. "Edit" and "EditMailAddress" both lead to EditOperator, which
        /// chooses its dialog from CanEditOperator, not from the tool that was clicked. The three
        /// video state tools pass 0, 1 and 2 respectively.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch(e.Tool.Key)
            {
                case "Add":
                    AddOperator();
                    break;
                case "Delete":
                    DeleteOperator();
                    break;
                case "Edit":
                case "EditMailAddress":
                    EditOperator();
                    break;
                case "CustomizeGrid":
                    ShowUltraGridCustomization();
                    break;
                case "Import":
                    ImportOperatorCsvStart();
                    break;
                case "ScreenRecordMode":
                    EditScreenRecordMode();
                    break;

                case "VideoRecOff":
                    SetVideoRecModeOperator(0);
                    break;
                case "VideoRecByCall":
                    SetVideoRecModeOperator(1);
                    break;
                case "VideoRecPermament":
                    SetVideoRecModeOperator(2);
                    break;
            }
        }

        /// <summary>
        /// Applies one mode and profile to every selected operator in a single
        /// SetOperatorRecordSettings call. Every wrapper built by UpdateList has non-null Settings,
        /// including the NoRecord default, so each selected row adds its Id. Example: with three
        /// rows selected, one of them never configured, all three Ids are sent.
        /// </summary>
        private void EditScreenRecordMode()
        {
            List<OperatorRecordSettings> settings = new List<OperatorRecordSettings>();

            foreach (var gOper in SelectedOperators)
            {
                settings.Add(gOper.Settings);
            }


            var editVideoSettingsDialog = new FormOperatorsVideoSettings();
            editVideoSettingsDialog.RecordSettings = settings;

            if (editVideoSettingsDialog.ShowDialog(this) == DialogResult.OK)
            {
                var recordingMode = editVideoSettingsDialog.SelectedRecordMode;
                var recordingProfile = editVideoSettingsDialog.SelectedRecordProfile;

                var ids = new List<Guid>(settings.Count);
                foreach (var setting in settings)
                {
                    ids.Add(setting.OperatorId);
                }
                CTIDALC.Instance.SetOperatorRecordSettings(ids, recordingMode, recordingProfile);

                UpdateList();
            }
        }

        #region OperatorsGrid mouse events

        /// <summary>
        /// On a right press, it makes the row under the pointer active and selected before the menu
        /// opens on MouseUp, so actions that read ActiveRow or the selection act on the row that
        /// was clicked.
        /// </summary>
        private void OperatorsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                Infragistics.Win.UIElement element = OperatorsGrid.DisplayLayout.UIElement.ElementFromPoint(p);

                UltraGridRow row = null;
                if (element != null)
                {
                    row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
                    if (row != null)
                    {
                        OperatorsGrid.ActiveRow = row;
                        row.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Header clicks are checked first and open the grid customization menu. A click on a row
        /// opens the operator menu for that row, and any other spot opens the empty-area menu,
        /// which offers only Add and Import.
        /// </summary>
        private void OperatorsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                UIElement element = OperatorsGrid.DisplayLayout.UIElement.ElementFromPoint(p);

                UltraGridRow row = null;

                if (element != null && element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) != null)
                {
                    ultraToolbarsManager1.ShowPopup("PopupMenuCustomizeGrid");
                    return;
                }

                if (element != null)
                {
                    row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
                    if (row != null)
                    {
                        OperatorsGrid.ActiveRow = row;
                        row.Selected = true;
                        ShowPopupMenu(((GroupOperator)row.ListObject).CtiOperator);
                        return;
                    }
                }

                ShowPopupMenu(null);
            }
        }

        #endregion

        #region Popup menu

        #region Permission

        /// <summary>
        /// An operator is editable exactly when its CTI_ID can be parsed by the Guid constructor.
        /// Any exception, for a null or badly formatted value, gives false. For example, "abc"
        /// gives false and a string in Guid format gives true.
        /// </summary>
        private bool CanEditOperator(CTIOperator oper)
        {
            try
            {
                new Guid(oper.CTI_ID);
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// The menu depends on the operator: none gives the empty menu, an editable operator gives
        /// the full menu with Delete and Edit, and any other operator gives the embed menu, which
        /// has EditMailAddress and no Delete.
        /// </summary>
        private void ShowPopupMenu(CTIOperator oper)
        {
            if (oper == null)
            {
                ultraToolbarsManager1.ShowPopup("OperatorPopupMenuEmpty");
                return;
            }

            if (CanEditOperator(oper))
            {
                ultraToolbarsManager1.ShowPopup("OperatorPopupMenuFull");
            }
            else
            {
                ultraToolbarsManager1.ShowPopup("OperatorPopupMenuEmbed");
            }

        }
        #endregion

        /// <summary>
        /// Starts an edit only when the last element entered is a row or lies inside one.
        /// Double-clicking a header or an empty area of the grid does nothing.
        /// </summary>
        private void OperatorsGrid_DoubleClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid g = sender as Infragistics.Win.UltraWinGrid.UltraGrid;
            if (g == null)
                return;

            UIElement object_under_mouse = g.DisplayLayout.UIElement.LastElementEntered;
            Infragistics.Win.UltraWinGrid.RowUIElement areausuario = object_under_mouse as Infragistics.Win.UltraWinGrid.RowUIElement
                ?? (Infragistics.Win.UltraWinGrid.RowUIElement)object_under_mouse.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.RowUIElement));
            if (areausuario == null)
                return;
            EditOperator();
        }

        /// <summary>
        /// The two checks are independent. Delete goes through the same confirmation as the
        /// toolbar, and Ctrl+A marks every row in OperatorsGrid.Rows as selected.
        /// </summary>
        private void OperatorsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteOperator();
            }
            if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (UltraGridRow row in OperatorsGrid.Rows)
                {
                    row.Selected = true;
                }
            }
        }


        /// <summary>
        /// For a header, it replaces any visible tooltip with the header Tag set in
        /// InitializeLayout, if that Tag is a string. For any other element, it uses the same hide
        /// path as leaving the grid.
        /// </summary>
        private void OperatorsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.ColumnHeader header = (Infragistics.Win.UltraWinGrid.ColumnHeader)e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader));

            if (header != null)
            {
                ultraToolTipManager1.HideToolTip();
                if (header.Tag is string)
                {
                    NetUtils.UltraGridToolTips.SetToolTip(OperatorsGrid, ultraToolTipManager1, header.Tag as string);
                }
            }
            else
            {
                NetUtils.UltraGridToolTips.OnMouseLeaveGrid(OperatorsGrid, ultraToolTipManager1);
            }
        }

        private void OperatorsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            NetUtils.UltraGridToolTips.OnMouseLeaveGrid(OperatorsGrid, ultraToolTipManager1);
        }

        /// <summary>
        /// Acts only when there is an active row whose operator passes CanEditOperator, and in that
        /// case it reloads the list.
        /// </summary>
        private void SetVideoRecModeOperator(uint mode)
        {
            if (OperatorsGrid.ActiveRow != null)
            {
                CTIOperator selectedCtiOperator = ((GroupOperator)OperatorsGrid.ActiveRow.ListObject).CtiOperator;

                if (CanEditOperator(selectedCtiOperator))
                {
                    UpdateList();
                }
            }
        }

        #region Import CSV operators

        /// <summary>
        /// The import form borrows the parent form's icon, so it requires a parent form. The grid
        /// is reloaded each time the form raises ImportComplete, not when ShowDialog returns.
        /// </summary>
        private void ImportOperatorCsvStart()
        {
            FormOperatorsImport form = new FormOperatorsImport();
            form.Icon = this.ParentForm.Icon;

            form.ImportComplete += new EventHandler(
                delegate(object sender, EventArgs args)
                {
                    UpdateList();
                });
            form.ShowDialog();
        }

        #endregion
    }
}
