/*
 * Lets the user split the operator list into several named assignments, each held in the Tag of
 * one tab. The left grid holds operators in no assignment, and the right grid mirrors the selected
 * tab's Assignment; the add and remove buttons move wrappers between the two bound lists while
 * also editing the active tab's Assignment.Operators. The Assignments setter must run first: it
 * loads every operator, builds one tab per assignment and strips already assigned operators from
 * the left list. The getter hands back the tab assignments plus deleted ones, so the caller can
 * persist both.
 */
namespace ArGui
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win;
    using Dalc;
    using Dalc.AR;
    using NetUtils;
    using EnumDescriptors;

    public partial class UCRightsEditorOperators : UserControl
    {
        #region field
        /// <summary>
        /// Operators not assigned to any tab; bound to the left grid, so each Add or Remove shows
        /// up there at once.
        /// </summary>
        private BindingList<CTIOperatorWrapper> m_OperatorsAll = new BindingList<CTIOperatorWrapper>();
        /// <summary>
        /// Wrappers for the selected tab's operators only; rebuilt from the tab's Assignment
        /// whenever the selection changes.
        /// </summary>
        private BindingList<CTIOperatorWrapper> m_OperatorsAssignment = new BindingList<CTIOperatorWrapper>();
        /// <summary>
        /// Assignments removed through btnDelete_Click, kept with Operators set to null so the
        /// Assignments getter still returns them after the tab is gone.
        /// </summary>
        private List<Assignment> m_DeletedAssignments = new List<Assignment>();
        #endregion field

        #region constructors
        public UCRightsEditorOperators()
        {
            this.InitializeComponent();

            // Tab order sets the numbers RenameTabs gives, so users may not drag tabs around.
            this.ultraTabStripControl1.AllowTabMoving = false;
            this.ultraGridAllOperators.DataSource = m_OperatorsAll;
            this.ultraGridAssignmentOperators.DataSource = m_OperatorsAssignment;
        }
        #endregion constructors

        #region private methods

        /// <summary>
        /// Reloads the left list from the data layer and then brings the buttons into line. If the
        /// call throws, the error is logged and shown, and the list keeps whatever was added before
        /// the failure.
        /// </summary>
        private void GetAllOperators()
        {
            try
            {
                m_OperatorsAll.Clear();
                CTIOperator[] Operators = CTIDALC.Instance.GetOperators(false);
                foreach (CTIOperator item in Operators)
                {
                    m_OperatorsAll.Add(new CTIOperatorWrapper(item));
                }
                // Makes the bound grid re-read the whole list after the bulk load.
                m_OperatorsAll.ResetBindings();
                this.ResetControlsState();
            }
            catch (Exception e)
            {
                ErrorsHandling.Errors.LogAndShow("DataAccessError", e);
            }
        }

        /// <summary>
        /// Keeps at least one tab in the strip and sets which buttons can be used from the current
        /// lists.
        /// </summary>
        private void ResetControlsState()
        {
            // With no tabs there is nowhere to put operators, so an empty unnamed operator
            // assignment is added as a placeholder. The early return skips the button updates for
            // this call.
            if (this.ultraTabStripControl1.Tabs.Count == 0)
            {
                Dalc.AR.Assignment assignment = new Dalc.AR.Assignment();
                assignment.Name = "";
                assignment.Operators = null;
                assignment.Sources = null;
                assignment.Groups = null;
                assignment.Type = Assignment.ResourceType.Operator;
                UltraTab tab = new UltraTab();
                tab.Tag = assignment;
                this.ultraTabStripControl1.Tabs.Add(tab);
                tab.Active = true;
                tab.Selected = true;
                return;
            }

            this.ultraTabStripControl1.Enabled = true;
            this.ultraGridAssignmentOperators.Enabled = true;
            this.btnEdit.Enabled = this.ultraTabStripControl1.SelectedTab != null;
            this.btnDelete.Enabled = true;
            // Adding needs at least one free operator on the left; removing needs at least one on
            // the right.
            this.btnAddResource.Enabled = this.m_OperatorsAll.Count > 0;
            this.btnRemoveResource.Enabled =
                this.m_OperatorsAssignment.Count > 0;
        }

		/// <summary>
		/// Handles InitializeLayout for both grids, so the grid is taken from sender and every step
		/// must suit either one.
		/// </summary>
		private void ultraGridAllOperators_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
            if (sender is UltraGrid)
            {
                UltraGrid grid = (UltraGrid)sender;

                UltraGridColumn Column;
                int VisiblePos = 0;

                //set properties
                UltraGridUtils.SetCommonLayoutSelected(e.Layout);

                e.Layout.Override.AllowDelete = DefaultableBoolean.False;
                e.Layout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
                e.Layout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
                e.Layout.Override.ActiveRowAppearance.BackColor =
                    System.Drawing.Color.FromArgb(139, 174, 255);
                e.Layout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.Black;
                e.Layout.Override.ActiveCellAppearance = e.Layout.Override.ActiveRowAppearance;
                e.Layout.Override.ActiveRowCellAppearance = null;
                e.Layout.Override.SelectedRowAppearance.ForeColor =
                    e.Layout.Override.ActiveRowAppearance.ForeColor;
                e.Layout.Override.SelectedRowAppearance.BackColor =
                    e.Layout.Override.ActiveRowAppearance.BackColor;
                e.Layout.Override.AllowAddNew = AllowAddNew.No;
                e.Layout.Override.AllowDelete = DefaultableBoolean.False;
                e.Layout.Override.RowAlternateAppearance.BackColor =
                    System.Drawing.Color.WhiteSmoke;

                // Column keys are property names of CTIOperatorWrapper; VisiblePos numbers the
                // three columns 0, 1 and 2 in the order they are set up here.
                Column = e.Layout.Bands[0].Columns["OperatorNameEx"];
                Column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsName");
                Column.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_operator.png");
                Column.Header.VisiblePosition = VisiblePos++;
                Column.Width = 60;

                Column = e.Layout.Bands[0].Columns["IsSupervisor"];
                Column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsSupervisor");
                Column.Header.VisiblePosition = VisiblePos++;
                Column.Width = 20;

                // Value lists live in each grid's own layout, so the list is created only if this
                // grid does not have it yet.
                if (grid.DisplayLayout.ValueLists.IndexOf("IsSupervisor") < 0)
                {
                    ValueList valueList = grid.DisplayLayout.ValueLists.Add("IsSupervisor");

                    // True maps to the check image and false to an empty picture, so the cell
                    // shows an icon for true and stays blank for false.
                    valueList.ValueListItems.Add(true, "");
                    valueList.ValueListItems.Add(false, "");

                    valueList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                    valueList.ValueListItems[0].Appearance.ImageHAlign = HAlign.Center;
                    valueList.DisplayStyle = ValueListDisplayStyle.Picture;
                    Column.ValueList = grid.DisplayLayout.ValueLists["IsSupervisor"];
                }

                Column = e.Layout.Bands[0].Columns["IsActual"];
                Column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsOperatorsIsActual");
                Column.Header.VisiblePosition = VisiblePos++;
                Column.Width = 20;

                if (grid.DisplayLayout.ValueLists.IndexOf("IsActual") < 0)
                {
                    ValueList valueList = grid.DisplayLayout.ValueLists.Add("IsActual");

                    valueList.ValueListItems.Add(true, "");
                    valueList.ValueListItems.Add(false, "");

                    valueList.ValueListItems[0].Appearance.Image = NetUIResources.ResStringLoader.LoadImage("stationok.png");
                    valueList.ValueListItems[0].Appearance.ImageHAlign = HAlign.Center;
                    valueList.DisplayStyle = ValueListDisplayStyle.Picture;
                    Column.ValueList = grid.DisplayLayout.ValueLists["IsActual"];
                }


                Column = e.Layout.Bands[0].Columns["OperatorNameEx"];
                Column.Header.Column.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

                // Sets up type-ahead search on the operator name column.
                UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[] { "OperatorNameEx" }, false);
            }
        }

		/// <summary>
		/// Moves the selected operators from the left grid into the active tab's assignment, then
		/// selects a nearby row so the user can keep clicking.
		/// </summary>
		private void btnAddResource_Click(object sender, EventArgs e)
		{
			if ((this.ultraGridAllOperators.Selected.Rows != null) &&
				(this.ultraGridAllOperators.Selected.Rows.Count > 0) &&
				(this.ultraGridAssignmentOperators.Enabled == true))
			{
				List<CTIOperatorWrapper> SelectedOperators = new List<CTIOperatorWrapper>();

				// Lowest grid position among the selected rows, used after the move to pick which
				// row to select.
				int nMinIndex = -1;

				//add selected items in a list to look-only later to don't do it with the enumerator
				foreach (UltraGridRow row in this.ultraGridAllOperators.Selected.Rows)
				{
					// ListIndex points into the bound list, while Index is the row's place in the
					// possibly sorted grid; the first finds the object and the second finds the
					// screen position.
					SelectedOperators.Add(this.m_OperatorsAll[row.ListIndex]);
					if ((nMinIndex == -1) || (row.Index < nMinIndex))
					{
						nMinIndex = row.Index;
					}
				}

				//now do the add/remove stuff
				foreach (CTIOperatorWrapper value in SelectedOperators)
				{
					// The wrapper goes into both the right grid's list and the active tab's
					// Assignment, so the view and the data stay in step.
					this.m_OperatorsAssignment.Add(value);
					this.AddToAssignment(value);
					this.m_OperatorsAll.Remove(value);
				}

				// Selects the row that now holds the first moved row's old place. With 6 rows and
				// rows 2 and 5 moved, 4 remain and row 2 is selected. With rows 4 and 5 moved, 4
				// is not below 4, so row 3 is selected. If all rows are moved, nothing is
				// selected.
				if (nMinIndex < this.ultraGridAllOperators.Rows.Count)
				{
					this.ultraGridAllOperators.Selected.Rows.Add(this.ultraGridAllOperators.Rows[nMinIndex]);
				}
				else
				{
					if (nMinIndex > 0)
					{
						this.ultraGridAllOperators.Selected.Rows.Add(this.ultraGridAllOperators.Rows[nMinIndex - 1]);
					}
				}

                // Re-sorts the right grid so the new rows land in sorted order.
                UltraGridUtils.ResortGrid(this.ultraGridAssignmentOperators);

				this.ResetControlsState();
            }
		}

        /// <summary>
        /// Mirror of btnAddResource_Click: returns the selected operators from the active
        /// assignment to the left list, with the same rule for picking the next selected row.
        /// </summary>
        private void btnRemoveResource_Click(object sender, EventArgs e)
		{
			if ((this.ultraGridAssignmentOperators.Selected.Rows != null) &&
				(this.ultraGridAssignmentOperators.Selected.Rows.Count > 0) &&
				(this.ultraGridAssignmentOperators.Enabled == true))
			{
				List<CTIOperatorWrapper> SelectedOperators = new List<CTIOperatorWrapper>();

                int nMinIndex = -1;

				//add selected items in a list to look-only later to don't do it with the enumerator
				foreach (UltraGridRow row in this.ultraGridAssignmentOperators.Selected.Rows)
				{
					SelectedOperators.Add(this.m_OperatorsAssignment[row.ListIndex]);
					if ((nMinIndex == -1) || (row.Index < nMinIndex))
					{
						nMinIndex = row.Index;
					}
				}

				//now do the add/remove stuff
				foreach (CTIOperatorWrapper value in SelectedOperators)
				{
					this.m_OperatorsAll.Add(value);
					this.m_OperatorsAssignment.Remove(value);
					this.RemoveFromAssignment(value);
				}

                if (nMinIndex < this.ultraGridAssignmentOperators.Rows.Count)
				{
                    this.ultraGridAssignmentOperators.Selected.Rows.Add(this.ultraGridAssignmentOperators.Rows[nMinIndex]);
				}
				else
				{
					if (nMinIndex > 0)
					{
                        this.ultraGridAssignmentOperators.Selected.Rows.Add(this.ultraGridAssignmentOperators.Rows[nMinIndex - 1]);
					}
				}

                UltraGridUtils.ResortGrid(this.ultraGridAllOperators);
				
				this.ResetControlsState();
			}
		}

        /// <summary>
        /// Appends the operator to the Assignment held by the active tab, creating the list on
        /// first use because an Assignment can hold null there.
        /// </summary>
        private void AddToAssignment(CTIOperatorWrapper _CTIOperatorWrapper)
        {
            Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Tag;
            if (assignment.Operators == null)
            {
                assignment.Operators = new List<CTIOperator>();
            }
            assignment.Operators.Add(_CTIOperatorWrapper.CTIOperator);
        }
		
		/// <summary>
		/// Removes the first operator with a matching ID from the active tab's Assignment. The
		/// match is by ID, not by reference, because the right grid's wrappers are rebuilt on each
		/// tab change.
		/// </summary>
		private void RemoveFromAssignment(CTIOperatorWrapper _CTIOperatorWrapper)
        {
            Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Tag;

            int nIndex = -1;

            if (assignment.Operators != null)
            {
                for (int i = 0; i < assignment.Operators.Count; i++)
                {
                    if (assignment.Operators[i].ID == _CTIOperatorWrapper.CTIOperator.ID)
                    {
                        nIndex = i;
                        break;
                    }
                }

                if (nIndex != -1)
                {
                    assignment.Operators.RemoveAt(nIndex);
                }

                // An empty list becomes null again, the same state an assignment with no operators
                // starts in.
                if (assignment.Operators.Count == 0)
                {
                    assignment.Operators = null;
                }
            }
        }

        /// <summary>
        /// Adds a new unnamed operator assignment as its own tab and makes it active. RenameTabs
        /// then gives it the next number.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
			//create tab with assignment.
			Assignment assignment = new Assignment();
			assignment.Name = "";
            assignment.Type = Assignment.ResourceType.Operator;
			
			UltraTab tab = new UltraTab();
			tab.Tag = assignment;
			this.ultraTabStripControl1.Tabs.Add(tab);
			tab.Active = true;
			tab.Selected = true;

			this.RenameTabs();
            this.ResetControlsState();
        }

        /// <summary>
        /// Asks for confirmation using the assignment's name, or the tab caption if it has no name.
        /// On yes, its operators go back to the left list and the assignment is moved to the
        /// deleted list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
			Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Tag;

			string assignmentName = this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Text;

			if (assignment.Name != "")
			{
				assignmentName = assignment.Name;
			}

			if (MessageBox.Show(NetUIResources.ResStringLoader.LoadString("DeleteAssignmentQuestionText") + " '" + assignmentName + "'?",
					NetUIResources.ResStringLoader.LoadString("DeleteAssignmentQuestion"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
			{
                if (assignment.Operators != null)
                {
                    foreach (CTIOperator ctiOperator in assignment.Operators)
                    {
                        // New wrappers are made because the old ones in the right list are cleared
                        // just below.
                        this.m_OperatorsAll.Add(new CTIOperatorWrapper(ctiOperator));
                    }

                    this.m_OperatorsAssignment.Clear();
                    this.m_OperatorsAll.ResetBindings();
                }

                assignment.Operators = null;

				//move to deleted stuff
                this.m_DeletedAssignments.Add(assignment);
						
				// If this was the last tab, ResetControlsState adds a placeholder so a tab always
				// exists.
				this.ultraTabStripControl1.Tabs.RemoveAt(this.ultraTabStripControl1.ActiveTab.Index);

                this.ResetControlsState();

				this.RenameTabs();
			}
        }

        /// <summary>
        /// Rebuilds the right list from the newly selected tab's Assignment; with no tab selected
        /// the list keeps its contents.
        /// </summary>
        private void ultraTabStripControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (this.ultraTabStripControl1.SelectedTab != null)
            {
                Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.SelectedTab.Index].Tag;
                this.m_OperatorsAssignment.Clear();
                if (assignment.Operators != null)
                {
                    foreach (CTIOperator ctiOperator in assignment.Operators)
                    {
                        this.m_OperatorsAssignment.Add(new CTIOperatorWrapper(ctiOperator));
                    }
                }
                this.m_OperatorsAssignment.ResetBindings();
            }
			
			this.ResetControlsState();
        }
		
        /// <summary>
        /// Numbers tabs from 1 in strip order, adding the name when there is one. For example,
        /// unnamed, named A, unnamed gives "1", "2 - A", "3".
        /// </summary>
        public void RenameTabs()
        {
			int tabNumber = 1;

			foreach (UltraTab tab in this.ultraTabStripControl1.Tabs)
			{
				if (((Dalc.AR.Assignment)tab.Tag).Name == "")
				{
					tab.Text = tabNumber.ToString();
				}
				else
				{
                    tab.Text = tabNumber.ToString() + " - " + ((Dalc.AR.Assignment)tab.Tag).Name;
				}

				tabNumber++;
			}
		}
		
		/// <summary>
		/// Opens the name dialog for the active tab's Assignment. The name changes only on OK, and
		/// the tabs are renamed and redrawn either way.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
        {
			//edit info
			int nTabIndex = this.ultraTabStripControl1.ActiveTab.Index;
            Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Tag;
			
			FormAssignmentName formAssignmentName = new FormAssignmentName();

			formAssignmentName.AssignmentName = assignment.Name;
			
			if (formAssignmentName.ShowDialog() == DialogResult.OK)
            {
				assignment.Name = formAssignmentName.AssignmentName;	
			}

			this.ResetControlsState();

			this.RenameTabs();

			this.ultraTabStripControl1.Refresh();
		}

        /// <summary>
        /// Hidden from the designer so a form never serializes this runtime data.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Assignment> Assignments
        {
            get
            {
                // Tabs come first in strip order, then deleted assignments, so the caller gets
                // both the live and the removed ones.
                List<Assignment> retVal = new List<Assignment>();
				
				foreach (UltraTab tabItem in this.ultraTabStripControl1.Tabs)
				{
                    Assignment assignment = (Assignment)tabItem.Tag;
					if (assignment != null)
					{
						retVal.Add(assignment);
					}
				}
				retVal.AddRange(this.m_DeletedAssignments);			
				return retVal;
            }
            set
            {
				// Loads every operator first; this also calls ResetControlsState, which adds the
				// placeholder tab if the strip is empty.
				this.GetAllOperators();
				
				if ((value != null) && (value.Count > 0))
				{				
					// When real assignments arrive and only one tab exists, that tab is removed so
					// it does not stay beside them.
					if (this.ultraTabStripControl1.Tabs.Count == 1)
					{
						this.ultraTabStripControl1.Tabs.RemoveAt(0);
					}
					
					foreach (Assignment assignment in value)
						{
							//add to the tab...

							UltraTab tab = this.ultraTabStripControl1.Tabs.Add("","");
                            tab.Tag = assignment;

							List<CTIOperatorWrapper> Operators = new List<CTIOperatorWrapper>();

                            if (assignment.Operators != null)
                            {
                                foreach (CTIOperator ctiOperator in assignment.Operators)
                                {
                                    // Matches by ID against the freshly loaded wrappers. Matches
                                    // are collected first and removed afterwards, because removing
                                    // from m_OperatorsAll inside this loop would break its
                                    // enumeration.
                                    foreach (CTIOperatorWrapper operatorWrapper in this.m_OperatorsAll)
                                    {
                                        if (operatorWrapper.ID == ctiOperator.ID)
                                        {
                                            Operators.Add(operatorWrapper);
                                        }
                                    }
                                }
                            }

							//remove added from operators...
							foreach (CTIOperatorWrapper operatorWrapper in Operators)
							{
								this.m_OperatorsAll.Remove(operatorWrapper);
							}
						}
				}
					
				this.RenameTabs();

                this.ResetControlsState();
            }
        }

        /// <summary>
        /// Opens the rights dialog for the active tab's Assignment, passing the privilege mask the
        /// dialog is given as a long.
        /// </summary>
        private void btnPriveleges_Click(object sender, EventArgs e)
        {
            //edit priveleges
            int nTabIndex = this.ultraTabStripControl1.ActiveTab.Index;
            Assignment assignment = (Assignment)this.ultraTabStripControl1.Tabs[this.ultraTabStripControl1.ActiveTab.Index].Tag;

            // Only these two privilege flags are combined into the mask.
            ResourcePrivileges privileges = ResourcePrivileges.RP_RecordEnabling | ResourcePrivileges.RP_SettingsChanging;
            
            FormAssignmentRights rightsForm = new FormAssignmentRights(assignment, (long)privileges, FormImportStrings.RightsTitleOperator);
            rightsForm.ShowDialog();
        }
        #endregion private methods
    }
}
