/*
 * Shows a list of UserWrapper objects in an Infragistics grid with a status icon, name and roles
 * column, and passes user actions chosen from a right-click menu or a double-click to subscribers
 * of ActionsWithUsers. Filtering runs in two passes that share Row.Tag: FilterByButton hides rows
 * by online or blocked state and tags the rows it hides, then FilterByString rechecks only
 * untagged rows against the search pattern, so a search never brings back a row hidden by the
 * button filter. After filtering, the "Selected" status panel shows the visible and total row
 * counts. Which menu items are visible depends on permissions read in Load and on the selection at
 * the moment of the right-click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolTip;
using MMiscLib.Controls;
using NetUIResources;
using NetUtils;

namespace ArGui
{
	[Serializable]
	[DesignTimeVisible(false)]
	public partial class UCUserGrid : UserControl
	{
		/// <summary>
		/// Signature of the ActionsWithUsers callback: the chosen action and the users it applies
		/// to.
		/// </summary>
		public delegate void DelegateActionsWithUsers(UserContextMenuAction action, List<UserWrapper> users);

		/// <summary>
		/// Raised only through RaizeActionEvent, so subscribers never receive an empty list.
		/// </summary>
		public event DelegateActionsWithUsers ActionsWithUsers;

		private string textUserName;

		[Category("Extended")]
		[SettingsBindable(true)]
		[Localizable(true)]
		[Description("Установить/получить текст, представляющий столбец пользователей")]
		[DefaultValue("")]
		public string TextUserName
		{
			get
			{
				return textUserName;
			}
			set
			{
				textUserName = value;
			}
		}

		private string textRoles;

		[Category("Extended")]
		[SettingsBindable(true)]
		[Localizable(true)]
		[Description("Установить/получить текст, представляющий столбец ролей")]
		[DefaultValue("")]
		public string TextRoles
		{
			get
			{
				return textRoles;
			}
			set
			{
				textRoles = value;
			}
		}

		/// <summary>
		/// Hidden from designer serialization so a hosting form does not write the inner grid's
		/// state into its own designer code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGrid UltraGrid
		{
			get
			{
				return ultraGridUserRole;
			}
		}

		/// <summary>
		/// Starts as an empty list created in the constructor and is replaced through Users.
		/// </summary>
		private BindingList<UserWrapper> userList;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingList<UserWrapper> Users
		{
			get
			{
				return userList;
			}
			// Rebinds the grid to the new list; ResetBindings makes the bound grid rebuild its
			// rows from it, and a null value just clears the data source.
			set
			{
				userList = value;
				ultraGridUserRole.DataSource = userList;
				if (userList != null)
					userList.ResetBindings();
			}
		}

		private string m_SearchPattern;

		public string SearchPattern
		{
			get
			{
				return m_SearchPattern;
			}
			// Reapplies the text filter on top of the current button filter and refreshes the row
			// count shown in the status bar.
			set
			{
				m_SearchPattern = value;
				FilterByString(m_SearchPattern);
				RecalculateShownUserCount();
			}
		}

		public UCUserGrid()
		{
			InitializeComponent();
			userList = new BindingList<UserWrapper>();
		}

		private void UCUserRole_Load(object sender, EventArgs e)
		{
			// Skips binding and the permission queries while the control is hosted in the
			// designer.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;
			ultraGridUserRole.DataSource = userList;

			// These three items carry no "OneUserAction" tag, so gUser_MouseUp never changes them
			// and the visibility set here from permissions lasts for the life of the control.
			cmUserList.Items["cmItemRemoveSelected"].Visible = Dalc.AR.ArDalc.Instance.CanDeleteUser();
			cmUserList.Items["cmItemShowUserRightsSelected"].Visible = ArManager.Instance.CanBrowseRightsReports;
			cmUserList.Items["cmItemShowUserRightChangedSelected"].Visible = ArManager.Instance.CanBrowseRightsReports;
		}

		/// <summary>
		/// Runs when the grid builds its layout and overrides several designer settings, for
		/// example ExtendLastColumn becomes ResizeAllColumns.
		/// </summary>
		private void ultraGridUserRole_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			UltraGrid grid = sender as UltraGrid;
			UltraGridLayout layout = e.Layout;
			if (layout != null && grid != null)
			{
				grid.DrawFilter = new NoFocusRectangleFilter();

				layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
				layout.Override.CellClickAction = CellClickAction.RowSelect;
				layout.Override.SelectTypeCol = SelectType.None;
				layout.Override.BorderStyleCell = UIElementBorderStyle.None;
				layout.Override.BorderStyleRow = UIElementBorderStyle.None;
				layout.Override.SelectTypeRow = SelectType.SingleAutoDrag;
				layout.Override.ActiveCellBorderThickness = 0;

				layout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
				layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
				layout.Override.CellSpacing = 0;

				layout.Appearance.TextVAlign = VAlign.Middle;
				layout.Override.RowSizing = RowSizing.Fixed;

				// The active row colour is copied to the active cell and to selected rows so that
				// active and selected rows look the same; clearing ActiveRowCellAppearance leaves
				// no separate cell style on the active row.
				layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(139, 174, 255);
				layout.Override.ActiveRowAppearance.ForeColor = Color.Black;
				
				layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
				layout.Override.ActiveRowCellAppearance = null;

				layout.Override.SelectedRowAppearance.ForeColor = layout.Override.ActiveRowAppearance.ForeColor;
				layout.Override.SelectedRowAppearance.BackColor = layout.Override.ActiveRowAppearance.BackColor;

				layout.Override.AllowAddNew = AllowAddNew.No;
				layout.Override.AllowDelete = DefaultableBoolean.False;
				layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
				layout.Override.AllowColSizing = AllowColSizing.None;

				const string sIsOnline = "IsOnline";
				// The layout can be initialized again after rebinding, so the value list is added
				// only when the key is missing, which avoids adding the same key twice.
				if (layout.ValueLists.IndexOf(sIsOnline) < 0)
				{
					layout.ValueLists.Add(sIsOnline);
					ValueListItem vliOnline = new ValueListItem();
					vliOnline.DataValue = true;
					vliOnline.DisplayText = string.Empty;
					vliOnline.Appearance = new Infragistics.Win.Appearance();
					vliOnline.Appearance.ImageBackground = Images.green;
					vliOnline.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;

					ValueListItem vliOffline = new ValueListItem();
					vliOffline.DataValue = false;
					vliOffline.DisplayText = string.Empty;
					vliOffline.Appearance = new Infragistics.Win.Appearance();
					vliOffline.Appearance.ImageBackground = Images.grey;
					vliOffline.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;

					// Maps true to the green image and false to the grey one with empty text;
					// Picture display style makes the IsOnline column show only the icon.
					layout.ValueLists[sIsOnline].ValueListItems.AddRange(new[] { vliOnline, vliOffline });
					layout.ValueLists[sIsOnline].DisplayStyle = ValueListDisplayStyle.Picture;
				}

				// синхронизация размеров шрифта
				var fontSize = 9f;
				layout.Override.CellAppearance.FontData.SizeInPoints = fontSize;

				// Every column is hidden first, then IsOnline, Name and RolesNames are shown at
				// visible positions 0, 1 and 2.
				if (layout.Bands.Count > 0) // 0 - UltraGridBand
				{
					// скрыть все столбцы
					foreach (var col in e.Layout.Bands[0].Columns)
						col.Hidden = true;

					// колонка статуса
					var visiblePosition = 0;
					UltraGridColumn colIsOnline = e.Layout.Bands[0].Columns[sIsOnline];
					colIsOnline.Hidden = false;
					colIsOnline.Header.Caption = string.Empty;
					// The caption stays empty to leave room for the icon, while the Tag keeps the
					// text that gVip_MouseEnterElement shows as the header tooltip.
					colIsOnline.Header.Tag = ResStringLoader.LoadString("UCUserRole_IsOnline");
					colIsOnline.Header.VisiblePosition = visiblePosition++;
					colIsOnline.ValueList = grid.DisplayLayout.ValueLists[sIsOnline];
					// MinWidth, MaxWidth and Width are all 20, which pins the status column to the
					// icon width.
					colIsOnline.MaxWidth =
						colIsOnline.MinWidth =
						colIsOnline.Width = 20;

					// колонка имени
					UltraGridColumn colName = e.Layout.Bands[0].Columns["Name"];
					colName.Header.Caption = ResStringLoader.LoadString("UCUserRole_Name");
					colName.Header.Tag = colName.Header.Caption;
					colName.Header.Appearance.TextHAlign = HAlign.Center;
					colName.Header.VisiblePosition = visiblePosition++;
					colName.Hidden = false;
					colName.Width = 100;
					colName.SortIndicator = SortIndicator.Ascending;

					// колонка ролей
					UltraGridColumn colRoles = e.Layout.Bands[0].Columns["RolesNames"];
					colRoles.Header.Caption = ResStringLoader.LoadString("UCUserRole_Roles");
					colRoles.Header.Tag = colRoles.Header.Caption;
					colRoles.Header.Appearance.TextHAlign = HAlign.Center;
					colRoles.Header.VisiblePosition = visiblePosition++;
					colRoles.Hidden = false;
					colRoles.Width = 100;

					// AllowDelete is set again after the shared layout helper so that it stays
					// False whatever that helper applies.
					UltraGridUtils.SetCommonLayout(e.Layout);
					e.Layout.Override.AllowDelete = DefaultableBoolean.False;
				}
			}
		}

		/// <summary>
		/// Counts rows that are not hidden and compares the result with the total. With 12 rows of
		/// which 5 are hidden the panel shows "7/12"; with none hidden it shows "12".
		/// </summary>
		public void RecalculateShownUserCount()
		{
			int visibleRowsCount = UltraGrid.Rows.All.Cast<UltraGridRow>().Count<UltraGridRow>(x => !x.Hidden);
			int allRowsCount = UltraGrid.Rows.Count;
			UltraStatusPanel statusPanel = CtrlStatusBar.Panels["Selected"];
			if (allRowsCount == visibleRowsCount)
				statusPanel.Text = string.Format("{0}", allRowsCount);
			else
				statusPanel.Text = string.Format("{0}/{1}", visibleRowsCount, allRowsCount);
		}

		private void gUser_MouseUp(object _sender, MouseEventArgs _mouseEventArgs)
		{
			UltraGrid ultraGrid = _sender as UltraGrid;
			if (ultraGrid == null)
				return;

			// Clears any ContextMenu so that only cmUserList, shown by hand below, appears.
			ultraGrid.ContextMenu = null;
			if (_mouseEventArgs.Button != MouseButtons.Right)
				return;

			Point point = new Point(_mouseEventArgs.X, _mouseEventArgs.Y);

			// если строка под курсором не выделена, то выделим её
			UIElement eUnderMouse = ultraGrid.DisplayLayout.UIElement.ElementFromPoint(point);
			if (eUnderMouse != null)
			{
				UltraGridCell cellUnderMouse = (UltraGridCell)eUnderMouse.GetContext(typeof(UltraGridCell));
				if (cellUnderMouse != null && cellUnderMouse.Row.IsDataRow && !cellUnderMouse.Row.Selected)
				{
					ultraGridUserRole.Selected.Rows.Clear();
					ultraGridUserRole.Selected.Rows.Add(cellUnderMouse.Row);
					ultraGridUserRole.ActiveRow = cellUnderMouse.Row; // чтобы при отмене меню сменить текущую запись
				}
			}

			// The menu opens only when at least one row is selected.
			if (ultraGrid.Selected.Rows != null && ultraGrid.Selected.Rows.Count > 0)
			{
				// изменяем состояние пунктов которые не работают с множественными данными
				for (int index = 0; index < cmUserList.Items.Count; ++index)
				{
					// Edit, Block and Unblock are tagged "OneUserAction" and stay visible only for
					// exactly one selected row. With three rows selected all three are hidden, and
					// Remove and the report items keep the visibility set in Load.
					if (cmUserList.Items[index].Tag != null &&
						cmUserList.Items[index].Tag.Equals("OneUserAction"))
						cmUserList.Items[index].Visible = ultraGrid.Selected.Rows.Count == 1;
				}

				// For a single user this overrides the loop above: only one of Block and Unblock
				// is visible, chosen by IsBlocked.
				if (ultraGrid.Selected.Rows.Count == 1 && ultraGrid.Selected.Rows[0].IsDataRow)
				{
					UserWrapper v = ultraGrid.Selected.Rows[0].ListObject as UserWrapper;
					if (v != null)
					{
						cmUserList.Items["cmItemBlockSelected"].Visible = !v.IsBlocked;
						cmUserList.Items["cmItemUnblockSelected"].Visible = v.IsBlocked;
					}
				}

				cmUserList.Show(ultraGrid, point);
			}
		}

		/// <summary>
		/// Closes the menu before subscribers run, and the finally block sets Visible back even if
		/// a handler throws.
		/// </summary>
		private void cmUserList_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (ultraGridUserRole.Selected.Rows.Count > 0)
			{
				try
				{
					cmUserList.Visible = false;
					List<UserWrapper> users = GetSelectedUsers();

					// Dispatches on the item Name set in the designer; a name not listed here
					// raises nothing.
					switch (e.ClickedItem.Name)
					{
						case "cmItemEditSelected":
							RaizeActionEvent(UserContextMenuAction.Edit, users);
							break;
						case "cmItemBlockSelected":
							RaizeActionEvent(UserContextMenuAction.Blocked, users);
							break;
						case "cmItemUnblockSelected":
							RaizeActionEvent(UserContextMenuAction.Unblocked, users);
							break;
						case "cmItemRemoveSelected":
							RaizeActionEvent(UserContextMenuAction.Remove, users);
							break;
						case "cmItemShowUserRightsSelected":
							RaizeActionEvent(UserContextMenuAction.ShowUserRights, users);
							break;
						case "cmItemShowUserRightChangedSelected":
							RaizeActionEvent(UserContextMenuAction.ShowUserRightChanged, users);
							break;
					}
				}
				finally
				{
					cmUserList.Visible = true;
				}
			}
		}

		// фильтрует на основе полученной строки
		private void FilterByString(string searchPattern)
		{
			foreach (UltraGridRow row in ultraGridUserRole.Rows)
			{
				// если Tag не пустое значит строка была отфильтрована
				if (row.Tag == null)
				{
					row.Hidden = false;

					UserWrapper user = (UserWrapper)row.ListObject;
					if (!user.Contains(searchPattern))
						row.Hidden = true;
				}
			}

			// Stored so that FilterByButton can reapply the same search after changing the button
			// filter.
			m_SearchPattern = searchPattern;
		}

		// фильтрует на основе нажатой кнопки
		public void FilterByButton(UserFilterState state)
		{
			UserWrapper uw;

			foreach (UltraGridRow row in ultraGridUserRole.Rows)
			{
				uw = (UserWrapper)row.ListObject;

				switch (state)
				{
					case UserFilterState.All:
						row.Hidden = false;
						row.Tag = null;
						break;
					case UserFilterState.Active:
						row.Hidden = !uw.IsOnline;
						row.Tag = row.Hidden ? (object)state : null;
						break;
					case UserFilterState.Unactive:
						row.Hidden = uw.IsOnline;
						row.Tag = row.Hidden ? (object)state : null;
						break;
					case UserFilterState.Locked:
						row.Hidden = !uw.IsBlocked;
						row.Tag = row.Hidden ? (object)state : null;
						break;
					case UserFilterState.Unlocked:
						row.Hidden = uw.IsBlocked;
						row.Tag = row.Hidden ? (object)state : null;
						break;
				}
			}

			FilterByString(m_SearchPattern);

			// сообщаем количество отфильтрованных
			{
				UltraStatusPanel statusPanel = CtrlStatusBar.Panels["UserFilterState"];
				statusPanel.Text = ResStringLoader.LoadString(string.Format("UserFilterState_{0}", Enum.GetName(typeof(UserFilterState), state)));

				RecalculateShownUserCount();
			}
		}

		// возвращает выделенные пользоателеи
		private List<UserWrapper> GetSelectedUsers()
		{
			List<UserWrapper> users = new List<UserWrapper>();
			foreach (UltraGridRow ugrRow in ultraGridUserRole.Selected.Rows)
			{
				if (!ugrRow.IsDataRow)
					continue;

				UserWrapper uw = ugrRow.ListObject as UserWrapper;
				if (uw != null)
					users.Add(uw);
			}

			return users;
		}

		// генерирует событие по контекстному меню
		private void RaizeActionEvent(UserContextMenuAction _userAction, List<UserWrapper> _users)
		{
			// Does nothing when there are no subscribers or when the list is empty.
			if (ActionsWithUsers != null && _users.Count > 0)
				ActionsWithUsers(_userAction, _users);
		}

		#region Tool Tips

		/// <summary>
		/// A header shows the text kept in its column's Header.Tag; an IsOnline cell shows the
		/// user's last login text when it is not empty; other cells leave the tooltip as it is;
		/// anywhere else the tooltip is removed.
		/// </summary>
		private void gVip_MouseEnterElement(object sender, UIElementEventArgs e)
		{
			MousePositionOverUltraGrid mouseOverInfo = new MousePositionOverUltraGrid(ultraGridUserRole);

			// столбец
			if (mouseOverInfo.Header != null)
			{
				string toolTip = (string)mouseOverInfo.Header.Column.Header.Tag;
				NetUtils.UltraGridToolTips.SetToolTip(ultraGridUserRole, ultraToolTipManager1, toolTip);
			}
			else if (mouseOverInfo.Cell != null)
			{
				// ячейка IsOnline
				if (mouseOverInfo.Cell.Column.Key == "IsOnline" &&
					mouseOverInfo.Cell.Value != null &&
					mouseOverInfo.Row != null && mouseOverInfo.Row.ListObject is UserWrapper)
				{
					var user = mouseOverInfo.Row.ListObject as UserWrapper;

					if (!string.IsNullOrEmpty(user.LastLoginInformation))
					{
						NetUtils.UltraGridToolTips.SetToolTip(ultraGridUserRole, ultraToolTipManager1, user.LastLoginInformation);
					}
				}
			}
			else
				NetUtils.UltraGridToolTips.OnMouseLeaveGrid(ultraGridUserRole, ultraToolTipManager1);
		}

		private void gVip_MouseLeaveElement(object sender, UIElementEventArgs e)
		{
			NetUtils.UltraGridToolTips.OnMouseLeaveGrid(ultraGridUserRole, ultraToolTipManager1);
		}
		#endregion

		/// <summary>
		/// Double-clicking a data row raises the same Edit action as the menu item, for that one
		/// user.
		/// </summary>
		private void ultraGridUserRole_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			if (e.Row.IsDataRow)
			{
				UserWrapper uw = e.Row.ListObject as UserWrapper;
				if (uw != null)
					RaizeActionEvent(UserContextMenuAction.Edit, new List<UserWrapper>() { uw });
			}
		}

		/// <summary>
		/// Greys out blocked users; the black branch restores rows that are initialized again after
		/// being unblocked.
		/// </summary>
		private void ultraGridUserRole_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			UserWrapper uw = e.Row.ListObject as UserWrapper;
			if (uw != null)
			{
				if (uw.IsBlocked)
					e.Row.Appearance.ForeColor = Color.DarkGray;
				else
					e.Row.Appearance.ForeColor = Color.Black;
			}
		}
	}
}
