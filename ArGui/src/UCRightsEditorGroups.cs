/*
 * Lets the user split CTI groups among several assignments, one per tab, by moving groups between
 * a pool of unassigned groups and the groups of the active tab. Two BindingLists feed the two
 * grids: m_GroupsAll holds the pool and m_GroupsAssignment mirrors the selected tab. The
 * Assignment stored in each tab's Tag keeps the real Groups list and is edited alongside every
 * move. Callers load the control through the Assignments setter, which fetches all groups and
 * drops those already assigned, and read it back through the getter. After each change,
 * ResetControlsState keeps at least one tab present and refreshes the button states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetUtils;
using Dalc;
using EnumDescriptors;
using ErrorsHandling;
using NetUIResources;
using Dalc.AR;
using System.ComponentModel;


namespace ArGui
{
    public partial class UCRightsEditorGroups : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pool of groups not placed in any assignment: the Assignments setter and
        /// btnAddResource_Click take groups out of it, while btnRemoveResource_Click and
        /// btnDelete_Click put them back.
        /// </summary>
        private BindingList<CTIGroupWrapper> m_GroupsAll = new BindingList<CTIGroupWrapper>();
        /// <summary>
        /// Wrappers for the selected tab's groups only; it is rebuilt from that tab's
        /// Assignment.Groups whenever the selection changes, so it is a view and the Assignment is
        /// what callers get back.
        /// </summary>
        private BindingList<CTIGroupWrapper> m_GroupsAssignment = new BindingList<CTIGroupWrapper>();
        /// <summary>
        /// Assignments whose tabs were deleted, kept with Groups set to null so the Assignments
        /// getter can still report them after the live ones.
        /// </summary>
        private List<Assignment> m_DeletedAssignments = new List<Assignment>();

        

        public UCRightsEditorGroups()
        {
            InitializeComponent();
            // With tab moving off, tab order stays the order in which tabs were added, which is
            // the order RenameTabs numbers and the getter returns.
            ultraTabStripControl1.AllowTabMoving = false;
            // bind all rights
            ultraGridAllGroups.DataSource = m_GroupsAll;
            // The grids are bound here once; later code only changes the list contents and calls
            // ResetBindings.
            ultraGridAssignmentGroups.DataSource = m_GroupsAssignment;
        }

        /// <summary>
        /// Refills the pool with every group from the data layer, wrapped for display. Any
        /// exception is logged and shown rather than thrown, which leaves the pool cleared or
        /// partly filled. The closing ResetControlsState creates the first empty tab when none
        /// exists.
        /// </summary>
        private void GetAllGroups()
        {
            try
            {
                m_GroupsAll.Clear();
                CTIGroup[] recGroups = CTIDALC.Instance.GetGroups();
                foreach (CTIGroup group in recGroups)
                {
                    m_GroupsAll.Add(new CTIGroupWrapper(group));
                }
                m_GroupsAll.ResetBindings();
                ResetControlsState();
            }
            catch (Exception exc)
            {
                Errors.LogAndShow("DataAccessError", exc);
            }
        }

        /// <summary>
        /// With no tabs, it adds one tab holding an empty ioGroups assignment, makes that tab
        /// active and selected, and returns without touching the buttons. With tabs present, it
        /// enables the editing controls and sets Add and Remove from whether the pool or the
        /// assignment list has rows. Example: an empty pool and 2 assigned groups give Add disabled
        /// and Remove enabled.
        /// </summary>
        private void ResetControlsState()
        {
            if (ultraTabStripControl1.Tabs.Count == 0)
            {
                Assignment assignment = new Assignment();
                assignment.Name = "";
                assignment.Sources = null;
                assignment.Operators = null;
                assignment.Groups = null;
                assignment.Type = Dalc.AR.Assignment.ResourceType.ioGroups;
                ultraTabStripControl1.Tabs.Add(new Infragistics.Win.UltraWinTabControl.UltraTab() { Tag = assignment });
                ultraTabStripControl1.Tabs[ultraTabStripControl1.Tabs.Count - 1].Active = true;
                ultraTabStripControl1.Tabs[ultraTabStripControl1.Tabs.Count - 1].Selected = true;
                return;
            }
            ultraTabStripControl1.Enabled = true;
            ultraGridAssignmentGroups.Enabled = true;
            // Edit needs a selected tab because btnEdit_Click reads the active tab's Tag.
            btnEdit.Enabled = (ultraTabStripControl1.SelectedTab != null);
            btnDelete.Enabled = true;
            btnAddResource.Enabled = m_GroupsAll.Count > 0;
            btnRemoveResource.Enabled = m_GroupsAssignment.Count > 0;
            
        }

        /// <summary>
        /// Both grids are wired to this handler in the designer, so any change here affects both.
        /// Each grid's bound items must expose Name and Description columns.
        /// </summary>
        private void ultraGridAllGroups_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            if (sender is Infragistics.Win.UltraWinGrid.UltraGrid)
            {
                Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
                int pos = 0;
                UltraGridUtils.SetCommonLayoutSelected(e.Layout);
                e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                e.Layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                e.Layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                e.Layout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.FromArgb(139, 174, 255);
                e.Layout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.Black;
                // The active cell takes its row's appearance, and selected rows copy the same
                // colours, so active and selected rows look alike.
                e.Layout.Override.ActiveCellAppearance = e.Layout.Override.ActiveRowAppearance;
                e.Layout.Override.ActiveRowCellAppearance = null;
                e.Layout.Override.SelectedRowAppearance.ForeColor = e.Layout.Override.ActiveRowAppearance.ForeColor;
                e.Layout.Override.SelectedRowAppearance.BackColor = e.Layout.Override.ActiveRowAppearance.BackColor;
                e.Layout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
                e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
                e.Layout.Override.RowAlternateAppearance.BackColor = System.Drawing.Color.WhiteSmoke;

                Infragistics.Win.UltraWinGrid.UltraGridColumn col = null;

                col = e.Layout.Bands[0].Columns["Name"];
                col.Header.Caption = ResStringLoader.LoadString("UCOperatorsGroupName");
                col.Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
                // pos++ gives Name visible position 0 and Description position 1.
                col.Header.VisiblePosition = pos++;
                // With ResizeAllColumns set in the designer, columns are fitted to the grid in
                // proportion to these widths, so here they share it evenly.
                col.Width = 50;
                

                col = e.Layout.Bands[0].Columns["Description"];
                col.Header.Caption = ResStringLoader.LoadString("UCOperatorsGroupDescription");
                col.Header.VisiblePosition = pos++;
                col.Width = 50;

                col = e.Layout.Bands[0].Columns["Name"];
                col.Header.Column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;

                UltraGridUtils.InitIntelesence((Infragistics.Win.UltraWinGrid.UltraGrid)sender, new string[] { "Name", 
                    "Description" }, false);
            }
        }

        /// <summary>
        /// Moves the selected pool rows into the active tab's assignment. The wrappers are copied
        /// to a list first because the loop below removes them from m_GroupsAll, which the
        /// selection refers to. row.ListIndex indexes the bound list regardless of sort order,
        /// while row.Index is the visible position used to restore the selection.
        /// </summary>
        private void btnAddResource_Click(object sender, EventArgs e)
        {
            if (ultraGridAllGroups.Selected.Rows != null && ultraGridAllGroups.Selected.Rows.Count > 0 && ultraGridAssignmentGroups.Enabled)
            {
                List<CTIGroupWrapper> selected = new List<CTIGroupWrapper>();
                int selectedIndex = -1;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGridAllGroups.Selected.Rows)
                {
                    selected.Add(m_GroupsAll[row.ListIndex]);
                    if (selectedIndex == -1 || row.Index < selectedIndex)
                    {
                        selectedIndex = row.Index;
                    }
                }
                foreach (CTIGroupWrapper groupWrapper in selected)
                {
                    m_GroupsAssignment.Add(groupWrapper);
                    AddToAssignment(groupWrapper);
                    m_GroupsAll.Remove(groupWrapper);
                }

                // Reselects the row now at the lowest previously selected position, or the one
                // before it when that position is past the end. Example: with five rows and rows 3
                // and 4 selected, selectedIndex is 3; three rows remain, 3 < 3 fails, so row 2 is
                // selected. With the grid empty, selectedIndex 0 matches neither branch and
                // nothing is selected.
                if (selectedIndex < this.ultraGridAllGroups.Rows.Count)
                {
                    ultraGridAllGroups.Selected.Rows.Add(ultraGridAllGroups.Rows[selectedIndex]);
                }
                else if (selectedIndex > 0)
                {
                    ultraGridAllGroups.Selected.Rows.Add(ultraGridAllGroups.Rows[selectedIndex - 1]);
                }

                UltraGridUtils.ResortGrid(ultraGridAssignmentGroups);

                ResetControlsState();
            }
        }

        /// <summary>
        /// Mirrors btnAddResource_Click in the other direction: the selected rows of the active
        /// assignment go back to the pool and are taken out of the tab's Assignment.Groups, and
        /// then the pool grid is passed to ResortGrid.
        /// </summary>
        private void btnRemoveResource_Click(object sender, EventArgs e)
        {
            if (ultraGridAssignmentGroups.Selected.Rows != null && ultraGridAssignmentGroups.Selected.Rows.Count > 0 && ultraGridAssignmentGroups.Enabled)
            {
                List<CTIGroupWrapper> selected = new List<CTIGroupWrapper>();
                int selectedIndex = -1;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGridAssignmentGroups.Selected.Rows)
                {
                    selected.Add(m_GroupsAssignment[row.ListIndex]);
                    if (selectedIndex == -1 || row.Index < selectedIndex)
                    {
                        selectedIndex = row.Index;
                    }
                }
                foreach (CTIGroupWrapper groupWrapper in selected)
                {
                    m_GroupsAll.Add(groupWrapper);
                    m_GroupsAssignment.Remove(groupWrapper);
                    RemoveFromAssignment(groupWrapper);
                }

                if (selectedIndex < this.ultraGridAssignmentGroups.Rows.Count)
                {
                    ultraGridAssignmentGroups.Selected.Rows.Add(ultraGridAssignmentGroups.Rows[selectedIndex]);
                }
                else if (selectedIndex > 0)
                {
                    ultraGridAssignmentGroups.Selected.Rows.Add(ultraGridAssignmentGroups.Rows[selectedIndex - 1]);
                }

                UltraGridUtils.ResortGrid(ultraGridAllGroups);

                ResetControlsState();
            }
        }

        /// <summary>
        /// Reads the active tab's Assignment, so an active tab must exist. Groups is null while an
        /// assignment is empty, so the list is created on first use; the raw CTIGroup is stored,
        /// not the wrapper.
        /// </summary>
        private void AddToAssignment(CTIGroupWrapper _CTIGroupWrapper)
        {            
            Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
            if (assignment.Groups == null)
            {
                assignment.Groups = new List<CTIGroup>();
            }
            assignment.Groups.Add(_CTIGroupWrapper.CTIGroup);            
        }

        /// <summary>
        /// Matches by ID rather than by reference, so a group object that shares only its ID is
        /// still found; only the first match is removed. A list left empty is set back to null,
        /// which keeps the rule that an empty assignment has Groups null.
        /// </summary>
        private void RemoveFromAssignment(CTIGroupWrapper _CTIGroupWrapper)
        {
            Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
            int index = -1;
            if (assignment.Groups != null)
            {
                for (int i = 0; i < assignment.Groups.Count; ++i)
                {
                    if (assignment.Groups[i].ID == _CTIGroupWrapper.CTIGroup.ID)
                    {
                        index = i;
                        break;
                    }
                }

                if (index != -1)
                {
                    assignment.Groups.RemoveAt(index);
                }
                if (assignment.Groups.Count == 0)
                {
                    assignment.Groups = null;
                }
            }
        }



        /// <summary>
        /// Adds and activates a tab holding a new unnamed ioGroups assignment; RenameTabs then
        /// gives it its number as text.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Assignment assignment = new Assignment();
            assignment.Name = "";
            assignment.Type = Dalc.AR.Assignment.ResourceType.ioGroups;

            ultraTabStripControl1.Tabs.Add(new Infragistics.Win.UltraWinTabControl.UltraTab() { Tag = assignment} );
            ultraTabStripControl1.Tabs[ultraTabStripControl1.Tabs.Count - 1].Active = true;
            ultraTabStripControl1.Tabs[ultraTabStripControl1.Tabs.Count - 1].Selected = true;

            RenameTabs();

            ResetControlsState();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
            string assignmentName = ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Text;
            // With no name set, the confirmation shows the tab text instead, e.g. "2".
            if (assignment.Name != "")
            {
                assignmentName = assignment.Name;
            }
            if (MessageBox.Show(ResStringLoader.LoadString("DeleteAssignmentQuestionText")+" '"+assignmentName+"'?", ResStringLoader.LoadString("DeleteAssignmentQuestion"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The deleted assignment's groups return to the pool as fresh wrappers, and the
                // assignment grid is cleared because it was showing this tab.
                if (assignment.Groups != null)
                {
                    foreach (CTIGroup group in assignment.Groups)
                    {
                        m_GroupsAll.Add(new CTIGroupWrapper(group));
                    }
                    m_GroupsAssignment.Clear();
                    m_GroupsAll.ResetBindings();
                }
                assignment.Groups = null;
                // The deleted assignment is kept, with its groups cleared, so the getter still
                // hands it to callers after the remaining tabs.
                m_DeletedAssignments.Add(assignment);
                ultraTabStripControl1.Tabs.RemoveAt(ultraTabStripControl1.ActiveTab.Index);
                // ResetControlsState runs before RenameTabs so that, when the last tab was
                // deleted, the empty replacement tab it creates is numbered too.
                ResetControlsState();
                RenameTabs();
            }         
        }

        /// <summary>
        /// Rebuilds the assignment grid from the newly selected tab's Assignment; the pool is left
        /// as it is because it holds only groups outside the tabs.
        /// </summary>
        private void ultraTabStripControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if (ultraTabStripControl1.SelectedTab != null)
            {
                Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.SelectedTab.Index].Tag;
                m_GroupsAssignment.Clear();
                if (assignment.Groups != null)
                {
                    foreach (CTIGroup group in assignment.Groups)
                    {
                        m_GroupsAssignment.Add(new CTIGroupWrapper(group));
                    }
                }
                m_GroupsAssignment.ResetBindings();
            }
            ResetControlsState();
        }

        /// <summary>
        /// Numbers tabs from 1 in tab order and appends the assignment name when one is set.
        /// Example: names "" and "X" give "1" and "2 - X". Every tab's Tag must hold an Assignment.
        /// </summary>
        public void RenameTabs()
        {
            int tabNumber = 1;
            foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in ultraTabStripControl1.Tabs)
            {
                if (((Assignment)tab.Tag).Name == "")
                {
                    tab.Text = tabNumber.ToString();
                }
                else
                {
                    tab.Text = tabNumber + " - "+((Assignment)tab.Tag).Name;
                }
                ++tabNumber;
            }
        }

        /// <summary>
        /// Renames the active tab's assignment through a dialog; on cancel the name is kept, but
        /// the control states and tab texts are refreshed either way.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = ultraTabStripControl1.ActiveTab.Index;
            Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
            FormAssignmentName formAssignmentName = new FormAssignmentName();
            formAssignmentName.AssignmentName = assignment.Name;
            if (formAssignmentName.ShowDialog() == DialogResult.OK)
            {
                assignment.Name = formAssignmentName.AssignmentName;
            }
            ResetControlsState();
            RenameTabs();
            ultraTabStripControl1.Refresh();
        }

        /// <summary>
        /// Not shown in the property grid or serialized by the designer; both accessors work on
        /// runtime state.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Assignment> Assignments
        {

            get
            {
                // Returns the live assignments in tab order, skipping tabs without a Tag, followed
                // by every deleted assignment with Groups null. A new list is built on each call,
                // but it holds the same Assignment objects the tabs use, so changing them changes
                // the control's state.
                List<Assignment> assignments = new List<Assignment>();
                foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in ultraTabStripControl1.Tabs)
                {
                    Assignment assignment = (Assignment) tab.Tag;
                    if (assignment != null)
                    {
                        assignments.Add(assignment);
                    }
                }
                assignments.AddRange(m_DeletedAssignments);
                return assignments;
            }

            set
            {
                // GetAllGroups refills the pool and, when no tab exists, adds one empty
                // placeholder tab through ResetControlsState.
                GetAllGroups();
                if (value != null && value.Count > 0)
                {
                    // A single tab at this point is treated as that placeholder and dropped, so
                    // the loaded assignments are not preceded by an empty one; with a null or
                    // empty value, the placeholder stays.
                    if (ultraTabStripControl1.Tabs.Count == 1)
                    {
                        ultraTabStripControl1.Tabs.RemoveAt(0);
                    }
                    foreach (Assignment assignment in value)
                    {
                        Infragistics.Win.UltraWinTabControl.UltraTab tab = ultraTabStripControl1.Tabs.Add("", "");
                        tab.Tag = assignment;

                        // Matching pool wrappers are gathered first and removed afterwards,
                        // because removing from m_GroupsAll inside the foreach over it would break
                        // the enumeration.
                        List<CTIGroupWrapper> selected = new List<CTIGroupWrapper>();
                        
                        if (assignment.Groups != null)
                        {
                            foreach (CTIGroup group in assignment.Groups)
                            {
                                foreach (CTIGroupWrapper groupWrapper in m_GroupsAll)
                                {
                                    // Each loaded group is looked up by ID across the whole pool,
                                    // so any pool wrapper whose ID some loaded assignment holds is
                                    // taken out.
                                    if (groupWrapper.ID == group.ID)
                                    {
                                        selected.Add(groupWrapper);
                                    }
                                }
                            }
                        }
                        foreach (CTIGroupWrapper groupWrapper in selected)
                        {                            
                            m_GroupsAll.Remove(groupWrapper);
                        }
                    }                    
                }
                RenameTabs();
                ResetControlsState();                
            }
        }

        

        private void btnPriveleges_Click(object sender, EventArgs e)
        {
            int index = ultraTabStripControl1.ActiveTab.Index;
            Assignment assignment = (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
            // The dialog receives RP_RecordEnabling and RP_SettingsChanging combined as flags and passed as a
            // long.
            ResourcePrivileges privileges = ResourcePrivileges.RP_RecordEnabling;
            privileges |= ResourcePrivileges.RP_SettingsChanging;
            // The tab's own Assignment object is handed to the rights dialog; the dialog result is
            // ignored, and nothing in this control is refreshed afterwards.
            FormAssignmentRights formRights = new FormAssignmentRights(assignment,(long)privileges,FormImportStrings.RightsTitleGroup);
            formRights.ShowDialog();           
        }
    }
}
