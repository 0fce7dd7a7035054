// Stands in for the Infragistics UltraGrid: a DataGridView in virtual mode that shows the rows of its
// DataSource through DisplayLayout (bands, columns, rows, cells), keeps Selected and ActiveRow, sorts on a
// header click and raises the grid's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView, IGridHost, ISupportInitialize
	{
		#region fields
		object m_dataSource;
		string m_dataMember;
		List<UltraGridRow> m_view = new List<UltraGridRow>();
		UltraGridRow m_activeRow;
		UIElement m_entered;
		bool m_syncing;
		bool m_columnsDirty;
		#endregion

		public UltraGrid()
		{
			DisplayLayout = new UltraGridLayout(this);
			DisplayLayout.RowScrollRegions[0].Grid = this;
			Selected = new Selected(this);
			VirtualMode = true;
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			BackgroundColor = SystemColors.Window;
		}

		#region events
		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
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
		public UltraGridLayout DisplayLayout { get; }
		public Selected Selected { get; }
		public new RowsCollection Rows => DisplayLayout.Rows;
		public IUIElementDrawFilter DrawFilter { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public RowScrollRegion ActiveRowScrollRegion => DisplayLayout.RowScrollRegions[0];
		public object ActiveColScrollRegion => null;
		public bool UseAppStyling { get; set; }
		public bool UseOsThemes { get; set; }
		public bool SyncWithCurrencyManager { get; set; }
		public string UpdateMode { get; set; }

		public new object DataSource { get => m_dataSource; set { m_dataSource = value; DataBind(); } }
		public new string DataMember { get => m_dataMember; set { m_dataMember = value; if (m_dataSource != null) DataBind(); } }

		public UltraGridRow ActiveRow
		{
			get => m_activeRow != null && !m_activeRow.IsRemoved ? m_activeRow : null;
			set
			{
				if (value == m_activeRow) return;
				var e = new RowEventArgs(value);
				BeforeRowActivate?.Invoke(this, e);
				m_activeRow = value;
				PushActiveRow();
				AfterRowActivate?.Invoke(this, EventArgs.Empty);
			}
		}

		public UltraGridCell ActiveCell
		{
			get
			{
				UltraGridRow row = ActiveRow;
				return row == null || CurrentCell == null || !(base.Columns[CurrentCell.ColumnIndex].Tag is UltraGridColumn c) ? null : row.Cells[c];
			}
			set { if (value != null) ActiveRow = value.Row; }
		}
		#endregion

		#region methods
		public void DataBind()
		{
			DisplayLayout.Bind(m_dataSource, m_dataMember);
		}

		public void SetDataBinding(object dataSource, string dataMember)
		{
			m_dataSource = dataSource;
			m_dataMember = dataMember;
			DataBind();
		}

		public void ResetDisplayLayout()
		{
			foreach (UltraGridBand band in DisplayLayout.Bands) band.SortedColumns.Clear();
		}

		public bool PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.ExitEditMode) { bool r = EndEdit(); AfterExitEditMode?.Invoke(this, EventArgs.Empty); return r; }
			if (action == UltraGridAction.EnterEditMode) return BeginEdit(true);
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
			int first = FirstDisplayedScrollingRowIndex, count = DisplayedRowCount(true);
			for (int i = Math.Max(first, 0); i < m_view.Count && rows.Count < count; i++) if (!m_view[i].Hidden) rows.Add(m_view[i]);
			return rows;
		}

		internal void ScrollRowIntoView(UltraGridRow row)
		{
			int i = m_view.IndexOf(row);
			if (i >= 0 && i < RowCount && base.Rows[i].Visible) FirstDisplayedScrollingRowIndex = i;
		}

		internal void OnCellUpdated(UltraGridCell cell)
		{
			AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
			int i = m_view.IndexOf(cell.Row);
			if (i >= 0 && i < RowCount) InvalidateRow(i);
		}

		public void BeginInit() { }
		public void EndInit() { SyncColumns(); }
		#endregion

		#region IGridHost
		void IGridHost.OnInitializeLayout(UltraGridLayout layout)
		{
			InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(layout));
			SyncColumns();
		}

		void IGridHost.OnInitializeRow(UltraGridRow row, bool reInitialize)
		{
			InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize));
		}

		UltraGridRow IGridHost.ActiveRow { get => ActiveRow; set => ActiveRow = value; }

		void IGridHost.OnColumnChanged(UltraGridColumn column)
		{
			DataGridViewColumn dc = column == null ? null : base.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (dc == null) { m_columnsDirty = true; Invalidate(); return; }
			dc.HeaderText = column.Header.Caption;
			dc.Visible = !column.Hidden;
			dc.Width = Math.Max(column.Width, 5);
			dc.ReadOnly = !IsEditable(column);
			dc.HeaderCell.SortGlyphDirection = column.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending : column.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
			InvalidateColumn(dc.Index);
		}

		void IGridHost.OnRowsChanged() => ShowRows();

		/// <summary>Shows the rows again in the layout's order, keeping the selection and the active row.</summary>
		void ShowRows()
		{
			if (m_columnsDirty) SyncColumns();
			m_syncing = true;
			try
			{
				m_view = DisplayLayout.Rows.ToList();
				base.Rows.Clear();
				if (base.Columns.Count > 0)
				{
					RowCount = m_view.Count;
					for (int i = 0; i < m_view.Count; i++) if (m_view[i].Hidden) base.Rows[i].Visible = false;
				}
				Selected.Rows.Set(Selected.Rows.Where(r => !r.IsRemoved && m_view.Contains(r)).ToList());
				if (m_activeRow != null && !m_view.Contains(m_activeRow)) m_activeRow = null;
				PushActiveRow();
			}
			finally { m_syncing = false; }
			Invalidate();
		}

		bool IGridHost.IsRowSelected(UltraGridRow row) => Selected.Rows.Contains(row);

		void IGridHost.SelectRow(UltraGridRow row, bool selected)
		{
			if (selected == Selected.Rows.Contains(row)) return;
			if (selected) Selected.Rows.Add(row); else Selected.Rows.Remove(row);
		}

		internal void OnSelectionChanged()
		{
			PushSelection();
			AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		UIElement IGridHost.ElementFromPoint(UIElement parent, Point point)
		{
			HitTestInfo hit = HitTest(point.X, point.Y);
			return ElementAt(parent, hit.RowIndex, hit.ColumnIndex);
		}
		#endregion

		#region the DataGridView underneath
		bool IsEditable(UltraGridColumn c)
		{
			UltraGridOverride o = DisplayLayout.Override;
			return o.AllowUpdate != DefaultableBoolean.False && c.CellActivation == Activation.AllowEdit && o.CellClickAction != CellClickAction.RowSelect
				&& (c.Property == null || !c.Property.IsReadOnly);
		}

		/// <summary>Makes one DataGridView column per column of band 0, in VisiblePosition order.</summary>
		void SyncColumns()
		{
			m_columnsDirty = false;
			if (DisplayLayout.Bands.Count == 0) return;
			bool syncing = m_syncing;
			m_syncing = true;
			try
			{
				base.Rows.Clear();
				base.Columns.Clear();
				UltraGridOverride o = DisplayLayout.Override;
				RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
				MultiSelect = o.SelectTypeRow != SelectType.Single && o.SelectTypeRow != SelectType.SingleAutoDrag;
				AllowUserToOrderColumns = o.AllowColMoving != AllowColMoving.NotAllowed;
				AllowUserToResizeColumns = o.AllowColSizing != AllowColSizing.None;
				ColumnHeadersVisible = true;
				foreach (UltraGridColumn c in DisplayLayout.Bands[0].Columns.OrderBy(c => c.Header.VisiblePosition))
				{
					DataGridViewColumn dc = c.Style == ColumnStyle.CheckBox || c.DataType == typeof(bool) || c.DataType == typeof(bool?) ? new DataGridViewCheckBoxColumn()
						: typeof(Image).IsAssignableFrom(c.DataType) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
					dc.Tag = c;
					dc.Name = c.Key;
					dc.SortMode = DataGridViewColumnSortMode.Programmatic;
					base.Columns.Add(dc);
					((IGridHost)this).OnColumnChanged(c);
				}
				AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				DataGridViewColumn last = base.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
				if (last != null && DisplayLayout.AutoFitStyle == AutoFitStyle.ExtendLastColumn) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			finally { m_syncing = syncing; }
			if (!syncing) ShowRows();
		}

		void PushSelection()
		{
			bool syncing = m_syncing;
			m_syncing = true;
			try
			{
				ClearSelection();
				foreach (UltraGridRow r in Selected.Rows)
				{
					int i = m_view.IndexOf(r);
					if (i >= 0 && i < RowCount && base.Rows[i].Visible) base.Rows[i].Selected = true;
				}
			}
			finally { m_syncing = syncing; }
		}

		void PushActiveRow()
		{
			bool syncing = m_syncing;
			m_syncing = true;
			try
			{
				int i = m_activeRow == null ? -1 : m_view.IndexOf(m_activeRow);
				DataGridViewColumn first = base.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
				if (i >= 0 && i < RowCount && first != null && base.Rows[i].Visible) CurrentCell = base.Rows[i].Cells[first.Index];
				else if (CurrentCell != null) CurrentCell = null;
			}
			catch (InvalidOperationException) { }
			finally { m_syncing = syncing; }
			PushSelection();
		}

		UltraGridRow RowAt(int index) => index >= 0 && index < m_view.Count ? m_view[index] : null;
		UltraGridColumn ColumnAt(int index) => index >= 0 && index < base.Columns.Count ? base.Columns[index].Tag as UltraGridColumn : null;

		UIElement ElementAt(UIElement parent, int rowIndex, int columnIndex)
		{
			UltraGridRow row = RowAt(rowIndex);
			UltraGridColumn column = ColumnAt(columnIndex);
			if (row == null) return column == null ? null : new HeaderUIElement(parent, column.Header) { Rect = GetCellDisplayRectangle(columnIndex, -1, false) };
			var rowElement = new RowUIElement(parent, row) { Rect = GetRowDisplayRectangle(rowIndex, false) };
			return column == null ? (UIElement)rowElement : new CellUIElement(rowElement, row.Cells[column]) { Rect = GetCellDisplayRectangle(columnIndex, rowIndex, false) };
		}

		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			UltraGridRow row = RowAt(e.RowIndex);
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			if (row != null && c != null)
			{
				UltraGridCell cell = row.Cells[c];
				e.Value = base.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn ? cell.Text : cell.Value;
			}
			base.OnCellValueNeeded(e);
		}

		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			UltraGridRow row = RowAt(e.RowIndex);
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			if (row != null && c != null)
			{
				object v = e.Value;
				Type t = Nullable.GetUnderlyingType(c.DataType) ?? c.DataType;
				if (v != null && t != typeof(object) && !t.IsInstanceOfType(v)) v = TypeDescriptor.GetConverter(t).ConvertFrom(v);
				row.Cells[c].Value = v;
			}
			base.OnCellValuePushed(e);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			UltraGridRow row = RowAt(e.RowIndex);
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			if (row != null && c != null)
			{
				UltraGridOverride o = DisplayLayout.Override;
				foreach (Appearance a in new[] { o.RowAppearance, c.CellAppearance, o.CellAppearance, row.Appearance, row.Cells[c].Appearance })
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
			if (row != null && c != null && (row.Cells[c].ValueList ?? c.ValueList) is ValueList vl
				&& (vl.DisplayStyle == ValueListDisplayStyle.Picture || vl.DisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture || vl.DisplayStyle == ValueListDisplayStyle.DataValueAndPicture))
			{
				object v = row.Cells[c].Value;
				if (vl.ValueListItems.FirstOrDefault(i => Equals(i.DataValue, v))?.Appearance.Image is Image img)
				{
					e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
					int x = vl.DisplayStyle == ValueListDisplayStyle.Picture ? e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2 : e.CellBounds.X + 2;
					e.Graphics.DrawImage(img, x, e.CellBounds.Y + (e.CellBounds.Height - img.Height) / 2, img.Width, img.Height);
					if (vl.DisplayStyle != ValueListDisplayStyle.Picture)
						TextRenderer.DrawText(e.Graphics, row.Cells[c].Text, e.CellStyle.Font, new Rectangle(x + img.Width + 2, e.CellBounds.Y, e.CellBounds.Width - img.Width - 4, e.CellBounds.Height),
							e.CellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
					e.Handled = true;
				}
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
			var rows = base.SelectedRows.Cast<DataGridViewRow>().Select(r => RowAt(r.Index)).Where(r => r != null).OrderBy(r => m_view.IndexOf(r)).ToList();
			if (rows.SequenceEqual(Selected.Rows)) return;
			var next = new Selected(null);
			next.Rows.Set(rows);
			var before = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), next);
			BeforeSelectChange?.Invoke(this, before);
			if (before.Cancel) { PushSelection(); return; }
			Selected.Rows.Set(rows);
			AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (m_syncing) return;
			UltraGridRow row = CurrentCell == null ? null : RowAt(CurrentCell.RowIndex);
			if (row == m_activeRow) return;
			BeforeRowActivate?.Invoke(this, new RowEventArgs(row));
			m_activeRow = row;
			AfterRowActivate?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			UltraGridRow row = RowAt(e.RowIndex);
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			if (row != null && c != null) ClickCell?.Invoke(this, new ClickCellEventArgs(row.Cells[c]));
		}

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			UltraGridRow row = RowAt(e.RowIndex);
			if (row == null) return;
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			if (c != null) DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(row.Cells[c]));
			DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(row, c != null ? RowArea.Cell : RowArea.RowSelector));
		}

		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			UltraGridCell cell = ActiveCell;
			if (cell != null && IsCurrentCellDirty) CellChange?.Invoke(this, new CellEventArgs(cell));
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			var ce = new CancelEventArgs();
			BeforeEnterEditMode?.Invoke(this, ce);
			e.Cancel = ce.Cancel;
			base.OnCellBeginEdit(e);
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			AfterExitEditMode?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>A header click sorts by the column as the override's HeaderClickAction says; Ctrl adds it to a multi-column sort.</summary>
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnColumnHeaderMouseClick(e);
			UltraGridColumn c = ColumnAt(e.ColumnIndex);
			HeaderClickAction action = DisplayLayout.Override.HeaderClickAction;
			if (c == null || e.Button != MouseButtons.Left || c.SortIndicator == SortIndicator.Disabled
				|| (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti)) return;
			UltraGridBand band = c.Band;
			SortedColumnsCollection next = band.SortedColumns.Clone();
			bool descending = c.SortIndicator == SortIndicator.Ascending;
			if (action == HeaderClickAction.SortSingle || (ModifierKeys & Keys.Control) == 0) next.Clear();
			next.Add(c, descending);
			var before = new BeforeSortChangeEventArgs(band, next);
			BeforeSortChange?.Invoke(this, before);
			if (before.Cancel) return;
			band.SortedColumns.Apply(next);
			AfterSortChange?.Invoke(this, new BandEventArgs(band));
		}

		protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnDisplayIndexChanged(e);
			if (m_syncing || !(e.Column.Tag is UltraGridColumn c)) return;
			c.Header.VisiblePosition = e.Column.DisplayIndex;
			AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(new[] { c.Header }));
		}

		protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
		{
			base.OnColumnWidthChanged(e);
			if (!m_syncing && e.Column.Tag is UltraGridColumn c && c.Width != e.Column.Width) { m_syncing = true; c.Width = e.Column.Width; m_syncing = false; }
		}

		protected override void OnScroll(ScrollEventArgs e)
		{
			base.OnScroll(e);
			if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(ActiveRowScrollRegion));
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			AfterRowRegionSize?.Invoke(this, new RowScrollRegionEventArgs(ActiveRowScrollRegion));
		}

		protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseEnter(e);
			m_entered = ElementAt(DisplayLayout.UIElement, e.RowIndex, e.ColumnIndex);
			DisplayLayout.UIElement.LastElementEntered = m_entered;
			if (m_entered != null) MouseEnterElement?.Invoke(this, new UIElementEventArgs(m_entered));
		}

		protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseLeave(e);
			if (m_entered != null) MouseLeaveElement?.Invoke(this, new UIElementEventArgs(m_entered));
			m_entered = null;
		}
		#endregion
	}
}
