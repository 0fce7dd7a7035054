/*
 * A user control that lists operator groups in a grid and lets the user add, edit and delete them,
 * with every change written through CTIDALC and then reloaded by UpdateList. Toolbar and
 * popup-menu clicks, the Delete key, a row double-click and the header's add button all lead to
 * the same AddGroup, EditGroup and DeleteGroup methods. The grid is bound to m_GroupList, and
 * m_GroupTable indexes the same objects by ID; UpdateList keeps the two in step. Activating a row
 * raises OnSelectedGroupChanged with that group's ID. The grid layout is loaded from the user
 * profile during layout setup and saved when the parent form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALMEFEN.Utils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Dalc;
using NetUtils;
using Infragistics.Win.UltraWinToolTip;

namespace OperatorUI
{
	public partial class UCGroups : System.Windows.Forms.UserControl
	{
		#region Events

		/// <summary>
		/// Receives the ID of the newly activated group; the synthetic all-operators row reports
		/// Guid.Empty.
		/// </summary>
		public delegate void SelectedGroupChangedHandler(Guid group_id);
		public event SelectedGroupChangedHandler OnSelectedGroupChanged;

		#endregion Events

		#region Fields
				
		/// <summary>
		/// Grid data source, so the grid shows exactly these objects; UpdateList edits it in place
		/// rather than replacing it, which keeps existing rows and their objects alive.
		/// </summary>
		BindingList<CTIGroup> m_GroupList = new BindingList<CTIGroup>();
		
		/// <summary>
		/// ID lookup over the same CTIGroup instances held in m_GroupList, used by UpdateList to
		/// find entries to update or drop.
		/// </summary>
		Dictionary<Guid, CTIGroup> m_GroupTable = new Dictionary<Guid,CTIGroup>();

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		private System.ComponentModel.IContainer components;

		#endregion Fields

		public UCGroups()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Links the header to the grid and routes its add button to the same AddGroup used by
			// the toolbar.
			ucCommonHeader1.Grid = GroupsGrid;
			ucCommonHeader1.OnAddButtonClicked += OnAddButtonClicked;

			GroupsGrid.DataSource = m_GroupList;
			GroupsGrid.DataBind();
		}

		private void OnAddButtonClicked(object sender, EventArgs e)
		{
			AddGroup();
		}

		private void UCGroups_Load(object sender, EventArgs e)
		{
			// Nothing is loaded in the designer, where CTIDALC and the parent form are not
			// available.
			if(DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime))
			{
				return;
			}

			UpdateList();

			Form form = FindForm();
			// Saves the grid layout when the hosting form closes; this is the save side of the
			// profile load in GroupsGrid_InitializeLayout.
			form.Closing += new System.ComponentModel.CancelEventHandler(ParentFormClosing);
		}
		
		private void ParentFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime))
			{
				return;
			}
			UserProfile.UserProfileConfig.Instance.Save(GroupsGrid);
		}

		public void UpdateList()
		{
			Log.Instance.Debug("UCGroups.UpdateList: Update started...");
			
			// Reloads the list by merging a fresh read into the existing objects. A synthetic
			// all-operators entry with ID Guid.Empty is always added first. If the DB returns
			// duplicate IDs, the last one wins through the dictionary indexer. Example: the list
			// holds A, B, C and the DB returns A, C, D. B is removed, A and C get new Name, CTI_ID
			// and Description in place, and D is appended.
			ucCommonHeader1.Clear();
			
			Dictionary<Guid,CTIGroup> new_tbl = new Dictionary<Guid,CTIGroup>();

			CTIGroup all_operators = new CTIGroup();
			all_operators.ID = Guid.Empty;
			all_operators.Name = NetUIResources.ResStringLoader.LoadString("UCGroups_Group_AllOperators");
			new_tbl[all_operators.ID] = all_operators;
			
			CTIGroup[] new_lst = CTIDALC.Instance.GetGroups();
			Log.Instance.Debug("UCGroups.UpdateList: Loaded {0} groups from DB.", new_lst.Length);
			foreach(CTIGroup grp in new_lst)
			{
				new_tbl[grp.ID] = grp;
			}
			
			// The index advances only when an entry is kept, because RemoveAt shifts the later
			// entries down into slot i.
			for(int i = 0; i < m_GroupList.Count;)
			{
				CTIGroup grp = m_GroupList[i];
				if(new_tbl.ContainsKey(grp.ID))
				{	
					i++;
				}
				else
				{	
					m_GroupList.RemoveAt(i);
					m_GroupTable.Remove(grp.ID);
				}
			}
			foreach(CTIGroup grp in new_tbl.Values)
			{
				if(m_GroupTable.ContainsKey(grp.ID))
				{
					CTIGroup cur = m_GroupTable[grp.ID];
					cur.Name = grp.Name;
					cur.CTI_ID = grp.CTI_ID;
					cur.Description = grp.Description;
				}
				else
				{
					m_GroupTable[grp.ID] = grp;
					m_GroupList.Add(grp);
				}
			}
			// Property changes on existing objects are pushed to the grid only by this full reset.
			m_GroupList.ResetBindings();
			if(GroupsGrid.Rows.Count > 0)
			{
				// Pins the first grid row to the top; with FixedRowStyle.Top it stays there when
				// the user sorts.
				GroupsGrid.Rows[0].Fixed = true;
			}
			Log.Instance.Debug("UCGroups.UpdateList: Update completed OK.");
		}

		#region Update Grid Layout
		private void GroupsGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			if(DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime))
			{
				return;
			}
			// Runs only once the bound columns exist. It replaces several designer settings, such
			// as SortMulti and AllowAddNew.Yes, with the values set here.
			if(e.Layout.Bands[0].Columns.Count > 0)
			{
				e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
				e.Layout.Override.SelectTypeCol = SelectType.None;

				Infragistics.Win.UltraWinGrid.UltraGridLayout layout = e.Layout;
				layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
				layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
				layout.Override.SelectTypeRow = SelectType.SingleAutoDrag;
				layout.Override.ActiveCellBorderThickness = 0;
				layout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
				layout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
				layout.Override.CellSpacing = 0;
				layout.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				layout.Override.RowSizing = RowSizing.Fixed;
				layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(139, 174, 255);
				layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
				layout.Override.ActiveRowCellAppearance = null;
				layout.Override.SelectedRowAppearance.ForeColor = layout.Override.ActiveRowAppearance.ForeColor;
				layout.Override.SelectedRowAppearance.BackColor = layout.Override.ActiveRowAppearance.BackColor;
				layout.Override.AllowAddNew = AllowAddNew.No;
				layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
				layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
				layout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
				e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
				e.Layout.Override.SelectedRowAppearance.BackColor = System.Drawing.SystemColors.Window;
				e.Layout.Override.SelectedRowAppearance.ForeColor = System.Drawing.SystemColors.WindowText;
				e.Layout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.White;
				e.Layout.Override.SelectedRowAppearance.BackColor = System.Drawing.SystemColors.Window;
				e.Layout.Override.SelectedRowAppearance.ForeColor = System.Drawing.SystemColors.WindowText;
				e.Layout.Override.FixedRowStyle = FixedRowStyle.Top;
				e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Ascending;
				
				// Create Member Columns
				UltraGridColumn column;
				int position = 0;
				column = e.Layout.Bands[0].Columns["Name"];
				column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsGroupName");
				// The caption is kept in the header Tag, which GroupsGrid_MouseEnterElement shows
				// as the header tooltip.
				column.Header.Tag = column.Header.Caption;
				column.Header.Appearance.Image = NetUIResources.ResStringLoader.LoadImage("cti_group.png");
				column.Header.VisiblePosition = position++;
				column.Width = 40;

				column = e.Layout.Bands[0].Columns["Description"];
				column.Header.Caption = NetUIResources.ResStringLoader.LoadString("UCOperatorsGroupDescription");
				column.Header.Tag = column.Header.Caption;
				column.Header.VisiblePosition = position++;
				column.Width = 60;
			
				// Loaded after the defaults above, so widths and positions saved in the user
				// profile override them.
				UserProfile.UserProfileConfig.Instance.Load(GroupsGrid);
			}
		}

		#endregion Update Grid Layout
		
		private void AddGroup()
		{
			FormEditGroup frm = new FormEditGroup();
			frm.Group = new CTIGroup();
			if(frm.ShowDialog() == DialogResult.OK)
			{
				// A new group gets a fresh GUID string as its CTI_ID, so CanEditGroup will later
				// accept it.
				CTIDALC.Instance.AddGroup(Guid.NewGuid().ToString(), frm.Group.Name, frm.Group.Description);
				UpdateList();
			}
		}

		private void DeleteGroup()
		{
			if(GroupsGrid.ActiveRow != null)
			{
				CTIGroup grp = (CTIGroup)GroupsGrid.ActiveRow.ListObject;
				if(!CanDeleteGroup(grp))
				{
					return;
				}
				try
				{
					// A failure either here or in the reload that follows shows the cannot-delete
					// message with the group name.
					CTIDALC.Instance.DeleteGroup(grp.ID);
					UpdateList();
				} 
				catch
				{
					MessageBox.Show(
						string.Format(
							NetUIResources.ResStringLoader.LoadString("UCGroups_CannotDeleteGroupMessage"), grp.Name),
						NetUIResources.ResStringLoader.LoadString("ERROR"), 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
			}
		}

		private void EditGroup()
		{
			if(GroupsGrid.ActiveRow != null)
			{
				CTIGroup grp = (CTIGroup)GroupsGrid.ActiveRow.ListObject;
				if(CanEditGroup(grp))
				{
					FormEditGroup frm = new FormEditGroup();
					frm.Group = grp;
					if(frm.ShowDialog() == DialogResult.OK)
					{
						// Passes the group's existing CTI_ID instead of a new GUID, with the name
						// and description from the dialog.
						CTIDALC.Instance.AddGroup(grp.CTI_ID, frm.Group.Name, frm.Group.Description);
						UpdateList();
					}
				}
			}
		}

		private void ShowUltraGridCustomization()
		{
			FormUltraGridCustomization frm = new FormUltraGridCustomization();
			frm.Grid = GroupsGrid;
			frm.ShowDialog();
		}

		/// <summary>
		/// These keys match the tool keys built in InitializeComponent, so the toolbar and all
		/// three popup menus share this one handler; other keys are ignored.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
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
				case "CustomizeGrid":
					ShowUltraGridCustomization();
					break;
			}
		}

		private void GroupsGrid_AfterRowActivate(object sender, System.EventArgs e)
		{
			if(GroupsGrid.ActiveRow != null)
			{
				CTIGroup grp = (CTIGroup)GroupsGrid.ActiveRow.ListObject;
				if(OnSelectedGroupChanged != null)
				{
					OnSelectedGroupChanged(grp.ID);
				}
			}
		}

		private void GroupsGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-click first activates and selects the row under the cursor, so the menu shown
			// on MouseUp acts on that row.
			if(e.Button != MouseButtons.Right) return;
			
			Point point = new Point(e.X, e.Y);
			
			UIElement element = GroupsGrid.DisplayLayout.UIElement.ElementFromPoint(point);
			Infragistics.Win.UltraWinGrid.UltraGridRow row = null;
			if(element != null)
			{
				row = (Infragistics.Win.UltraWinGrid.UltraGridRow)element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
				if(row != null)
				{
					GroupsGrid.ActiveRow = row;
					row.Selected = true;
				}
			}
		}

		private void GroupsGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Right) return;

			Point point = new Point(e.X, e.Y);
			
			UIElement element = GroupsGrid.DisplayLayout.UIElement.ElementFromPoint(point);
			Infragistics.Win.UltraWinGrid.UltraGridRow row = null;
			// Right-clicks on column headers show no menu.
			if(element != null && element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader)) != null) return;
			if(element != null)
			{
				row = (Infragistics.Win.UltraWinGrid.UltraGridRow)element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
				if(row != null)
				{
					GroupsGrid.ActiveRow = row;
					row.Selected = true;
					ShowPopupMenu((CTIGroup)row.ListObject);
					return;
				}
			}
			// A right-click on empty grid space offers only Add.
			ShowPopupMenu(null);
		}

		private bool CanEditGroup(CTIGroup group)
		{
			// A group counts as editable only if its CTI_ID parses as a Guid; a null or non-GUID
			// CTI_ID throws and makes it read-only.
			bool AD_Group = false;
			try
			{
				new Guid(group.CTI_ID);
			}
			catch
			{
				AD_Group = true;
			}
			return !AD_Group;
		}

		private bool CanDeleteGroup(CTIGroup group)
		{
			bool AD_Group = false;
			try
			{
				new Guid(group.CTI_ID);
			}
			catch
			{
				AD_Group = true;
			}
			if(AD_Group)
			{
				return false;
			}

			// Deletion also needs the group to have no operators; this runs a DB query on each
			// right-click and each delete attempt.
			CTIOperator[] ops = CTIDALC.Instance.GetOperators(group.ID, false);
			
			return ops.Length == 0;
		}

		/// <summary>
		/// Picks the menu by permission: GroupPopupMenuFull holds Add, Delete and Edit,
		/// GroupPopupMenuNoDelete holds Add and Edit, and GroupPopupMenuEmbed holds Add only.
		/// Example: an editable group that still has operators gets NoDelete.
		/// </summary>
		private void ShowPopupMenu(CTIGroup group)
		{
			if(group == null)
			{
				ultraToolbarsManager1.ShowPopup("GroupPopupMenuEmbed");
			}
			else if(CanEditGroup(group))
			{
				if(CanDeleteGroup(group))
				{
					ultraToolbarsManager1.ShowPopup("GroupPopupMenuFull");
				}
				else
				{
					ultraToolbarsManager1.ShowPopup("GroupPopupMenuNoDelete");
				}
			}
			else
			{
				ultraToolbarsManager1.ShowPopup("GroupPopupMenuEmbed");
			}
		}
		
		private void GroupsGridRow_DoubleClick(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			EditGroup();
		}

		private void GroupsGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete )
			{
				DeleteGroup();
			}
		}

		private void GroupsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
		{
			// Over a header, its stored caption becomes the tooltip; over any other element the
			// tooltip is cleared as if the mouse had left the grid.
			Infragistics.Win.UltraWinGrid.ColumnHeader header = (Infragistics.Win.UltraWinGrid.ColumnHeader)e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.ColumnHeader));
			if (header != null)
			{	
				ultraToolTipManager1.HideToolTip();
				if (header.Tag is String)
				{
					UltraGridToolTips.SetToolTip(GroupsGrid, ultraToolTipManager1, header.Tag as String);
				}
			}
			else
			{
				UltraGridToolTips.OnMouseLeaveGrid(GroupsGrid, ultraToolTipManager1);
			}
		}

		private void GroupsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			UltraGridToolTips.OnMouseLeaveGrid(GroupsGrid, ultraToolTipManager1);
		}
	}
}
