// Stands in for the Infragistics UltraGrid: a DataGridView in virtual mode fills the control and shows the
// rows of the DataSource through DisplayLayout (bands, columns, rows, cells); the grid keeps Selected and
// ActiveRow, sorts on a header click and raises the grid's events. A column with a colour picker editor shows its
// button, which opens the colour dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : UltraGridBase
	{
		#region fields
		readonly GridView m_view;
		UltraGridRow m_activeRow;
		#endregion

		public UltraGrid()
		{
			Selected = new Selected(this);
			DisplayLayout.RowScrollRegions[0].Grid = this;
			m_view = new GridView(this) { Dock = DockStyle.Fill };
			Controls.Add(m_view);
		}

		#region events
		public event InitializeGroupByRowEventHandler InitializeGroupByRow;
		public event BeforeSelectChangeEventHandler BeforeSelectChange;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event DoubleClickCellEventHandler DoubleClickCell;
		public event ClickCellEventHandler ClickCell;
		public event CellEventHandler CellChange;
		public event CancelableCellEventHandler BeforeCellListDropDown;
		public event BeforeSortChangeEventHandler BeforeSortChange;
		public event BandEventHandler AfterSortChange;
		public event RowEventHandler BeforeRowActivate;
		public event EventHandler AfterRowActivate;
		public event CancelableRowEventHandler BeforeRowExpanded;
		public event RowEventHandler AfterRowExpanded;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		/// <summary>
		/// The view has no row filter drop-down, so these two events are never raised in this stub,
		/// unlike Infragistics, which raises them as a column's filter list opens and fills.
		/// </summary>
		public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;
		public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate;
		public event RowScrollRegionEventHandler AfterRowRegionScroll;
		public event RowScrollRegionEventHandler AfterRowRegionSize;
		public event AfterColPosChangedEventHandler AfterColPosChanged;
		public event CancelEventHandler BeforeEnterEditMode;
		public event EventHandler AfterExitEditMode;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;
		#endregion

		#region properties
		public Selected Selected { get; }
		public RowScrollRegion ActiveRowScrollRegion => DisplayLayout.RowScrollRegions[0];
		/// <summary>
		/// Always null in this stub, unlike Infragistics, which gives the grid's active
		/// ColScrollRegion object.
		/// </summary>
		public object ActiveColScrollRegion => null;

		public override UltraGridRow ActiveRow
		{
			get => m_activeRow != null && !m_activeRow.IsRemoved ? m_activeRow : null;
			set
			{
				if (value == m_activeRow) return;
				BeforeRowActivate?.Invoke(this, new RowEventArgs(value));
				m_activeRow = value;
				m_view.PushActiveRow();
				AfterRowActivate?.Invoke(this, EventArgs.Empty);
			}
		}

		public UltraGridCell ActiveCell
		{
			get
			{
				UltraGridRow row = ActiveRow;
				DataGridViewCell current = m_view.CurrentCell;
				return row == null || current == null || !(m_view.Columns[current.ColumnIndex].Tag is UltraGridColumn c) ? null : GridView.CellOf(row, c);
			}
			// Setting a cell only activates its row, so the view's current cell moves to the row's
			// first visible column. Infragistics instead makes that very cell active.
			set { if (value != null) ActiveRow = value.Row; }
		}
		#endregion

		#region methods
		/// <summary>
		/// Only the bands' sort columns are cleared here. Infragistics resets the whole layout,
		/// including appearances, overrides, column settings and bands.
		/// </summary>
		public void ResetDisplayLayout()
		{
			foreach (UltraGridBand band in DisplayLayout.Bands) band.SortedColumns.Clear();
		}

		/// <summary>
		/// Only ExitEditMode and EnterEditMode do anything in this stub. Every other action is
		/// ignored and gives false, unlike Infragistics, which carries out the action (for example
		/// moving the active cell or row) and reports whether it did.
		/// </summary>
		public bool PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.ExitEditMode) return m_view.EndEdit();
			if (action == UltraGridAction.EnterEditMode) return m_view.BeginEdit(true);
			return false;
		}

		/// <summary>The callers always delete without the grid's own prompt.</summary>
		public void DeleteSelectedRows(bool displayPrompt) { DeleteRows(Selected.Rows.All); }

		/// <summary>Raises BeforeRowsDeleted, then takes the rows' items out of the bound list.</summary>
		internal bool DeleteRows(UltraGridRow[] rows)
		{
			if (rows.Length == 0) return false;
			var e = new BeforeRowsDeletedEventArgs(rows);
			BeforeRowsDeleted?.Invoke(this, e);
			if (e.Cancel) return false;
			foreach (UltraGridRow r in rows)
			{
				if (r.ListObject is System.Data.DataRowView drv) drv.Delete();
				else DisplayLayout.List?.Remove(r.ListObject);
			}
			if (!(DisplayLayout.List is IBindingList)) Rows.Refresh(RefreshRow.ReloadData);
			return true;
		}

		internal List<UltraGridRow> GetVisibleRows()
		{
			var rows = new List<UltraGridRow>();
			int first = m_view.FirstDisplayedScrollingRowIndex, count = m_view.DisplayedRowCount(true);
			// Before the view is laid out on screen, as many rows as its height holds.
			if (!m_view.IsHandleCreated) count = Math.Max(1, m_view.Height / m_view.RowTemplate.Height);
			for (int i = Math.Max(first, 0); i < m_view.Shown.Count && rows.Count < count; i++) if (!m_view.Shown[i].Hidden) rows.Add(m_view.Shown[i]);
			return rows;
		}

		internal void ScrollRowIntoView(UltraGridRow row)
		{
			int i = m_view.Shown.IndexOf(row);
			if (i >= 0 && i < m_view.RowCount && m_view.Rows[i].Visible) m_view.FirstDisplayedScrollingRowIndex = i;
		}

		internal void OnCellUpdated(UltraGridCell cell)
		{
			int i = m_view.Shown.IndexOf(cell.Row);
			if (i >= 0 && i < m_view.RowCount) m_view.InvalidateRow(i);
		}

		internal bool OnBeforeRowExpanded(UltraGridRow row)
		{
			var e = new CancelableRowEventArgs(row);
			BeforeRowExpanded?.Invoke(this, e);
			return !e.Cancel;
		}

		internal void OnInitializeGroupByRow(UltraGridGroupByRow row) { InitializeGroupByRow?.Invoke(this, new InitializeGroupByRowEventArgs(row)); }

		internal void OnAfterRowExpanded(UltraGridRow row) { AfterRowExpanded?.Invoke(this, new RowEventArgs(row)); }

		internal UIElement GetCellElement(UltraGridCell cell)
		{
			int i = m_view.Shown.IndexOf(cell.Row);
			DataGridViewColumn dc = m_view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag is UltraGridColumn col && col.Key == cell.Column.Key);
			return i < 0 || dc == null ? null : m_view.ElementAt(i, dc.Index);
		}

		/// <summary>Selection made by code: the grid shows it and raises AfterSelectChange.</summary>
		internal void OnSelectionChanged()
		{
			m_view.PushSelection();
			AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		public override void EndInit() { m_view.SyncColumns(); }
		#endregion

		#region UltraGridBase
		internal override void OnLayoutInitialized() { m_view.SyncColumns(); }
		internal override void OnRowsChanged() { m_view.ShowRows(); }
		internal override void OnColumnChanged(UltraGridColumn column) { m_view.OnColumnChanged(column); }
		internal override bool IsRowSelected(UltraGridRow row) => Selected.Rows.Contains(row);

		internal override void SelectRow(UltraGridRow row, bool selected)
		{
			if (selected == Selected.Rows.Contains(row)) return;
			if (selected) Selected.Rows.Add(row); else Selected.Rows.Remove(row);
		}

		/// <summary>Headers, then per shown row a row element holding its cell area and cells; the creation filter
		/// may change each cell area.</summary>
		internal override UIElement CreateUIElement()
		{
			var root = new UltraGridUIElement(this) { LastElementEntered = m_view.Entered };
			foreach (DataGridViewColumn dc in m_view.Columns)
				if (dc.Visible && dc.Tag is UltraGridColumn c)
					root.ChildElements.Add(new UIElement(root, c.Header) { Rect = m_view.GetCellDisplayRectangle(dc.Index, -1, false) });
			if (m_view.RowCount == 0) return root;
			int first = Math.Max(m_view.FirstDisplayedScrollingRowIndex, 0), count = m_view.DisplayedRowCount(true);
			for (int i = first; i < m_view.Shown.Count && i < first + count; i++)
			{
				if (!m_view.Rows[i].Visible) continue;
				UltraGridRow row = m_view.Shown[i];
				Rectangle rect = m_view.GetRowDisplayRectangle(i, false);
				var rowElement = new RowUIElement(root, row) { Rect = rect };
				var area = new RowCellAreaUIElement(rowElement, row) { Rect = rect };
				rowElement.ChildElements.Add(area);
				root.ChildElements.Add(rowElement);
				if (CreationFilter != null && CreationFilter.BeforeCreateChildElements(area)) continue;
				foreach (DataGridViewColumn dc in m_view.Columns)
					if (dc.Visible && dc.Tag is UltraGridColumn c && GridView.CellOf(row, c) is UltraGridCell cell)
						area.ChildElements.Add(new CellUIElement(area, cell) { Rect = m_view.GetCellDisplayRectangle(dc.Index, i, false) });
				CreationFilter?.AfterCreateChildElements(area);
			}
			return root;
		}
		#endregion

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); m_view.Focus(); }
		protected override void OnContextMenuChanged(EventArgs e) { base.OnContextMenuChanged(e); m_view.ContextMenu = ContextMenu; }
		protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); m_view.ContextMenuStrip = ContextMenuStrip; }

		/// <summary>The DataGridView underneath: it shows UltraGrid's rows and hands its mouse, key and cell events to the grid.</summary>
		class GridView : DataGridView
		{
			readonly UltraGrid m_grid;
			bool m_syncing;
			bool m_columnsDirty;
			/// <summary>Above zero while the user's mouse or keys act on the view: only then may it change the selection.</summary>
			int m_input;
			bool m_selectionChanged;
			internal List<UltraGridRow> Shown = new List<UltraGridRow>();
			internal UIElement Entered;

			public GridView(UltraGrid grid)
			{
				m_grid = grid;
				VirtualMode = true;
				AutoGenerateColumns = false;
				AllowUserToAddRows = false;
				AllowUserToDeleteRows = false;
				AllowUserToResizeRows = false;
				RowHeadersVisible = false;
				SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				BackgroundColor = SystemColors.Window;
			}

			UltraGridLayout Layout => m_grid.DisplayLayout;
			UltraGridRow RowAt(int index) => index >= 0 && index < Shown.Count ? Shown[index] : null;
			UltraGridColumn ColumnAt(int index) => index >= 0 && index < Columns.Count ? Columns[index].Tag as UltraGridColumn : null;

			/// <summary>A colour picker editor's column with its button always shown.</summary>
			static bool HasColorButton(UltraGridColumn c) => c.Editor is ColorPickerEditor && c.ButtonDisplayStyle == ButtonDisplayStyle.Always;
			static Rectangle ColorButton(Rectangle cell) => new Rectangle(cell.Right - 18, cell.Y + 1, 17, cell.Height - 3);

			bool IsEditable(UltraGridColumn c)
			{
				UltraGridOverride o = Layout.Override;
				return o.AllowUpdate != DefaultableBoolean.False && c.CellActivation == Activation.AllowEdit && o.CellClickAction != CellClickAction.RowSelect
					&& (c.Property == null || !c.Property.IsReadOnly);
			}

			internal void OnColumnChanged(UltraGridColumn column)
			{
				DataGridViewColumn dc = column == null ? null : Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
				if (dc == null) { m_columnsDirty = true; Invalidate(); return; }
				bool syncing = m_syncing;
				m_syncing = true;
				dc.HeaderText = column.Header.Caption;
				dc.Visible = !column.Hidden;
				dc.Width = Math.Max(column.Width, 5);
				dc.ReadOnly = !IsEditable(column);
				ApplyAppearance(dc.HeaderCell.Style, column.Header.Appearance);
				HAlign align = column.CellAppearance.TextHAlign;
				if (align != HAlign.Default) dc.DefaultCellStyle.Alignment = align == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : align == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
				dc.HeaderCell.SortGlyphDirection = column.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending : column.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
				m_syncing = syncing;
				InvalidateColumn(dc.Index);
			}

			static void ApplyAppearance(DataGridViewCellStyle style, AppearanceBase a)
			{
				if (a == null) return;
				if (!a.BackColor.IsEmpty) style.BackColor = a.BackColor;
				if (!a.ForeColor.IsEmpty) style.ForeColor = a.ForeColor;
			}

			/// <summary>Makes one DataGridView column per column of band 0, in VisiblePosition order.</summary>
			internal void SyncColumns()
			{
				m_columnsDirty = false;
				if (Layout.Bands.Count == 0) return;
				bool syncing = m_syncing;
				m_syncing = true;
				try
				{
					Rows.Clear();
					Columns.Clear();
					UltraGridOverride o = Layout.Override;
					RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
					ColumnHeadersVisible = Layout.Bands[0].ColHeadersVisible;
					MultiSelect = o.SelectTypeRow != SelectType.Single && o.SelectTypeRow != SelectType.SingleAutoDrag;
					AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
					AllowUserToResizeColumns = o.AllowColSizing != AllowColSizing.None;
					if (!Layout.Appearance.BackColor.IsEmpty) BackgroundColor = Layout.Appearance.BackColor;
					EnableHeadersVisualStyles = o.HeaderAppearance.BackColor.IsEmpty;
					ApplyAppearance(ColumnHeadersDefaultCellStyle, o.HeaderAppearance);
					ApplyAppearance(AlternatingRowsDefaultCellStyle, o.RowAlternateAppearance);
					AppearanceBase selected = !o.SelectedRowAppearance.BackColor.IsEmpty ? o.SelectedRowAppearance : o.ActiveRowAppearance;
					if (!selected.BackColor.IsEmpty) DefaultCellStyle.SelectionBackColor = selected.BackColor;
					if (!selected.ForeColor.IsEmpty) DefaultCellStyle.SelectionForeColor = selected.ForeColor;
					foreach (UltraGridColumn c in Layout.Bands[0].Columns.OrderBy(c => c.Header.VisiblePosition))
					{
						DataGridViewColumn dc = c.Style == ColumnStyle.CheckBox || c.DataType == typeof(bool) || c.DataType == typeof(bool?) ? new DataGridViewCheckBoxColumn()
							: typeof(Image).IsAssignableFrom(c.DataType) ? new DataGridViewImageColumn()
							: c.ValueList is ValueList && (c.Style == ColumnStyle.DropDownList || c.Style == ColumnStyle.Default) && IsEditable(c) ? new DataGridViewComboBoxColumn { DisplayStyleForCurrentCellOnly = true }
							: (DataGridViewColumn)new DataGridViewTextBoxColumn();
						dc.Tag = c;
						dc.Name = c.Key;
						dc.SortMode = DataGridViewColumnSortMode.Programmatic;
						Columns.Add(dc);
						OnColumnChanged(c);
					}
					AutoSizeColumnsMode = Layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
					DataGridViewColumn last = Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
					if (last != null && Layout.AutoFitStyle == AutoFitStyle.ExtendLastColumn) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
				finally { m_syncing = syncing; }
				if (!syncing) ShowRows();
			}

			/// <summary>Shows the rows again in the layout's order, keeping the selection and the active row.</summary>
			internal void ShowRows()
			{
				if (m_columnsDirty) SyncColumns();
				bool syncing = m_syncing;
				m_syncing = true;
				try
				{
					List<UltraGridRow> old = Shown;
					Shown = new List<UltraGridRow>();
					foreach (UltraGridRow r in Layout.Rows) AddShown(r);
					if (Columns.Count > 0 && RowCount == Shown.Count && Shown.SequenceEqual(old))
					{
						// Same rows in the same order: only their hidden state may have changed.
						for (int i = 0; i < Shown.Count; i++)
							if (((Rows.GetRowState(i) & DataGridViewElementStates.Visible) != 0) == Shown[i].Hidden) Rows[i].Visible = !Shown[i].Hidden;
						Invalidate();
						return;
					}
					Rows.Clear();
					if (Columns.Count > 0)
					{
						RowCount = Shown.Count;
						for (int i = 0; i < Shown.Count; i++) if (Shown[i].Hidden) Rows[i].Visible = false;
						// A drop-down column lists its value list's texts, and every text a row shows.
						foreach (DataGridViewComboBoxColumn dc in Columns.OfType<DataGridViewComboBoxColumn>())
						{
							var c = (UltraGridColumn)dc.Tag;
							dc.Items.Clear();
							dc.Items.AddRange(((ValueList)c.ValueList).ValueListItems.Select(i => i.ToString()).Concat(Shown.Select(r => CellOf(r, c)?.Text)).Where(t => t != null).Distinct().ToArray());
						}
					}
					// Rows left out of the list, and group-by rows made anew, drop out of the selection and the active row.
					Func<UltraGridRow, bool> gone = r => r.IsRemoved || (r is UltraGridGroupByRow && !Shown.Contains(r));
					m_grid.Selected.Rows.Set(m_grid.Selected.Rows.Where(r => !gone(r)).ToList());
					if (m_grid.m_activeRow != null && gone(m_grid.m_activeRow)) m_grid.m_activeRow = null;
					PushActiveRow();
				}
				finally { m_syncing = syncing; }
				Invalidate();
			}

			/// <summary>A row, then in a multi-band view the rows of its child bands while it is expanded.</summary>
			void AddShown(UltraGridRow row)
			{
				Shown.Add(row);
				if (row is UltraGridGroupByRow group) { if (group.Expanded) foreach (UltraGridRow r in group.Rows) AddShown(r); return; }
				if (!row.Expanded || Layout.ViewStyle != ViewStyle.MultiBand || row.ChildBands == null) return;
				foreach (UltraGridChildBand b in row.ChildBands) foreach (UltraGridRow child in b.Rows) AddShown(child);
			}

			/// <summary>The cell of a column for a shown row: a child band row takes its band's column of the same key.</summary>
			internal static UltraGridCell CellOf(UltraGridRow row, UltraGridColumn column)
			{
				if (row is UltraGridGroupByRow) return null;
				if (row.Band == column.Band) return row.Cells[column];
				// A child band's rows are listed under their parent in band 0's columns, taking
				// their cells by matching key, with no headers of their own. Infragistics instead
				// draws each child band indented under its own column headers.
				UltraGridColumn own = row.Band.Columns[column.Key];
				return own == null ? null : row.Cells[own];
			}

			internal void PushSelection()
			{
				bool syncing = m_syncing;
				m_syncing = true;
				try
				{
					ClearSelection();
					foreach (UltraGridRow r in m_grid.Selected.Rows)
					{
						int i = Shown.IndexOf(r);
						if (i >= 0 && i < RowCount && Rows[i].Visible) Rows[i].Selected = true;
					}
				}
				finally { m_syncing = syncing; }
			}

			internal void PushActiveRow()
			{
				bool syncing = m_syncing;
				m_syncing = true;
				try
				{
					int i = m_grid.m_activeRow == null ? -1 : Shown.IndexOf(m_grid.m_activeRow);
					DataGridViewColumn first = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
					if (i >= 0 && i < RowCount && first != null && Rows[i].Visible) CurrentCell = Rows[i].Cells[first.Index];
					else if (CurrentCell != null) CurrentCell = null;
				}
				catch (InvalidOperationException) { }
				finally { m_syncing = syncing; }
				PushSelection();
			}

			internal UIElement ElementAt(int rowIndex, int columnIndex)
			{
				UIElement root = new UltraGridUIElement(m_grid);
				UltraGridRow row = RowAt(rowIndex);
				UltraGridColumn column = ColumnAt(columnIndex);
				if (row == null) return column == null ? null : new UIElement(root, column.Header) { Rect = GetCellDisplayRectangle(columnIndex, -1, false) };
				var rowElement = new RowUIElement(root, row) { Rect = GetRowDisplayRectangle(rowIndex, false) };
				UltraGridCell cell = column == null ? null : CellOf(row, column);
				if (cell == null) return rowElement;
				var area = new RowCellAreaUIElement(rowElement, row) { Rect = rowElement.Rect };
				return new CellUIElement(area, cell) { Rect = GetCellDisplayRectangle(columnIndex, rowIndex, false) };
			}

			#region DataGridView events
			protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
			{
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null) e.Value = Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn || Columns[e.ColumnIndex] is DataGridViewImageColumn ? cell.Value : cell.Text;
				base.OnCellValueNeeded(e);
			}

			protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
			{
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null)
				{
					object v = e.Value;
					if ((cell.ValueList ?? cell.Column.ValueList) is ValueList vl && vl.ValueListItems.FirstOrDefault(i => i.ToString() == v as string) is ValueListItem item) v = item.DataValue;
					Type t = Nullable.GetUnderlyingType(cell.Column.DataType) ?? cell.Column.DataType;
					if (v != null && t != typeof(object) && !t.IsInstanceOfType(v)) v = TypeDescriptor.GetConverter(t).ConvertFrom(v);
					cell.Value = v;
					// The user's edit goes on to the bound item at once.
					row.Update();
				}
				base.OnCellValuePushed(e);
			}

			protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
			{
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null)
				{
					UltraGridOverride o = Layout.Override;
					foreach (AppearanceBase a in new AppearanceBase[] { o.RowAppearance, cell.Column.CellAppearance, o.CellAppearance, row.Appearance, cell.Appearance })
					{
						if (a == null) continue;
						if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
						if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
						if (a.FontData.Bold == DefaultableBoolean.True) e.CellStyle.Font = new Font(e.CellStyle.Font ?? Font, FontStyle.Bold);
					}
				}
				base.OnCellFormatting(e);
			}

			/// <summary>A group-by row shows its description across the row, after its +/- sign.</summary>
			protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
			{
				base.OnRowPostPaint(e);
				if (!(RowAt(e.RowIndex) is UltraGridGroupByRow g)) return;
				Rectangle r = e.RowBounds;
				int x = RowHeadersVisible ? RowHeadersWidth : 0;
				TextRenderer.DrawText(e.Graphics, (g.Expanded ? "- " : "+ ") + g.Description, Font, new Rectangle(r.X + x + 4, r.Y, Math.Max(r.Width - x - 4, 0), r.Height),
					(e.State & DataGridViewElementStates.Selected) != 0 ? DefaultCellStyle.SelectionForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}

			/// <summary>Draws a header's picture before its caption, and the picture of a value list item where the list shows pictures.</summary>
			protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
			{
				if (RowAt(e.RowIndex) is UltraGridGroupByRow)
				{
					AppearanceBase a = Layout.Override.GroupByRowAppearance;
					if (!a.BackColor.IsEmpty && (e.State & DataGridViewElementStates.Selected) == 0) e.CellStyle.BackColor = a.BackColor;
					e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
					e.Handled = true;
				}
				else if (e.RowIndex == -1 && ColumnAt(e.ColumnIndex)?.Header.Appearance.Image is Image headerImage)
				{
					e.PaintBackground(e.ClipBounds, false);
					int y = e.CellBounds.Y + (e.CellBounds.Height - headerImage.Height) / 2;
					e.Graphics.DrawImage(headerImage, e.CellBounds.X + 2, y, headerImage.Width, headerImage.Height);
					TextRenderer.DrawText(e.Graphics, e.FormattedValue as string, e.CellStyle.Font, new Rectangle(e.CellBounds.X + headerImage.Width + 4, e.CellBounds.Y, Math.Max(e.CellBounds.Width - headerImage.Width - 4, 0), e.CellBounds.Height),
						e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
					e.Handled = true;
				}
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				object value = cell?.Value;
				if (cell != null && (cell.Column.Style == ColumnStyle.Color || value is Color) && (value is Color || value is int))
				{
					// A colour cell: a swatch of the colour, then its text.
					Color color = value is Color col ? col : Color.FromArgb((int)value);
					e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
					var swatch = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + 3, Math.Min(16, e.CellBounds.Width - 6), e.CellBounds.Height - 7);
					using (var brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, swatch);
					e.Graphics.DrawRectangle(Pens.Gray, swatch);
					if (e.CellStyle.ForeColor.A > 0)
						TextRenderer.DrawText(e.Graphics, cell.Text, e.CellStyle.Font, new Rectangle(swatch.Right + 3, e.CellBounds.Y, Math.Max(e.CellBounds.Right - swatch.Right - 3, 0), e.CellBounds.Height), e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
					e.Handled = true;
				}
				else if (cell != null && (cell.ValueList ?? cell.Column.ValueList) is ValueList vl
					&& (vl.DisplayStyle == ValueListDisplayStyle.Picture || vl.DisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture || vl.DisplayStyle == ValueListDisplayStyle.DataValueAndPicture)
					&& vl.ValueListItems.ValueListItemFromValue(cell.Value)?.Appearance.Image is Image img)
				{
					e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
					int x = vl.DisplayStyle == ValueListDisplayStyle.Picture ? e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 : e.CellBounds.X + 2;
					e.Graphics.DrawImage(img, x, e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2, img.Width, img.Height);
					if (vl.DisplayStyle != ValueListDisplayStyle.Picture)
						TextRenderer.DrawText(e.Graphics, cell.Text, e.CellStyle.Font, new Rectangle(x + img.Width + 2, e.CellBounds.Y, Math.Max(e.CellBounds.Width - img.Width - 4, 0), e.CellBounds.Height),
							e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
					e.Handled = true;
				}
				// Only a column whose ButtonDisplayStyle is Always gets the button here. With the
				// other styles, which in Infragistics show the button when the mouse enters or the
				// cell becomes active, no button appears.
				if (cell != null && HasColorButton(cell.Column))
				{
					// The editor's drop-down button at the cell's right.
					if (!e.Handled) e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
					ControlPaint.DrawComboButton(e.Graphics, ColorButton(e.CellBounds), ButtonState.Normal);
					e.Handled = true;
				}
				base.OnCellPainting(e);
			}

			/// <summary>Disposing unselects and drops the rows: the grid's selection is not pushed back onto them.</summary>
			protected override void Dispose(bool disposing) { m_syncing = true; base.Dispose(disposing); }

			protected override void OnPaint(PaintEventArgs e)
			{
				if (m_columnsDirty) SyncColumns();
				base.OnPaint(e);
			}

			protected override void OnSelectionChanged(EventArgs e)
			{
				base.OnSelectionChanged(e);
				if (m_syncing) return;
				if (m_input == 0 || Layout.Override.SelectTypeRow == SelectType.None) PushSelection();
				else m_selectionChanged = true;
			}

			/// <summary>Runs the view's handling of the user's mouse or key; a selection it changed is taken once at the end.</summary>
			T Input<T>(Func<T> action)
			{
				m_input++;
				try { return action(); }
				finally
				{
					if (--m_input == 0 && m_selectionChanged) { m_selectionChanged = false; TakeSelection(); }
				}
			}

			void TakeSelection()
			{
				var rows = SelectedRows.Cast<DataGridViewRow>().Select(r => RowAt(r.Index)).Where(r => r != null).OrderBy(r => Shown.IndexOf(r)).ToList();
				if (rows.SequenceEqual(m_grid.Selected.Rows)) return;
				var next = new Selected(null);
				next.Rows.Set(rows);
				var before = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), next);
				m_grid.BeforeSelectChange?.Invoke(m_grid, before);
				if (before.Cancel) { PushSelection(); return; }
				m_grid.Selected.Rows.Set(rows);
				m_grid.AfterSelectChange?.Invoke(m_grid, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			}

			protected override void OnCurrentCellChanged(EventArgs e)
			{
				base.OnCurrentCellChanged(e);
				if (m_syncing) return;
				UltraGridRow row = CurrentCell == null ? null : RowAt(CurrentCell.RowIndex);
				if (row == m_grid.m_activeRow) return;
				m_grid.BeforeRowActivate?.Invoke(m_grid, new RowEventArgs(row));
				m_grid.m_activeRow = row;
				m_grid.AfterRowActivate?.Invoke(m_grid, EventArgs.Empty);
			}

			protected override void OnCellClick(DataGridViewCellEventArgs e)
			{
				base.OnCellClick(e);
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				if (row is UltraGridGroupByRow g) g.Expanded = !g.Expanded;
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null) m_grid.ClickCell?.Invoke(m_grid, new ClickCellEventArgs(cell));
			}

			/// <summary>A click on a colour picker's button: the colour chosen in the colour dialog becomes the editor's value,
			/// and the grid raises CellChange for the cell.</summary>
			protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
			{
				base.OnCellMouseClick(e);
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				Rectangle bounds = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
				if (cell == null || e.Button != MouseButtons.Left || !HasColorButton(c) || !ColorButton(bounds).Contains(bounds.X + e.X, bounds.Y + e.Y)) return;
				// The button opens the standard Windows colour dialog in this stub, unlike
				// Infragistics, whose colour picker editor drops down its own colour palette.
				using (var dialog = new ColorDialog { Color = cell.Value is Color color ? color : Color.Black })
				{
					if (dialog.ShowDialog(this) != DialogResult.OK) return;
					c.Editor.Value = dialog.Color;
				}
				m_grid.CellChange?.Invoke(m_grid, new CellEventArgs(cell));
			}

			protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
			{
				base.OnCellDoubleClick(e);
				UltraGridRow row = RowAt(e.RowIndex);
				if (row == null) return;
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = c == null ? null : CellOf(row, c);
				if (cell != null) m_grid.DoubleClickCell?.Invoke(m_grid, new DoubleClickCellEventArgs(cell));
				m_grid.DoubleClickRow?.Invoke(m_grid, new DoubleClickRowEventArgs(row));
			}

			protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
			{
				base.OnCurrentCellDirtyStateChanged(e);
				UltraGridCell cell = m_grid.ActiveCell;
				if (cell != null && IsCurrentCellDirty) m_grid.CellChange?.Invoke(m_grid, new CellEventArgs(cell));
			}

			/// <summary>A value the cell's type does not take leaves the cell as it was.</summary>
			protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
			{
				e.ThrowException = false;
				e.Cancel = false;
				base.OnDataError(false, e);
			}

			protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
			{
				base.OnEditingControlShowing(e);
				if (!(e.Control is ComboBox combo)) return;
				combo.DropDown -= OnCellListDropDown;
				combo.DropDown += OnCellListDropDown;
			}

			/// <summary>Raises BeforeCellListDropDown; a cancel closes the list again.</summary>
			void OnCellListDropDown(object sender, EventArgs e)
			{
				UltraGridCell cell = m_grid.ActiveCell;
				if (cell == null) return;
				var args = new CancelableCellEventArgs(cell);
				m_grid.BeforeCellListDropDown?.Invoke(m_grid, args);
				if (args.Cancel) BeginInvoke(new Action(() => ((ComboBox)sender).DroppedDown = false));
			}

			protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
			{
				var ce = new CancelEventArgs();
				m_grid.BeforeEnterEditMode?.Invoke(m_grid, ce);
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				e.Cancel = ce.Cancel || row == null || c == null || CellOf(row, c)?.Activation != Activation.AllowEdit;
				base.OnCellBeginEdit(e);
			}

			protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
			{
				base.OnCellEndEdit(e);
				m_grid.AfterExitEditMode?.Invoke(m_grid, EventArgs.Empty);
			}

			/// <summary>A header click sorts by the column as the override's HeaderClickAction says; Ctrl adds it to a multi-column sort.</summary>
			protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
			{
				base.OnColumnHeaderMouseClick(e);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				HeaderClickAction action = Layout.Override.HeaderClickAction;
				if (c == null || e.Button != MouseButtons.Left || c.SortIndicator == SortIndicator.Disabled
					|| (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti)) return;
				UltraGridBand band = c.Band;
				SortedColumnsCollection next = band.SortedColumns.Clone();
				bool descending = c.SortIndicator == SortIndicator.Ascending;
				if (action == HeaderClickAction.SortSingle || (ModifierKeys & Keys.Control) == 0) next.Clear();
				next.Add(c, descending);
				var before = new BeforeSortChangeEventArgs(band, next);
				m_grid.BeforeSortChange?.Invoke(m_grid, before);
				if (before.Cancel) return;
				band.SortedColumns.Apply(next);
				m_grid.AfterSortChange?.Invoke(m_grid, new BandEventArgs(band));
			}

			protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
			{
				base.OnColumnDisplayIndexChanged(e);
				if (m_syncing || !(e.Column.Tag is UltraGridColumn)) return;
				foreach (DataGridViewColumn dc in Columns) ((UltraGridColumn)dc.Tag).Header.SetVisiblePosition(dc.DisplayIndex);
				m_grid.AfterColPosChanged?.Invoke(m_grid, new AfterColPosChangedEventArgs());
			}

			protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
			{
				base.OnColumnWidthChanged(e);
				if (!m_syncing && e.Column.Tag is UltraGridColumn c && c.Width != e.Column.Width) { m_syncing = true; c.Width = e.Column.Width; m_syncing = false; }
			}

			protected override void OnScroll(ScrollEventArgs e)
			{
				base.OnScroll(e);
				if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) m_grid.AfterRowRegionScroll?.Invoke(m_grid, new RowScrollRegionEventArgs(m_grid.ActiveRowScrollRegion));
			}

			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged(e);
				m_grid.AfterRowRegionSize?.Invoke(m_grid, new RowScrollRegionEventArgs(m_grid.ActiveRowScrollRegion));
			}

			protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
			{
				base.OnCellMouseEnter(e);
				EnterElement(e.RowIndex, e.ColumnIndex);
			}

			protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
			{
				base.OnCellMouseLeave(e);
				LeaveElement();
			}

			/// <summary>The grid's MouseEnterElement for the cell at the row and column (row -1: the column's header).</summary>
			void EnterElement(int rowIndex, int columnIndex)
			{
				Entered = ElementAt(rowIndex, columnIndex);
				if (Entered != null) m_grid.MouseEnterElement?.Invoke(m_grid, new UIElementEventArgs(Entered));
			}

			void LeaveElement()
			{
				if (Entered != null) m_grid.MouseLeaveElement?.Invoke(m_grid, new UIElementEventArgs(Entered));
				Entered = null;
			}
			#endregion

			#region mouse and keys handed to the grid
			// a right click's selection is left to the grid's MouseDown handlers
			protected override void OnMouseDown(MouseEventArgs e) { if (e.Button != MouseButtons.Right) Input(() => { base.OnMouseDown(e); return 0; }); m_grid.OnMouseDown(e); }
			protected override void OnMouseUp(MouseEventArgs e) { Input(() => { base.OnMouseUp(e); return 0; }); m_grid.OnMouseUp(e); }
			protected override void OnMouseMove(MouseEventArgs e)
			{
				// Mono raises the cell mouse enter and leave over cells only, and keeps the last cell entered while the
				// pointer is over a column header: a header's enter and leave are raised here, as is the enter of a cell
				// the pointer comes back to from a header
				HitTestInfo hit = HitTest(e.X, e.Y);
				ColumnHeader header = hit.Type == DataGridViewHitTestType.ColumnHeader ? ColumnAt(hit.ColumnIndex)?.Header : null;
				if (Entered != null && (header != null || Entered.Context is ColumnHeader) && Entered.Context != header) LeaveElement();
				Input(() => { base.OnMouseMove(e); return 0; }); m_grid.OnMouseMove(e);
				if (Entered == null && (header != null || hit.Type == DataGridViewHitTestType.Cell)) EnterElement(hit.RowIndex, hit.ColumnIndex);
			}
			protected override bool ProcessDataGridViewKey(KeyEventArgs e) => Input(() => base.ProcessDataGridViewKey(e));
			protected override bool ProcessDialogKey(Keys keyData) => Input(() => base.ProcessDialogKey(keyData));
			protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); m_grid.OnMouseClick(e); }
			protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); m_grid.OnMouseDoubleClick(e); }
			protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); m_grid.OnMouseEnter(e); }
			protected override void OnMouseLeave(EventArgs e) { if (Entered?.Context is ColumnHeader) LeaveElement(); base.OnMouseLeave(e); m_grid.OnMouseLeave(e); }
			protected override void OnClick(EventArgs e) { base.OnClick(e); m_grid.OnClick(e); }
			protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); m_grid.OnDoubleClick(e); }
			protected override void OnKeyDown(KeyEventArgs e) { m_grid.OnKeyDown(e); if (!e.Handled) Input(() => { base.OnKeyDown(e); return 0; }); }
			protected override void OnKeyUp(KeyEventArgs e) { m_grid.OnKeyUp(e); if (!e.Handled) base.OnKeyUp(e); }
			protected override void OnKeyPress(KeyPressEventArgs e) { m_grid.OnKeyPress(e); if (!e.Handled) base.OnKeyPress(e); }
			#endregion
		}
	}
}
