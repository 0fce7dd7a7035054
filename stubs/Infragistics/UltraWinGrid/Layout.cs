// Stands in for the Infragistics UltraWinGrid layout: UltraGridLayout (DisplayLayout), Override, bands,
// columns and headers, built from the properties of the bound list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What a control showing a layout (UltraGrid, UltraCombo) does when the layout changes.</summary>
	internal interface IGridHost
	{
		void OnInitializeLayout(UltraGridLayout layout);
		void OnInitializeRow(UltraGridRow row);
		void OnRowsChanged();
		void OnColumnChanged(UltraGridColumn column);
		bool IsRowSelected(UltraGridRow row);
		void SelectRow(UltraGridRow row, bool selected);
		UltraGridRow ActiveRow { get; set; }
		UIElement CreateUIElement();
	}

	public class UltraGridLayout
	{
		internal IGridHost Host;
		object m_dataSource;
		string m_dataMember;
		IList m_list;
		IBindingList m_bindingList;

		internal UltraGridLayout(IGridHost host)
		{
			Host = host;
			Bands = new BandsCollection(this);
			Rows = new RowsCollection(this);
		}

		public BandsCollection Bands { get; }
		public BandsCollection BandsSerializer => Bands;
		public RowsCollection Rows { get; }
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public ValueListsCollection ValueLists { get; } = new ValueListsCollection();
		public GroupByBox GroupByBox { get; } = new GroupByBox();
		public EmptyRowSettings EmptyRowSettings { get; } = new EmptyRowSettings();
		/// <summary>The elements now shown, built anew at each call.</summary>
		public UltraGridUIElement UIElement => (UltraGridUIElement)Host.CreateUIElement();
		public UltraGridBase Grid => Host as UltraGridBase;
		/// <summary>
		/// This stub uses a plain list that starts with a single region, where UltraWinGrid has its
		/// own RowScrollRegionsCollection type.
		/// </summary>
		public List<RowScrollRegion> RowScrollRegions { get; } = new List<RowScrollRegion> { new RowScrollRegion() };
		public Appearance Appearance { get; set; } = new Appearance();
		public AutoFitStyle AutoFitStyle { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public Scrollbars Scrollbars { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public ViewStyle ViewStyle { get; set; }
		ViewStyleBand m_viewStyleBand;
		/// <summary>OutlookGroupBy groups the rows by the band's group-by columns.</summary>
		public ViewStyleBand ViewStyleBand { get => m_viewStyleBand; set { m_viewStyleBand = value; if (Bands.Count > 0) Rows.Sort(); } }
		public int MaxRowScrollRegions { get; set; }
		public int MaxColScrollRegions { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementBorderStyle BorderStyleCaption { get; set; }
		internal IList List => m_list;

		/// <summary>
		/// Both arguments are ignored in this stub: every column of every band is resized, hidden
		/// ones too. UltraWinGrid follows sizeHiddenColumns and sizes by the rows that autoSizeType
		/// names.
		/// </summary>
		public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType)
		{
			foreach (UltraGridBand band in Bands) foreach (UltraGridColumn c in band.Columns) c.PerformAutoResize();
		}

		#region binding
		/// <summary>Takes the list of the data source, builds band 0's columns from its item properties,
		/// raises InitializeLayout, then builds the rows.</summary>
		internal void Bind(object dataSource, string dataMember)
		{
			if (m_bindingList != null) m_bindingList.ListChanged -= OnListChanged;
			m_dataSource = dataSource;
			m_dataMember = dataMember ?? "";
			// A DataSet without a member shows its first table.
			if (dataSource is System.Data.DataSet ds && m_dataMember.Length == 0 && ds.Tables.Count > 0) m_dataMember = ds.Tables[0].TableName;
			m_list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, m_dataMember) as IList;
			if (m_list == null && dataSource is IEnumerable en && !(dataSource is string))
				m_list = en.Cast<object>().ToList();
			m_bindingList = m_list as IBindingList;
			if (m_bindingList != null) m_bindingList.ListChanged += OnListChanged;
			Rows.Clear();
			if (m_list == null) { Host.OnRowsChanged(); return; }
			PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(m_list);
			// A list of other items than the bands were made for starts the layout's bands anew.
			if (Bands.Count > 0 && Bands[0].Columns.Any(c => c.IsBound && props.Find(c.Key, true)?.PropertyType != c.Property.PropertyType)) Bands.Clear();
			if (Bands.Count == 0) Bands.Add(new UltraGridBand(m_dataMember));
			Bands[0].BindProperties(props);
			Host.OnInitializeLayout(this);
			Rows.Build(m_list);
		}

		internal void Rebind() { Bind(m_dataSource, m_dataMember); }

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
			{
				UltraGridRow row = Rows.GetRowWithListIndex(e.NewIndex);
				if (row != null) { Host.OnInitializeRow(row); row.Refresh(); return; }
			}
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
				Bands[0].BindProperties(ListBindingHelper.GetListItemProperties(m_list));
			Rows.Build(m_list);
		}
		#endregion
	}

	public class UltraGridOverride
	{
		public CellClickAction CellClickAction { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
		public RowSizing RowSizing { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public AllowColSizing AllowColSizing { get; set; }
		public AllowColSwapping AllowColSwapping { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public ColumnSizingArea ColumnSizingArea { get; set; }
		public SortComparisonType SortComparisonType { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public ShowExpansionIndicator ExpansionIndicator { get; set; }
		public HeaderPlacement HeaderPlacement { get; set; }
		public FixedRowStyle FixedRowStyle { get; set; }
		public TipStyle TipStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public int CellPadding { get; set; }
		public int CellSpacing { get; set; }
		public int ActiveCellBorderThickness { get; set; }
		public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
		public string NullText { get; set; }
		public string TemplateAddRowPrompt { get; set; }
		public string FilterRowPrompt { get; set; }
		public string GroupByRowDescriptionMask { get; set; }
		public Appearance RowAppearance { get; set; } = new Appearance();
		public Appearance RowAlternateAppearance { get; set; } = new Appearance();
		public Appearance CellAppearance { get; set; } = new Appearance();
		public Appearance HeaderAppearance { get; set; } = new Appearance();
		public Appearance ActiveRowAppearance { get; set; } = new Appearance();
		public Appearance ActiveRowCellAppearance { get; set; } = new Appearance();
		public Appearance ActiveCellAppearance { get; set; } = new Appearance();
		public Appearance SelectedRowAppearance { get; set; } = new Appearance();
		public Appearance CardAreaAppearance { get; set; } = new Appearance();
		public Appearance GroupByRowAppearance { get; set; } = new Appearance();
		public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
	}

	public class GroupByBox
	{
		public GroupByBoxStyle Style { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public Appearance PromptAppearance { get; set; } = new Appearance();
		public Appearance BandLabelAppearance { get; set; } = new Appearance();
		public UIElementBorderStyle BorderStyle { get; set; }
		public bool Hidden { get; set; }
	}

	public class EmptyRowSettings
	{
		public EmptyRowStyle Style { get; set; }
		public bool ShowEmptyRows { get; set; }
	}

	public class RowScrollRegion
	{
		internal UltraGrid Grid;
		public VisibleRowsCollection VisibleRows { get { var rows = new VisibleRowsCollection(); if (Grid != null) rows.AddRange(Grid.GetVisibleRows().Select(r => new VisibleRow(r))); return rows; } }
		/// <summary>The first row shown; setting it scrolls the grid.</summary>
		public UltraGridRow FirstRow { get => Grid?.GetVisibleRows().FirstOrDefault(); set => Grid?.ScrollRowIntoView(value); }
		public void ScrollRowIntoView(UltraGridRow row) { Grid?.ScrollRowIntoView(row); }
	}

	public class BandsCollection : IEnumerable
	{
		readonly UltraGridLayout m_layout;
		readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();
		internal BandsCollection(UltraGridLayout layout) { m_layout = layout; }
		public int Count => m_bands.Count;
		/// <summary>Band 0 stands before any data is bound (a grid always has its root band).</summary>
		public UltraGridBand this[int index] { get { if (index == 0 && m_bands.Count == 0) Add(new UltraGridBand(string.Empty)); return m_bands[index]; } }
		public UltraGridBand this[string key] => m_bands.FirstOrDefault(b => b.Key == key);
		public void Add(UltraGridBand band) { band.Layout = m_layout; band.Index = m_bands.Count; m_bands.Add(band); }
		internal void Clear() { m_bands.Clear(); }
		public List<UltraGridBand>.Enumerator GetEnumerator() => m_bands.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_bands.GetEnumerator();
	}

	public class UltraGridBand
	{
		readonly int m_parentIndex;
		public UltraGridBand(string key, int parentIndex = -1) { Key = key; m_parentIndex = parentIndex; Columns = new ColumnsCollection(this); SortedColumns = new SortedColumnsCollection(this); }
		internal UltraGridLayout Layout;
		/// <summary>The list property of the parent band's items that this band's rows come from.</summary>
		internal PropertyDescriptor ChildProperty;
		internal UltraGridBand ParentBand => m_parentIndex >= 0 && Layout != null ? Layout.Bands[m_parentIndex] : null;
		public string Key { get; }
		public int Index { get; internal set; }
		public ColumnsCollection Columns { get; }
		public SortedColumnsCollection SortedColumns { get; }
		public bool HasSortedColumns => SortedColumns.Count > 0;
		public bool CardView { get; set; }
		public bool HeaderVisible { get; set; }
		public bool ColHeadersVisible { get; set; } = true;
		public bool Expandable { get; set; } = true;
		public string ScrollTipField { get; set; }
		public bool Hidden { get; set; }
		public RowLayoutStyle RowLayoutStyle { get; set; }
		public UltraGridOverride Override { get; } = new UltraGridOverride();
		public ColumnHeader Header { get; } = new ColumnHeader(null);

		/// <summary>Binds the columns to the list's item properties: a designer column takes the property of its key,
		/// each other property gets a column of its own; a column left without a property stays unbound.</summary>
		internal void BindProperties(PropertyDescriptorCollection props)
		{
			foreach (PropertyDescriptor pd in props)
			{
				if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[]))
				{
					// One level of child bands, its columns from the list's item type where the type tells it.
					if (Index > 0) continue;
					UltraGridBand child = Layout.Bands[pd.Name];
					if (child == null) Layout.Bands.Add(child = new UltraGridBand(pd.Name, Index));
					child.ChildProperty = pd;
					Type item = pd.PropertyType.GetProperty("Item", new[] { typeof(int) })?.PropertyType;
					if (item != null && item != typeof(object)) child.BindProperties(TypeDescriptor.GetProperties(item));
					continue;
				}
				UltraGridColumn c = Columns[pd.Name] ?? Columns.Add(pd.Name);
				c.Property = pd;
			}
		}
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>
	{
		readonly UltraGridBand m_band;
		readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();
		internal ColumnsCollection(UltraGridBand band) { m_band = band; }
		public int Count => m_columns.Count;
		public UltraGridColumn this[int index] => m_columns[index];
		public UltraGridColumn this[string key] => m_columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
		public UltraGridColumn[] All => m_columns.ToArray();
		public bool Exists(string key) => this[key] != null;
		public int IndexOf(string key) => m_columns.FindIndex(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
		public int IndexOf(UltraGridColumn column) => m_columns.IndexOf(column);
		public UltraGridColumn Add(string key) => Add(key, key);
		public UltraGridColumn Add(string key, string caption)
		{
			var c = new UltraGridColumn(key);
			c.Header.Caption = caption;
			Insert(c);
			return c;
		}
		public void AddRange(object[] columns) { foreach (UltraGridColumn c in columns) Insert(c); }

		/// <summary>Puts the column at the position, the others moving up or down to make room.</summary>
		internal void Move(UltraGridColumn column, int position)
		{
			List<UltraGridColumn> order = m_columns.Where(c => c != column).OrderBy(c => c.Header.VisiblePosition).ToList();
			order.Insert(Math.Max(0, Math.Min(position, order.Count)), column);
			for (int i = 0; i < order.Count; i++) order[i].Header.SetVisiblePosition(i);
			m_band.Layout?.Host.OnColumnChanged(null);
		}
		void Insert(UltraGridColumn c)
		{
			c.Band = m_band;
			c.Index = m_columns.Count;
			if (c.Header.VisiblePosition < 0) c.Header.VisiblePosition = m_columns.Count;
			m_columns.Add(c);
			if (c.SortIndicator == SortIndicator.Ascending || c.SortIndicator == SortIndicator.Descending) m_band.SortedColumns.Add(c, c.SortIndicator == SortIndicator.Descending);
			m_band.Layout?.Host.OnColumnChanged(null);
		}
		public IEnumerator<UltraGridColumn> GetEnumerator() => m_columns.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_columns.GetEnumerator();
	}

	public class UltraGridColumn
	{
		bool m_hidden;
		int m_width = 100;
		IValueList m_valueList;
		ColumnStyle m_style;
		SortIndicator m_sortIndicator;
		public UltraGridColumn(string key) : this(key, -1, null, 0, SortIndicator.None, false) { }
		public UltraGridColumn(string key, int index, int? sortOrder, int groupIndex, SortIndicator sortIndicator, bool hidden)
		{
			Key = key;
			Header = new ColumnHeader(this) { Caption = key };
			m_sortIndicator = sortIndicator;
			m_hidden = hidden;
		}
		internal PropertyDescriptor Property;
		internal void Changed() { Band?.Layout?.Host.OnColumnChanged(this); }
		public string Key { get; set; }
		public int Index { get; internal set; }
		public UltraGridBand Band { get; internal set; }
		public ColumnHeader Header { get; }
		public bool Hidden { get => m_hidden; set { m_hidden = value; Changed(); } }
		public int Width { get => m_width; set { m_width = value; Changed(); } }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public int MaxLength { get; set; }
		public string Format { get; set; }
		public string NullText { get; set; }
		public object Tag { get; set; }
		public object DefaultCellValue { get; set; }
		Type m_dataType;
		public Type DataType { get => m_dataType ?? Property?.PropertyType ?? typeof(object); set { m_dataType = value; Changed(); } }
		public char PromptChar { get; set; }
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		public string MaskInput { get; set; }
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDataMode { get; set; }
		public FilterOperandStyle FilterOperandStyle { get; set; }
		internal bool IsBound => Property != null;
		public IValueList ValueList { get => m_valueList; set { m_valueList = value; Changed(); } }
		public ColumnStyle Style { get => m_style; set { m_style = value; Changed(); } }
		public Activation CellActivation { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		/// <summary>Ascending or Descending sorts the band by this column, None takes it out of the sort.</summary>
		public SortIndicator SortIndicator
		{
			get => m_sortIndicator;
			set
			{
				m_sortIndicator = value;
				if (Band == null) return;
				if (value == SortIndicator.Ascending || value == SortIndicator.Descending) Band.SortedColumns.Add(this, value == SortIndicator.Descending);
				else Band.SortedColumns.Remove(this);
				Changed();
			}
		}
		internal void SetSortIndicator(SortIndicator value) { m_sortIndicator = value; Changed(); }
		public SortComparisonType SortComparisonType { get; set; }
		public IComparer SortComparer { get; set; }
		public GroupByMode GroupByMode { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public Appearance CellAppearance { get; set; } = new Appearance();
		public EmbeddableEditorBase Editor { get; set; }
		public object EditorComponent { get; set; }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
		internal void PerformAutoResize() { Band?.Layout?.Host.OnColumnChanged(this); }
		/// <summary>
		/// The size type is ignored in this stub, so it does the same as the parameterless call,
		/// unlike UltraWinGrid, which fits the width to the rows the type names.
		/// </summary>
		public void PerformAutoResize(PerformAutoSizeType type) { PerformAutoResize(); }
	}

	public class RowLayoutColumnInfo
	{
		public int OriginX { get; set; }
		public int OriginY { get; set; }
		public int SpanX { get; set; }
		public int SpanY { get; set; }
		public Size PreferredCellSize { get; set; }
	}

	public class ColumnHeader : Infragistics.Shared.SubObjectBase
	{
		string m_caption;
		int m_visiblePosition = -1;
		internal ColumnHeader(UltraGridColumn column) { Column = column; }
		public UltraGridColumn Column { get; }
		public UltraGridBand Band => Column?.Band;
		public string Caption { get => m_caption; set { m_caption = value; Column?.Changed(); } }
		public int VisiblePosition
		{
			get => m_visiblePosition;
			set { if (Column?.Band != null) Column.Band.Columns.Move(Column, value); else m_visiblePosition = value; }
		}
		internal void SetVisiblePosition(int position) { m_visiblePosition = position; }
		public Appearance Appearance { get; set; } = new Appearance();
		public string ToolTipText { get; set; }
	}

	/// <summary>The band's sort: columns in order, each ascending or descending. The band's own collection
	/// keeps the columns' SortIndicator and reorders the rows; a copy handed to BeforeSortChange does neither.</summary>
	public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
	{
		readonly UltraGridBand m_band;
		readonly bool m_live;
		readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();
		readonly Dictionary<UltraGridColumn, bool> m_descending = new Dictionary<UltraGridColumn, bool>();
		readonly HashSet<UltraGridColumn> m_groupBy = new HashSet<UltraGridColumn>();
		/// <summary>The group-by columns, outer first; they stand before the other sorted columns.</summary>
		internal List<UltraGridColumn> GroupByColumns => m_columns.Where(m_groupBy.Contains).ToList();
		internal SortedColumnsCollection(UltraGridBand band, bool live = true) { m_band = band; m_live = live; }
		internal SortedColumnsCollection Clone() { var c = new SortedColumnsCollection(m_band, false); c.Copy(this); return c; }
		internal bool IsDescending(UltraGridColumn column) => m_descending.TryGetValue(column, out bool d) && d;
		void Copy(SortedColumnsCollection other)
		{
			m_columns.Clear(); m_descending.Clear(); m_groupBy.Clear();
			foreach (UltraGridColumn c in other.m_columns) { m_columns.Add(c); m_descending[c] = other.IsDescending(c); }
			m_groupBy.UnionWith(other.m_groupBy);
		}
		internal void Apply(SortedColumnsCollection other)
		{
			foreach (UltraGridColumn c in m_columns) c.SetSortIndicator(SortIndicator.None);
			Copy(other);
			Changed();
		}
		public int Count => m_columns.Count;
		public UltraGridColumn this[int index] => m_columns[index];
		public UltraGridColumn this[string key] => m_columns.FirstOrDefault(c => c.Key == key);
		public bool Exists(string key) => this[key] != null;
		public void Add(UltraGridColumn column, bool descending) => Insert(m_columns.Count, column, descending);
		public void Add(UltraGridColumn column, bool descending, bool groupBy)
		{
			if (!groupBy) { Add(column, descending); return; }
			m_columns.Remove(column);
			m_groupBy.Add(column);
			Insert(m_columns.Count(m_groupBy.Contains), column, descending);
		}
		public void Add(string key, bool descending) => Add(m_band.Columns[key], descending);
		public void Add(string key, bool descending, bool groupBy) => Add(m_band.Columns[key], descending, groupBy);
		public void Insert(int index, UltraGridColumn column, bool descending)
		{
			m_columns.Remove(column);
			m_descending[column] = descending;
			m_columns.Insert(Math.Min(index, m_columns.Count), column);
			Changed();
		}
		public void Remove(UltraGridColumn column)
		{
			if (!m_columns.Remove(column)) return;
			m_descending.Remove(column);
			m_groupBy.Remove(column);
			if (m_live) column.SetSortIndicator(SortIndicator.None);
			Changed();
		}
		public void Remove(string key) { UltraGridColumn c = this[key]; if (c != null) Remove(c); }
		public void Clear()
		{
			if (m_live) foreach (UltraGridColumn c in m_columns) c.SetSortIndicator(SortIndicator.None);
			m_columns.Clear(); m_descending.Clear(); m_groupBy.Clear();
			Changed();
		}
		void Changed()
		{
			if (!m_live) return;
			foreach (UltraGridColumn c in m_columns) c.SetSortIndicator(IsDescending(c) ? SortIndicator.Descending : SortIndicator.Ascending);
			UltraGridLayout layout = m_band.Layout;
			if (layout == null) return;
			if (m_band.Index == 0) { layout.Rows.Sort(); return; }
			foreach (UltraGridRow r in layout.Rows) r.ChildBandsLoaded?.SortRows(m_band);
			layout.Host.OnRowsChanged();
		}
		public IEnumerator<UltraGridColumn> GetEnumerator() => m_columns.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => m_columns.GetEnumerator();
	}
}
