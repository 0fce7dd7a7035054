/*
 * A user control that splits sources between the list of all sources and a set of assignments,
 * each shown as a tab whose Tag holds its Assignment object. Two binding lists feed the two grids:
 * the left one holds sources not in any assignment, and the right one mirrors the Sources of the
 * selected tab's assignment. Setting Assignments loads every source, adds one tab per assignment
 * and drops their sources from the left list. The move buttons then shift rows between the lists
 * and keep the active tab's Assignment.Sources in step. Deleted assignments are kept aside and
 * returned by the getter along with the live ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalc;
using Dalc.AR;
using ErrorsHandling;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using NetUtils;
using NetUIResources;
using Infragistics.Win.UltraWinEditors;

namespace ArGui
{
    public partial class UCRightsEditorSources : UserControl
    {
        /// <summary>
        /// Sources still free to assign; bound to the left grid.
        /// </summary>
        private BindingList<SourceWrapper> m_ChannelsAll = new BindingList<SourceWrapper>();
        /// <summary>
        /// Wrappers for the selected tab's sources, rebuilt on every tab change; bound to the right
        /// grid.
        /// </summary>
        private BindingList<SourceWrapper> m_ChannelsAssignment = new BindingList<SourceWrapper>();
        /// <summary>
        /// Assignments removed through btnDelete, kept so the Assignments getter still reports
        /// them, each with Sources set to null.
        /// </summary>
        private List<Assignment> m_DeletedAssignments = new List<Assignment>();
        
		public UCRightsEditorSources()
		{
			InitializeComponent();
			//Tab options
			ultraTabStripControl1.AllowTabMoving = false;
			// The grids bind to the lists once here, so later code only edits the lists and calls
			// ResetBindings.
			ultraGridAllSources.DataSource			= m_ChannelsAll;
			ultraGridAssignmentSources.DataSource	= m_ChannelsAssignment;
        }

        /// <summary>
        /// Загрузка списка источников
        /// </summary>
        private void GetAllSources()
        {
            try
            {
                // The list is cleared first, so if GetSources throws it stays empty and
                // ResetControlsState is not reached.
                m_ChannelsAll.Clear();
                Source[] sources = SourceDALC.Instance.GetSources();

                foreach (Source item in sources)
                {
                    m_ChannelsAll.Add(new SourceWrapper(item));
                }

                // One reset after the loop makes the bound grid redraw the whole list.
                m_ChannelsAll.ResetBindings();

                ResetControlsState();
            }
            catch (Exception exp)
            {
                Errors.LogAndShow("DataAccessError", exp);
            }
        }

		/// <summary>
		/// Устанавливает отображение кнопок и т.п. в зависимости от
		/// состояния управляемых контролов
		/// </summary>
		private void ResetControlsState()
		{
			//Если не осталось табов - добавляем один обращаемся к такому табу
			//как к первому
			if(ultraTabStripControl1.Tabs.Count == 0)
			{
				// The control keeps at least one tab, so handlers that read ActiveTab have an
				// assignment to work on; this early return skips the button states set below.
				Assignment assignment	= new Assignment();
				assignment.Name			= "";
				assignment.Sources		= null;
				assignment.Operators    = null;
				assignment.Groups       = null;
				UltraTab uTab			= new UltraTab();
				uTab.Tag				= assignment;
				ultraTabStripControl1.Tabs.Add(uTab);
				uTab.Active				= true;
				uTab.Selected			= true;
				return;
			}
			ultraTabStripControl1.Enabled	= true;
			ultraGridAssignmentSources.Enabled = true;
			btnEdit.Enabled				= (ultraTabStripControl1.SelectedTab != null);
			btnDelete.Enabled			= true;
			btnAddResource.Enabled		= m_ChannelsAll.Count > 0;
			btnRemoveResource.Enabled	= m_ChannelsAssignment.Count > 0;
		}

		/// <summary>
		/// Handles InitializeLayout for both grids, since both bind lists of SourceWrapper with the
		/// same columns.
		/// </summary>
		private void ultraGridAllSources_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			if(sender is UltraGrid)
			{
				UltraGrid grid	= sender as UltraGrid;

				UltraGridUtils.SetCommonLayoutSelected(e.Layout);
				UltraGridColumn gridColumn;
				int i = 0;

				e.Layout.Override.AllowDelete		= DefaultableBoolean.False;
				e.Layout.Override.BorderStyleCell	= UIElementBorderStyle.None;
				e.Layout.Override.BorderStyleRow	= UIElementBorderStyle.None;

				e.Layout.Override.ActiveRowAppearance.BackColor		= Color.FromArgb(139,174,255);
				e.Layout.Override.ActiveRowAppearance.ForeColor		= Color.Black;
				// The active cell shares the active row's appearance object, and
				// SelectedRowAppearance copies its colours, so active and selected rows look the
				// same.
				e.Layout.Override.ActiveCellAppearance				= e.Layout.Override.ActiveRowAppearance;
				e.Layout.Override.ActiveRowCellAppearance			= null;
				e.Layout.Override.SelectedRowAppearance.ForeColor	= e.Layout.Override.ActiveRowAppearance.ForeColor;
				e.Layout.Override.SelectedRowAppearance.BackColor	= e.Layout.Override.ActiveRowAppearance.BackColor;  
				
				 e.Layout.Override.AllowAddNew		= AllowAddNew.No;
				 e.Layout.Override.AllowDelete		= DefaultableBoolean.False;

                e.Layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
				
				//Важный флаг
				e.Layout.Bands[0].Columns["Important"].Header.Appearance.Image					= NetUIResources.ResStringLoader.LoadImage("important.png");
				e.Layout.Bands[0].Columns["Important"].Header.Appearance.ImageHAlign			= Infragistics.Win.HAlign.Center;

				//ID
				e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.Image					= NetUIResources.ResStringLoader.LoadImage("channel.png");
				e.Layout.Bands[0].Columns["ChannelID"].Header.Appearance.ImageHAlign			= Infragistics.Win.HAlign.Center;

				//Name
				e.Layout.Bands[0].Columns["Name"].Header.Appearance.Image						= NetUIResources.ResStringLoader.LoadImage("task_edit.png");
				e.Layout.Bands[0].Columns["Name"].Header.Appearance.ImageHAlign					= Infragistics.Win.HAlign.Center;

				//StationName
				e.Layout.Bands[0].Columns["StationName"].Header.Appearance.Image				= NetUIResources.ResStringLoader.LoadImage("station.png");
				e.Layout.Bands[0].Columns["StationName"].Header.Appearance.ImageHAlign			= Infragistics.Win.HAlign.Center;

				
				// Captions are blanked and header images used instead; i gives the order Name 0,
				// ChannelID 1, StationName 2, Important 3.
				gridColumn	= e.Layout.Bands[0].Columns["Name"];
				gridColumn.Header.Caption			= "";
				gridColumn.Header.VisiblePosition	= i++;
				gridColumn.Hidden					= false;
				
				gridColumn	= e.Layout.Bands[0].Columns["ChannelID"];
				gridColumn.Header.Caption			= "";
				gridColumn.Header.VisiblePosition	= i++;
				gridColumn.Header.Column.SortIndicator = SortIndicator.Ascending;
				gridColumn.Hidden					= false;
				
				gridColumn	= e.Layout.Bands[0].Columns["StationName"];
				gridColumn.Header.Caption			= "";
				gridColumn.Header.VisiblePosition	= i++;
				gridColumn.Hidden					= false;

				gridColumn	= e.Layout.Bands[0].Columns["Important"];
				gridColumn.Header.Caption			= "";
				gridColumn.Header.VisiblePosition	= i++;
				gridColumn.Hidden					= false;

				// Each grid has its own ValueLists, so the check runs per grid and prevents a
				// second list with the same key.
				if(grid.DisplayLayout.ValueLists.IndexOf("Important") < 0)
				{
					ValueList valList				= grid.DisplayLayout.ValueLists.Add("Important");
					// Only the true item gets an image, so with the Picture style a true cell
					// shows the icon and a false cell shows nothing.
					valList.ValueListItems.Add(true, "");
					valList.ValueListItems.Add(false, "");
					valList.ValueListItems[0].Appearance.Image	= NetUIResources.ResStringLoader.LoadImage("stationok.png");
					valList.ValueListItems[0].Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
					valList.DisplayStyle			= ValueListDisplayStyle.Picture;
					
					gridColumn.ValueList	= grid.DisplayLayout.ValueLists["Important"];

				}
				
				gridColumn	= e.Layout.Bands[0].Columns["ChannelID"];
				
				gridColumn.Header.Column.SortIndicator = SortIndicator.Ascending;
				
				UltraGridUtils.InitIntelesence(sender as UltraGrid,
					new string[]{"Name", "StationName", "ChannelID"}, 
					false);
			}
		}

		private void UCRightsEditorSources_Load(object sender, EventArgs e)
		{
		}

		private void btnAddResource_Click(object sender, EventArgs e)
		{
			// Acts only when rows are selected in the left grid; ResetControlsState enables the
			// right grid.
			if(ultraGridAllSources.Selected.Rows != null && ultraGridAllSources.Selected.Rows.Count > 0 && ultraGridAssignmentSources.Enabled)
			{
				// Wrappers are collected before any move, because removing items from
				// m_ChannelsAll changes the grid's rows and selection.
				List<SourceWrapper> selected = new List<SourceWrapper>();
				int minIndex = -1;
				foreach(UltraGridRow row in ultraGridAllSources.Selected.Rows)
				{
					// ListIndex points into the bound list, while row.Index is the row's place in
					// the grid (which sorting can change) and is used later to pick a row to
					// select.
					selected.Add(m_ChannelsAll[row.ListIndex]);
					if(minIndex == -1 || row.Index < minIndex)
						minIndex = row.Index;
				}
				foreach(SourceWrapper item in selected)
				{
					// Each item goes to the right grid and to the active assignment before it
					// leaves the left list.
					m_ChannelsAssignment.Add(item);
					AddToAssignment(item);
					m_ChannelsAll.Remove(item);
				}

				// Selects the row that now sits where the first moved row was; with 10 rows and
				// rows 8 and 9 moved, 8 rows remain, so row 7 is chosen; if every row moved,
				// minIndex is 0 and nothing is selected.
				if(minIndex < ultraGridAllSources.Rows.Count)
					ultraGridAllSources.Selected.Rows.Add(ultraGridAllSources.Rows[minIndex]);
				else if(minIndex > 0)
					ultraGridAllSources.Selected.Rows.Add(ultraGridAllSources.Rows[minIndex - 1]);

				// New items are appended at the end of the receiving list, so that grid goes
				// through UltraGridUtils.ResortGrid.
				UltraGridUtils.ResortGrid(this.ultraGridAssignmentSources);

				this.ResetControlsState();
			}
		}

		private void btnRemoveResource_Click(object sender, EventArgs e)
		{
			if(ultraGridAssignmentSources.Selected.Rows != null && ultraGridAssignmentSources.Selected.Rows.Count > 0 && ultraGridAssignmentSources.Enabled)
			{
				List<SourceWrapper> selected = new List<SourceWrapper>();
				int minIndex = -1;
				foreach(UltraGridRow row in ultraGridAssignmentSources.Selected.Rows)
				{
					// Same pattern as btnAddResource_Click in the other direction: ListIndex picks
					// the wrapper, row.Index picks the row to select afterwards.
					selected.Add(m_ChannelsAssignment[row.ListIndex]);
					if(minIndex == -1 || row.Index < minIndex)
						minIndex = row.Index;
				}
				foreach(SourceWrapper item in selected)
				{
					m_ChannelsAll.Add(item);
					m_ChannelsAssignment.Remove(item);
					RemoveFromAssignment(item);
				}

				if(minIndex < ultraGridAssignmentSources.Rows.Count)
					ultraGridAssignmentSources.Selected.Rows.Add(ultraGridAssignmentSources.Rows[minIndex]);
				else if(minIndex > 0)
					ultraGridAssignmentSources.Selected.Rows.Add(ultraGridAssignmentSources.Rows[minIndex - 1]);

                UltraGridUtils.ResortGrid(this.ultraGridAllSources);

				this.ResetControlsState();
			}
		}

		/// <summary>
		/// Needs an active tab whose Tag is an Assignment; creates the Sources list the first time
		/// a source is added.
		/// </summary>
		private void AddToAssignment(SourceWrapper _SourceWrapper)
		{
			// присоединяем к assignment
			Assignment assignment								= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
			if(assignment.Sources == null)
				assignment.Sources								= new List<Source>();
			assignment.Sources.Add(_SourceWrapper.Source);
		}
		
		/// <summary>
		/// Matches by SourceID rather than by reference, because wrappers are rebuilt on each tab
		/// change; removes only the first match.
		/// </summary>
		private void RemoveFromAssignment(SourceWrapper _SourceWrapper)
		{
			Assignment assignment								= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
			int foundIndex										= -1;
			if(assignment.Sources != null)
			{
				for(int i = 0; i < assignment.Sources.Count; i++)
				{
					if(assignment.Sources[i].SourceID == _SourceWrapper.Source.SourceID)
					{
						foundIndex									= i;
						break;
					}
				}
				if(foundIndex != -1)
					assignment.Sources.RemoveAt(foundIndex);

				// An emptied list goes back to null, matching the null Sources that new and
				// deleted assignments carry.
				if(assignment.Sources.Count == 0)
					assignment.Sources								= null;
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Assignment assignment								= new Assignment();
			assignment.Name										= "";
			// The new tab has no text of its own; RenameTabs numbers it with the rest.
			assignment.Type										= Assignment.ResourceType.None;

			UltraTab uTab										= new UltraTab();
			uTab.Tag											= assignment;
			
			ultraTabStripControl1.Tabs.Add(uTab);
			uTab.Active											= true;
			uTab.Selected										= true;
			this.RenameTabs();
			this.ResetControlsState();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			// The confirmation names the assignment by Name, or by the tab text such as "2" when
			// Name is empty.
			Assignment assignment								= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
			string name											= ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Text;
			if(assignment.Name != "")
				name											= assignment.Name;
			if(System.Windows.Forms.MessageBox.Show(NetUIResources.ResStringLoader.LoadString("DeleteAssignmentQuestionText") + " '" + name + "'?", 
				NetUIResources.ResStringLoader.LoadString("DeleteAssignmentQuestion"), 
				System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				if(assignment.Sources != null)//возвращаем в список всех только те каналы, которые относились к текущему assignment
				{
					foreach(Source item in assignment.Sources)
					{
						m_ChannelsAll.Add(new SourceWrapper(item));
					}
					
					m_ChannelsAssignment.Clear();
					m_ChannelsAll.ResetBindings();
				}
				// Cleared even when Sources was already null, so the deleted assignment holds no
				// sources.
				assignment.Sources									= null;

				this.m_DeletedAssignments.Add(assignment);

				// If this was the last tab, ResetControlsState adds an empty one, and RenameTabs
				// then numbers it.
				ultraTabStripControl1.Tabs.RemoveAt(ultraTabStripControl1.ActiveTab.Index);
				this.ResetControlsState();
				this.RenameTabs();
			}
		}

		private void ultraTabStripControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if(ultraTabStripControl1.SelectedTab != null)
			{
				// Rebuilds the right grid from the newly selected assignment, wrapping each Source
				// afresh; a null Sources gives an empty grid.
				Assignment assignment							= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.SelectedTab.Index].Tag;
				
				m_ChannelsAssignment.Clear();
				if(assignment.Sources != null)
				{
					foreach(Source item in assignment.Sources)
					{
						m_ChannelsAssignment.Add(new SourceWrapper(item));
					}
				}

				m_ChannelsAssignment.ResetBindings();
			}
			this.ResetControlsState();
		}

		/// <summary>
		/// Numbers tabs from 1 in collection order: an unnamed assignment shows "1", one named
		/// "Main" in the second tab shows "2 - Main".
		/// </summary>
		public void RenameTabs()
		{
			int counter											= 1;
			foreach(UltraTab t in ultraTabStripControl1.Tabs)
			{
				if(((Assignment)t.Tag).Name == "")
					t.Text										= counter.ToString();
				else
					t.Text										= counter.ToString() + " - " + ((Assignment)t.Tag).Name;
				counter++;
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			int tabIndex											= ultraTabStripControl1.ActiveTab.Index;
			Assignment assignment								= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
			FormAssignmentName frm								= new FormAssignmentName();
			frm.AssignmentName									= assignment.Name;
			// On any result other than OK the old name stays; the tabs are renamed and redrawn
			// either way.
			if(frm.ShowDialog() == DialogResult.OK)
			{
				assignment.Name									= frm.AssignmentName;
			}
			this.ResetControlsState();
			this.RenameTabs();
			ultraTabStripControl1.Refresh();
		}

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public List<Assignment> Assignments
		{
            get
			{
				// Tab assignments come first, in tab order, followed by the deleted ones; for tabs
				// A and B and deleted C the result is A, B, C.
				List<Assignment> list								= new List<Assignment>();
				foreach (UltraTab t in ultraTabStripControl1.Tabs)
				{
					Assignment assignment						    = (Assignment)t.Tag;
					if(assignment != null)
						list.Add(assignment);
				}

				list.AddRange(m_DeletedAssignments);

				return list;
			}
			set
			{
				// GetAllSources reloads the left list and, through ResetControlsState, makes sure
				// a tab exists; when there is exactly one tab, it is removed before the given
				// assignments are added.
				this.GetAllSources();
				// With a null or empty value no tabs are added and the current tabs are kept.
				if(value != null && value.Count > 0)
				{
					if(ultraTabStripControl1.Tabs.Count == 1)
						ultraTabStripControl1.Tabs.RemoveAt(0);

					foreach(Assignment assignment in value)
					{
						// Key and text are empty here; RenameTabs sets the text once all tabs
						// exist.
						UltraTab iTab							= ultraTabStripControl1.Tabs.Add("", "");
						iTab.Tag								= assignment;
						// Matches are collected first, since removing from m_ChannelsAll while
						// enumerating it would throw.
						List<SourceWrapper> toRemove = new List<SourceWrapper>();

						if(assignment.Sources != null)
						{
							foreach(Source source in assignment.Sources)
							{
								foreach(SourceWrapper item in m_ChannelsAll)
								{
									// Every wrapper with a matching SourceID is taken out, so a
									// source used by any assignment is not offered in the left
									// grid.
									if(item.SourceID == source.SourceID)
										toRemove.Add(item);
								}
							}
						}
						foreach(SourceWrapper item in toRemove)
							m_ChannelsAll.Remove(item);
					}
				}
				this.RenameTabs();
				this.ResetControlsState();
			}
		}

		private void btnPriveleges_Click(object sender, EventArgs e)
		{
			int tabIndex											= ultraTabStripControl1.ActiveTab.Index;
			Assignment assignment								= (Assignment)ultraTabStripControl1.Tabs[ultraTabStripControl1.ActiveTab.Index].Tag;
			// Shows the rights dialog modally for the active tab's assignment; its dialog result
			// is not used here.
			FormAssignmentRights frm							= new FormAssignmentRights(assignment, 0, FormImportStrings.RightsTitleChannel);
			
			frm.ShowDialog();
		}

        /// <summary>
        /// Both grids pass their own grid, the shared tooltip manager and the "FormArchiveRights"
        /// key to UltraGridToolTips.OnMouseEnterGrid; the leave handlers make the same call as the
        /// enter handlers.
        /// </summary>
        private void ultraGridAllSources_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseEnterGrid(ultraGridAllSources, ultraToolTipManager1, "FormArchiveRights");
        }

        private void ultraGridAllSources_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseEnterGrid(ultraGridAllSources, ultraToolTipManager1, "FormArchiveRights");
        }
        
        private void ultraGridAssignmentSources_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseEnterGrid(ultraGridAssignmentSources, ultraToolTipManager1, "FormArchiveRights");
        }

        private void ultraGridAssignmentSources_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            UltraGridToolTips.OnMouseEnterGrid(ultraGridAssignmentSources, ultraToolTipManager1, "FormArchiveRights");
        }
	}
}
