// Stands in for the Infragistics UltraWinGrid rows: RowsCollection, UltraGridRow, cells, the Selected
// collections and the UI elements that ElementFromPoint hands back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		readonly UltraGridLayout m_layout;
		readonly UltraGridBand m_band;
		List<UltraGridRow> m_rows = new List<UltraGridRow>();
		/// <summary>The data rows; m_rows holds them too, or the group-by rows over them.</summary>
		List<UltraGridRow> m_data = new List<UltraGridRow>();
		/// <summary>The top rows of a layout (band 0), or the rows of one child band under a parent row.</summary>
		internal RowsCollection(UltraGridLayout layout, UltraGridBand band = null, UltraGridRow parentRow = null) { m_layout = layout; m_band = band; ParentRow = parentRow; }

		internal UltraGridRow ParentRow { get; }
		public int Count => m_rows.Count;
		public UltraGridRow this[int index] => m_rows[index];
		public UltraGridRow[] All => m_rows.ToArray();
		public int VisibleRowCount => m_rows.Count(r => !r.Hidden);
		/// <summary>
		/// This stub counts every visible entry of the collection, group-by rows included once
		/// grouping is on, whereas UltraWinGrid counts only the data rows that pass the filters.
		/// </summary>
		public int FilteredInNonGroupByRowCount => VisibleRowCount;
		public UltraGridBand Band => m_band ?? (m_layout.Bands.Count > 0 ? m_layout.Bands[0] : null);
		public UltraGridRow GetRowWithListIndex(int listIndex) => m_data.FirstOrDefault(r => r.ListIndex == listIndex);
		public UltraGridRow GetRowAtVisibleIndex(int index) => m_rows.Where(r => !r.Hidden).ElementAtOrDefault(index);
		public int IndexOf(UltraGridRow row) => m_rows.IndexOf(row);
		/// <summary>
		/// The recursive flag is ignored in this stub: only the rows of this collection change,
		/// unlike UltraWinGrid, which also expands or collapses their descendants when recursive is
		/// true.
		/// </summary>
		public void CollapseAll(bool recursive) { foreach (UltraGridRow r in m_rows) r.Expanded = false; }
		public void ExpandAll(bool recursive) { foreach (UltraGridRow r in m_rows) r.Expanded = true; }

		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.ReloadData && ParentRow == null && m_layout.List != null) { Build(m_layout.List); return; }
			if (action == RefreshRow.FireInitializeRow) foreach (UltraGridRow r in m_data) m_layout.Host.OnInitializeRow(r);
			m_layout.Host.OnRowsChanged();
		}

		/// <summary>Makes one row per list item, keeping the row objects of items still there; raises InitializeRow for each.</summary>
		internal void Build(IList list)
		{
			var old = new Dictionary<object, UltraGridRow>(SameObject.Instance);
			foreach (UltraGridRow r in m_data) if (r.ListObject != null && !old.ContainsKey(r.ListObject)) old[r.ListObject] = r;
			var rows = new List<UltraGridRow>(list.Count);
			for (int i = 0; i < list.Count; i++)
			{
				object item = list[i];
				UltraGridRow row = null;
				if (item != null && old.TryGetValue(item, out row)) old.Remove(item);
				else row = new UltraGridRow(Band, item, ParentRow);
				row.ListIndex = i;
				rows.Add(row);
			}
			m_data = m_rows = rows;
			foreach (UltraGridRow r in old.Values) r.Removed();
			foreach (UltraGridRow r in rows) m_layout.Host.OnInitializeRow(r);
			Sort();
		}

		/// <summary>Drops every row (a new binding makes new ones).</summary>
		internal void Clear() { List<UltraGridRow> old = m_data; m_data = m_rows = new List<UltraGridRow>(); foreach (UltraGridRow r in old) r.Removed(); }
		internal void SetGrouped(List<UltraGridRow> rows) { m_data = m_rows = rows; }

		/// <summary>Orders the rows by the band's sorted columns (stable), then tells the host.</summary>
		internal void Sort()
		{
			UltraGridBand band = Band;
			if (band != null && band.SortedColumns.Count > 0)
			{
				var keys = band.SortedColumns.ToList();
				IOrderedEnumerable<UltraGridRow> ordered = null;
				foreach (UltraGridColumn c in keys)
				{
					IComparer cmp = c.SortComparer ?? new ValueComparer(c, m_layout.Override.SortComparisonType);
					Func<UltraGridRow, UltraGridCell> key = r => r.Cells[c];
					var typed = Comparer<UltraGridCell>.Create((a, b) => cmp.Compare(a, b));
					bool desc = band.SortedColumns.IsDescending(c);
					ordered = ordered == null ? (desc ? m_data.OrderByDescending(key, typed) : m_data.OrderBy(key, typed))
						: (desc ? ordered.ThenByDescending(key, typed) : ordered.ThenBy(key, typed));
				}
				m_data = ordered.ThenBy(r => r.ListIndex).ToList();
			}
			else
				m_data = m_data.OrderBy(r => r.ListIndex).ToList();
			foreach (UltraGridRow r in m_data) r.GroupRow = null;
			List<UltraGridColumn> groupBy = band?.SortedColumns.GroupByColumns;
			if (ParentRow == null && groupBy != null && groupBy.Count > 0 && m_layout.ViewStyleBand == ViewStyleBand.OutlookGroupBy)
			{
				var expanded = new HashSet<string>(m_rows.OfType<UltraGridGroupByRow>().SelectMany(g => g.ExpandedPaths()));
				m_rows = Group(m_data, groupBy, 0, null, expanded);
			}
			else m_rows = m_data;
			if (ParentRow == null) m_layout.Host.OnRowsChanged();
		}

		/// <summary>One group-by row per run of equal values of the level's column, over the rows or the next level's groups.</summary>
		List<UltraGridRow> Group(List<UltraGridRow> rows, List<UltraGridColumn> columns, int level, UltraGridGroupByRow parent, HashSet<string> expanded)
		{
			if (level == columns.Count) { foreach (UltraGridRow r in rows) r.GroupRow = parent; return rows; }
			UltraGridColumn c = columns[level];
			IComparer cmp = c.SortComparer ?? new ValueComparer(c, m_layout.Override.SortComparisonType);
			var groups = new List<UltraGridRow>();
			for (int i = 0, j; i < rows.Count; i = j)
			{
				for (j = i + 1; j < rows.Count && cmp.Compare(rows[i].Cells[c], rows[j].Cells[c]) == 0; j++) { }
				var g = new UltraGridGroupByRow(c, rows[i].Cells[c], parent);
				g.Rows.SetGrouped(Group(rows.GetRange(i, j - i), columns, level + 1, g, expanded));
				g.SetExpanded(expanded.Contains(g.Path));
				groups.Add(g);
				(m_layout.Host as UltraGrid)?.OnInitializeGroupByRow(g);
			}
			return groups;
		}

		/// <summary>A row is kept for the very same item object, whatever the item's Equals says.</summary>
		class SameObject : IEqualityComparer<object>
		{
			public static readonly SameObject Instance = new SameObject();
			bool IEqualityComparer<object>.Equals(object x, object y) => ReferenceEquals(x, y);
			public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
		}

		/// <summary>Compares two cells by value, as the column's or layout's SortComparisonType says for text.</summary>
		class ValueComparer : IComparer
		{
			readonly StringComparer m_strings;
			public ValueComparer(UltraGridColumn c, SortComparisonType layoutType)
			{
				SortComparisonType t = c.SortComparisonType != SortComparisonType.Default ? c.SortComparisonType : layoutType;
				m_strings = t == SortComparisonType.CaseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase;
			}
			public int Compare(object x, object y)
			{
				object a = ((UltraGridCell)x).Value, b = ((UltraGridCell)y).Value;
				if (a == DBNull.Value) a = null;
				if (b == DBNull.Value) b = null;
				if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
				if (a is string sa && b is string sb) return m_strings.Compare(sa, sb);
				if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
				return m_strings.Compare(a.ToString(), b.ToString());
			}
		}

		public IEnumerator<UltraGridRow> GetEnumerator() => m_rows.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_rows.GetEnumerator();
	}

	public class UltraGridRow
	{
		bool m_hidden;
		bool m_expanded;
		ChildBandsCollection m_childBands;
		readonly UltraGridRow m_parentRow;
		internal UltraGridRow(UltraGridBand band, object listObject, UltraGridRow parentRow)
		{
			Band = band;
			ListObject = listObject;
			m_parentRow = parentRow;
			Cells = new CellsCollection(this);
		}
		internal UltraGridLayout Layout => Band.Layout;
		internal bool IsRemoved;
		/// <summary>The row's item left the list: the host drops it from the selection and the active row when it shows the rows again.</summary>
		internal void Removed() { IsRemoved = true; }
		internal ChildBandsCollection ChildBandsLoaded => m_childBands;
		/// <summary>The group-by row the row stands under, if any.</summary>
		internal UltraGridGroupByRow GroupRow;
		RowsCollection Siblings => ParentRow == null ? Layout.Rows : ParentRow is UltraGridGroupByRow g ? g.Rows : ParentRow.ChildBands[Band.Key].Rows;

		public UltraGridBand Band { get; }
		public object ListObject { get; }
		public int ListIndex { get; internal set; }
		public int Index => Siblings.IndexOf(this);
		public int VisibleIndex => Siblings.Where(r => !r.Hidden).ToList().IndexOf(this);
		public CellsCollection Cells { get; }
		public UltraGridRow ParentRow => m_parentRow ?? GroupRow;
		public bool IsDataRow => !(this is UltraGridGroupByRow);
		/// <summary>
		/// A row is never filtered out in this stub, whereas UltraWinGrid reports whether the row
		/// filters exclude it.
		/// </summary>
		public bool IsFilteredOut => false;
		/// <summary>The rows of each child band under this row, read from the list item's list properties.</summary>
		public ChildBandsCollection ChildBands => m_childBands ?? (m_childBands = Band.Layout.Bands.Cast<UltraGridBand>().Any(b => b.ParentBand == Band) ? new ChildBandsCollection(this) : null);
		public bool HasChild() => ChildBands != null && ChildBands.Cast<UltraGridChildBand>().Any(b => b.Rows.Count > 0);
		public bool Fixed { get; set; }
		public int Height { get; set; }
		public object Tag { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public bool Hidden { get => m_hidden; set { m_hidden = value; Layout?.Host.OnRowsChanged(); } }
		public bool Activated { get => Layout.Host.ActiveRow == this; set { if (value) Activate(); else if (Activated) Layout.Host.ActiveRow = null; } }
		public bool Selected { get => Layout.Host.IsRowSelected(this); set => Layout.Host.SelectRow(this, value); }
		internal void SetExpanded(bool value) { m_expanded = value; }
		internal bool Expanded
		{
			get => m_expanded;
			set
			{
				if (value == m_expanded) return;
				if (value && Layout.Host is UltraGrid g && !g.OnBeforeRowExpanded(this)) return;
				m_expanded = value;
				Layout.Host.OnRowsChanged();
				if (value && Layout.Host is UltraGrid g2) g2.OnAfterRowExpanded(this);
			}
		}
		public bool Activate() { Layout.Host.ActiveRow = this; return true; }
		public void ExpandAll() { Expanded = true; if (ChildBands != null) foreach (UltraGridChildBand b in ChildBands) b.Rows.ExpandAll(true); }
		public void CollapseAll() { Expanded = false; }
		public bool Update() { (ListObject as IEditableObject)?.EndEdit(); return true; }
		public void Refresh() { Layout.Host.OnRowsChanged(); }
		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.ReloadData) m_childBands = null;
			if (action == RefreshRow.FireInitializeRow) Layout.Host.OnInitializeRow(this);
			Refresh();
		}
	}

	/// <summary>A row over the rows that share one value of a group-by column.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		readonly UltraGridColumn m_column;
		readonly string m_text;
		internal UltraGridGroupByRow(UltraGridColumn column, UltraGridCell first, UltraGridGroupByRow parent) : base(column.Band, null, parent)
		{
			m_column = column;
			m_text = first.Text;
			ListIndex = -1;
			Rows = new RowsCollection(column.Band.Layout, column.Band, this);
		}
		public RowsCollection Rows { get; }
		/// <summary>What the row shows: "caption : value (n items)".</summary>
		internal string Description => string.Format("{0} : {1} ({2} {3})", m_column.Header.Caption, m_text, Rows.Count, Rows.Count == 1 ? "item" : "items");
		internal string Path => (ParentRow is UltraGridGroupByRow p ? p.Path + "/" : "") + m_column.Key + "=" + m_text;
		internal IEnumerable<string> ExpandedPaths() =>
			Expanded ? new[] { Path }.Concat(Rows.OfType<UltraGridGroupByRow>().SelectMany(g => g.ExpandedPaths())) : Enumerable.Empty<string>();
	}

	public class ChildBandsCollection : IEnumerable
	{
		readonly List<UltraGridChildBand> m_bands;
		internal ChildBandsCollection(UltraGridRow row)
		{
			m_bands = row.Band.Layout.Bands.Cast<UltraGridBand>().Where(b => b.ParentBand == row.Band).Select(b => new UltraGridChildBand(row, b)).ToList();
		}
		public int Count => m_bands.Count;
		public UltraGridChildBand this[int index] => m_bands[index];
		public UltraGridChildBand this[string key] => m_bands.FirstOrDefault(b => b.Band.Key == key);
		internal void SortRows(UltraGridBand band) { foreach (UltraGridChildBand b in m_bands) if (b.Loaded && b.Band == band) b.Rows.Sort(); }
		public IEnumerator GetEnumerator() => m_bands.GetEnumerator();
	}

	public class UltraGridChildBand
	{
		readonly UltraGridRow m_parent;
		RowsCollection m_rows;
		internal UltraGridChildBand(UltraGridRow parent, UltraGridBand band) { m_parent = parent; Band = band; }
		public UltraGridBand Band { get; }
		public UltraGridRow ParentRow => m_parent;
		internal bool Loaded => m_rows != null;
		public RowsCollection Rows
		{
			get
			{
				if (m_rows != null) return m_rows;
				m_rows = new RowsCollection(Band.Layout, Band, m_parent);
				if (m_parent.ListObject != null && Band.ChildProperty?.GetValue(m_parent.ListObject) is IList list)
				{
					if (!Band.Columns.Any(c => c.IsBound)) Band.BindProperties(System.Windows.Forms.ListBindingHelper.GetListItemProperties(list));
					m_rows.Build(list);
				}
				return m_rows;
			}
		}
	}

	public class VisibleRow
	{
		internal VisibleRow(UltraGridRow row) { Row = row; }
		public UltraGridRow Row { get; }
	}

	public class VisibleRowsCollection : List<VisibleRow> { }

	public class CellsCollection : IEnumerable<UltraGridCell>
	{
		readonly UltraGridRow m_row;
		readonly Dictionary<UltraGridColumn, UltraGridCell> m_cells = new Dictionary<UltraGridColumn, UltraGridCell>();
		internal CellsCollection(UltraGridRow row) { m_row = row; }
		public int Count => m_row.Band.Columns.Count;
		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				if (column == null) throw new ArgumentNullException(nameof(column));
				if (!m_cells.TryGetValue(column, out UltraGridCell c)) m_cells[column] = c = new UltraGridCell(m_row, column);
				return c;
			}
		}
		public UltraGridCell this[string key] => this[m_row.Band.Columns[key] ?? throw new ArgumentException("No column " + key, nameof(key))];
		public UltraGridCell this[int index] => this[m_row.Band.Columns[index]];
		public bool Exists(string key) => m_row.Band.Columns.Exists(key);
		public IEnumerator<UltraGridCell> GetEnumerator() => m_row.Band.Columns.Select(c => this[c]).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class UltraGridCell
	{
		object m_value;
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
		public UltraGridRow Row { get; }
		public UltraGridColumn Column { get; }
		public UltraGridBand Band => Column.Band;
		public Appearance Appearance { get; set; } = new Appearance();
		public Activation Activation { get; set; }
		public object Tag { get; set; }
		public string ToolTipText { get; set; }
		public IValueList ValueList { get; set; }
		public bool Selected { get; set; }

		/// <summary>A bound cell reads and writes its list item's property; an unbound cell keeps its own value.</summary>
		public object Value
		{
			get => Column.Property != null && Row.ListObject != null ? Column.Property.GetValue(Row.ListObject) : m_value ?? Column.DefaultCellValue;
			set
			{
				if (Column.Property != null && Row.ListObject != null)
				{
					if (Column.Property.IsReadOnly) return;
					Column.Property.SetValue(Row.ListObject, value);
				}
				else m_value = value;
				if (Row.Layout.Host is UltraGrid g) g.OnCellUpdated(this);
			}
		}

		/// <summary>The text shown: the value list item's text where a value list maps the value, else the formatted value.</summary>
		public string Text
		{
			get
			{
				object v = Value;
				string text = (ValueList ?? Column.ValueList)?.GetText(v);
				if (text != null) return text;
				if (v == null || v == DBNull.Value) return Column.NullText ?? "";
				return !string.IsNullOrEmpty(Column.Format) && v is IFormattable f ? f.ToString(Column.Format, null) : v.ToString();
			}
		}
		public void Activate() { Row.Activate(); }
		/// <summary>
		/// Both region arguments are ignored in this stub, and a host that is not an UltraGrid
		/// gives null.
		/// </summary>
		public UIElement GetUIElement(RowScrollRegion rowScrollRegion, object colScrollRegion) => (Row.Layout.Host as UltraGrid)?.GetCellElement(this);
		/// <summary>
		/// This does nothing in this stub, unlike UltraWinGrid, where it drops the cell's pending
		/// edit and restores its former value.
		/// </summary>
		public void CancelUpdate() { }
		public void Refresh() { Row.Refresh(); }
	}

	/// <summary>The selected rows, cells and columns of a grid.</summary>
	public class Selected
	{
		internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); }
		public SelectedRowsCollection Rows { get; }
		/// <summary>
		/// In this stub, changing these lists tells the grid nothing, unlike Rows, and unlike
		/// UltraWinGrid's own selected cells and columns collections.
		/// </summary>
		public List<UltraGridCell> Cells { get; } = new List<UltraGridCell>();
		public List<ColumnHeader> Columns { get; } = new List<ColumnHeader>();
	}

	public class SelectedRowsCollection : IEnumerable<UltraGridRow>
	{
		readonly UltraGrid m_grid;
		readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();
		internal SelectedRowsCollection(UltraGrid grid) { m_grid = grid; }
		public int Count => m_rows.Count;
		public UltraGridRow this[int index] => m_rows[index];
		public UltraGridRow[] All => m_rows.ToArray();
		public bool Contains(UltraGridRow row) => m_rows.Contains(row);
		public int IndexOf(UltraGridRow row) => m_rows.IndexOf(row);
		public void CopyTo(UltraGridRow[] array, int index) => m_rows.CopyTo(array, index);
		public int Add(UltraGridRow row) { if (!m_rows.Contains(row)) m_rows.Add(row); m_grid?.OnSelectionChanged(); return m_rows.IndexOf(row); }
		public void AddRange(UltraGridRow[] rows) { foreach (UltraGridRow r in rows) if (!m_rows.Contains(r)) m_rows.Add(r); m_grid?.OnSelectionChanged(); }
		public void Remove(UltraGridRow row) { m_rows.Remove(row); m_grid?.OnSelectionChanged(); }
		public void Clear() { m_rows.Clear(); m_grid?.OnSelectionChanged(); }
		internal void Set(IEnumerable<UltraGridRow> rows) { m_rows.Clear(); m_rows.AddRange(rows); }
		public IEnumerator<UltraGridRow> GetEnumerator() => m_rows.ToList().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	#region UI elements
	public class RowUIElement : UIElement
	{
		public RowUIElement(UIElement parent, UltraGridRow row) : base(parent, row) { }
		public UltraGridRow Row => (UltraGridRow)Context;
	}

	public class RowCellAreaUIElement : UIElement
	{
		public RowCellAreaUIElement(UIElement parent, UltraGridRow row) : base(parent, row) { }
		public UltraGridRow Row => (UltraGridRow)Context;
	}

	public class CellUIElement : UIElement
	{
		public CellUIElement(UIElement parent, UltraGridCell cell) : base(parent, cell) { }
		public UltraGridCell Cell => (UltraGridCell)Context;
	}

	#endregion
}
