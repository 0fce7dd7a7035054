// Stands in for the Infragistics UltraGrid: a DataGridView in virtual mode fills the control and shows the
// rows of the DataSource through DisplayLayout (bands, columns, rows, cells); the grid keeps Selected and
// ActiveRow, sorts on a header click and raises the grid's events.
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
		public event CellEventHandler AfterCellUpdate;
		public event CancelableCellEventHandler BeforeCellListDropDown;
		public event BeforeSortChangeEventHandler BeforeSortChange;
		public event BandEventHandler AfterSortChange;
		public event RowEventHandler BeforeRowActivate;
		public event EventHandler AfterRowActivate;
		public event CancelableRowEventHandler BeforeRowExpanded;
		public event RowEventHandler AfterRowExpanded;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;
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
		public object ActiveColScrollRegion => null;
		public string UpdateMode { get; set; }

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
			set { if (value != null) ActiveRow = value.Row; }
		}
		#endregion

		#region methods
		public void ResetDisplayLayout()
		{
			foreach (UltraGridBand band in DisplayLayout.Bands) band.SortedColumns.Clear();
		}

		public bool PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.ExitEditMode) return m_view.EndEdit();
			if (action == UltraGridAction.EnterEditMode) return m_view.BeginEdit(true);
			return false;
		}

		public void DeleteSelectedRows() { DeleteSelectedRows(true); }
		public void DeleteSelectedRows(bool displayPrompt) { DeleteRows(Selected.Rows.All, displayPrompt); }

		/// <summary>Raises BeforeRowsDeleted, then takes the rows' items out of the bound list.</summary>
		internal bool DeleteRows(UltraGridRow[] rows, bool displayPrompt)
		{
			if (rows.Length == 0) return false;
			var e = new BeforeRowsDeletedEventArgs(rows, displayPrompt);
			BeforeRowsDeleted?.Invoke(this, e);
			if (e.Cancel) return false;
			if (e.DisplayPromptMsg && MessageBox.Show(this, string.Format("Delete {0} row(s)?", rows.Length), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;
			foreach (UltraGridRow r in rows)
			{
				if (r.ListObject is System.Data.DataRowView drv) drv.Delete();
				else DisplayLayout.List?.Remove(r.ListObject);
			}
			if (!(DisplayLayout.List is IBindingList)) DataBind();
			AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
			return true;
		}

		internal List<UltraGridRow> GetVisibleRows()
		{
			var rows = new List<UltraGridRow>();
			int first = m_view.FirstDisplayedScrollingRowIndex, count = m_view.DisplayedRowCount(true);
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
			AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
			int i = m_view.Shown.IndexOf(cell.Row);
			if (i >= 0 && i < m_view.RowCount) m_view.InvalidateRow(i);
		}

		internal bool OnBeforeRowExpanded(UltraGridRow row)
		{
			var e = new CancelableRowEventArgs(row);
			BeforeRowExpanded?.Invoke(this, e);
			return !e.Cancel;
		}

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
					root.ChildElements.Add(new HeaderUIElement(root, c.Header) { Rect = m_view.GetCellDisplayRectangle(dc.Index, -1, false) });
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
				dc.HeaderCell.SortGlyphDirection = column.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending : column.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
				m_syncing = syncing;
				InvalidateColumn(dc.Index);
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
					MultiSelect = o.SelectTypeRow != SelectType.Single && o.SelectTypeRow != SelectType.SingleAutoDrag;
					AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
					AllowUserToResizeColumns = o.AllowColSizing != AllowColSizing.None;
					foreach (UltraGridColumn c in Layout.Bands[0].Columns.OrderBy(c => c.Header.VisiblePosition))
					{
						DataGridViewColumn dc = c.Style == ColumnStyle.CheckBox || c.DataType == typeof(bool) || c.DataType == typeof(bool?) ? new DataGridViewCheckBoxColumn()
							: typeof(Image).IsAssignableFrom(c.DataType) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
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
					Shown = new List<UltraGridRow>();
					foreach (UltraGridRow r in Layout.Rows) AddShown(r);
					Rows.Clear();
					if (Columns.Count > 0)
					{
						RowCount = Shown.Count;
						for (int i = 0; i < Shown.Count; i++) if (Shown[i].Hidden) Rows[i].Visible = false;
					}
					m_grid.Selected.Rows.Set(m_grid.Selected.Rows.Where(r => !r.IsRemoved && Shown.Contains(r)).ToList());
					if (m_grid.m_activeRow != null && !Shown.Contains(m_grid.m_activeRow)) m_grid.m_activeRow = null;
					PushActiveRow();
				}
				finally { m_syncing = syncing; }
				Invalidate();
			}

			/// <summary>A row, then in a multi-band view the rows of its child bands while it is expanded.</summary>
			void AddShown(UltraGridRow row)
			{
				Shown.Add(row);
				if (!row.Expanded || Layout.ViewStyle != ViewStyle.MultiBand || row.ChildBands == null) return;
				foreach (UltraGridChildBand b in row.ChildBands) foreach (UltraGridRow child in b.Rows) AddShown(child);
			}

			/// <summary>The cell of a column for a shown row: a child band row takes its band's column of the same key.</summary>
			internal static UltraGridCell CellOf(UltraGridRow row, UltraGridColumn column)
			{
				if (row.Band == column.Band) return row.Cells[column];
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
				if (row == null) return column == null ? null : new HeaderUIElement(root, column.Header) { Rect = GetCellDisplayRectangle(columnIndex, -1, false) };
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
				if (cell != null) e.Value = Columns[e.ColumnIndex] is DataGridViewTextBoxColumn ? cell.Text : cell.Value;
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
					Type t = Nullable.GetUnderlyingType(cell.Column.DataType) ?? cell.Column.DataType;
					if (v != null && t != typeof(object) && !t.IsInstanceOfType(v)) v = TypeDescriptor.GetConverter(t).ConvertFrom(v);
					cell.Value = v;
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

			/// <summary>Draws the picture of a value list item where the list shows pictures.</summary>
			protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
			{
				UltraGridRow row = RowAt(e.RowIndex);
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null && (cell.ValueList ?? cell.Column.ValueList) is ValueList vl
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
				base.OnCellPainting(e);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				if (m_columnsDirty) SyncColumns();
				base.OnPaint(e);
			}

			protected override void OnSelectionChanged(EventArgs e)
			{
				base.OnSelectionChanged(e);
				if (m_syncing) return;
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
				UltraGridCell cell = row == null || c == null ? null : CellOf(row, c);
				if (cell != null) m_grid.ClickCell?.Invoke(m_grid, new ClickCellEventArgs(cell));
			}

			protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
			{
				base.OnCellDoubleClick(e);
				UltraGridRow row = RowAt(e.RowIndex);
				if (row == null) return;
				UltraGridColumn c = ColumnAt(e.ColumnIndex);
				UltraGridCell cell = c == null ? null : CellOf(row, c);
				if (cell != null) m_grid.DoubleClickCell?.Invoke(m_grid, new DoubleClickCellEventArgs(cell));
				m_grid.DoubleClickRow?.Invoke(m_grid, new DoubleClickRowEventArgs(row, c != null ? RowArea.Cell : RowArea.RowSelector));
			}

			protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
			{
				base.OnCurrentCellDirtyStateChanged(e);
				UltraGridCell cell = m_grid.ActiveCell;
				if (cell != null && IsCurrentCellDirty) m_grid.CellChange?.Invoke(m_grid, new CellEventArgs(cell));
			}

			protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
			{
				var ce = new CancelEventArgs();
				m_grid.BeforeEnterEditMode?.Invoke(m_grid, ce);
				e.Cancel = ce.Cancel;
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
				if (m_syncing || !(e.Column.Tag is UltraGridColumn c)) return;
				m_syncing = true;
				c.Header.VisiblePosition = e.Column.DisplayIndex;
				m_syncing = false;
				m_grid.AfterColPosChanged?.Invoke(m_grid, new AfterColPosChangedEventArgs(new[] { c.Header }));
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
				Entered = ElementAt(e.RowIndex, e.ColumnIndex);
				if (Entered != null) m_grid.MouseEnterElement?.Invoke(m_grid, new UIElementEventArgs(Entered));
			}

			protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
			{
				base.OnCellMouseLeave(e);
				if (Entered != null) m_grid.MouseLeaveElement?.Invoke(m_grid, new UIElementEventArgs(Entered));
				Entered = null;
			}
			#endregion

			#region mouse and keys handed to the grid
			protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); m_grid.OnMouseDown(e); }
			protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); m_grid.OnMouseUp(e); }
			protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); m_grid.OnMouseMove(e); }
			protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); m_grid.OnMouseClick(e); }
			protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); m_grid.OnMouseDoubleClick(e); }
			protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); m_grid.OnMouseEnter(e); }
			protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); m_grid.OnMouseLeave(e); }
			protected override void OnClick(EventArgs e) { base.OnClick(e); m_grid.OnClick(e); }
			protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); m_grid.OnDoubleClick(e); }
			protected override void OnKeyDown(KeyEventArgs e) { m_grid.OnKeyDown(e); if (!e.Handled) base.OnKeyDown(e); }
			protected override void OnKeyUp(KeyEventArgs e) { m_grid.OnKeyUp(e); if (!e.Handled) base.OnKeyUp(e); }
			protected override void OnKeyPress(KeyPressEventArgs e) { m_grid.OnKeyPress(e); if (!e.Handled) base.OnKeyPress(e); }
			#endregion
		}
	}
}
