// Stands in for the Infragistics UltraCombo: a ComboBox listing the DisplayMember text of the rows of its
// DataSource (a DisplayLayout like the grid's); with a CheckStateMember, picking an item ticks or clears
// that row and the text lists the ticked rows.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class CheckedListSettings
	{
		public string CheckStateMember { get; set; }
		public EditorWithComboValueSource EditorValueSource { get; set; }
		public ItemCheckArea ItemCheckArea { get; set; }
		public string ListSeparator { get; set; } = ", ";
	}

	public class UltraCombo : ComboBox, IGridHost, System.ComponentModel.ISupportInitialize
	{
		object m_dataSource;
		string m_dataMember;
		UltraGridRow m_selectedRow;
		bool m_filling;

		public UltraCombo()
		{
			DisplayLayout = new UltraGridLayout(this);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event RowSelectedEventHandler RowSelected;

		public UltraGridLayout DisplayLayout { get; }
		public RowsCollection Rows => DisplayLayout.Rows;
		public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public Size PreferredDropDownSize { get; set; }
		public new Size Padding { get; set; }
		public new UltraComboStyle DropDownStyle
		{
			get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown;
			set => base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
		}
		public new object DataSource { get => m_dataSource; set { m_dataSource = value; DisplayLayout.Bind(value, m_dataMember); } }
		public UltraGridRow SelectedRow { get => m_selectedRow; set => SelectRow(value); }
		public UltraGridRow ActiveRow { get => m_selectedRow; set => SelectRow(value); }

		/// <summary>The ValueMember cell of the selected row.</summary>
		public object Value
		{
			get => m_selectedRow == null || string.IsNullOrEmpty(ValueMember) ? m_selectedRow?.ListObject : m_selectedRow.Cells[ValueMember].Value;
			set => SelectRow(string.IsNullOrEmpty(ValueMember) ? Rows.FirstOrDefault(r => Equals(r.ListObject, value)) : Rows.FirstOrDefault(r => Equals(r.Cells[ValueMember].Value, value)));
		}

		public void SetDataBinding(object dataSource, string dataMember)
		{
			m_dataSource = dataSource;
			m_dataMember = dataMember;
			DisplayLayout.Bind(dataSource, dataMember);
		}

		public void ClearSelection()
		{
			if (!string.IsNullOrEmpty(CheckedListSettings.CheckStateMember) && DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].Columns.Exists(CheckedListSettings.CheckStateMember))
				foreach (UltraGridRow r in Rows) r.Cells[CheckedListSettings.CheckStateMember].Value = false;
			SelectRow(null);
		}

		public void BeginInit() { }
		public void EndInit() { }

		string DisplayText(UltraGridRow row) =>
			!string.IsNullOrEmpty(DisplayMember) && row.Band.Columns.Exists(DisplayMember) ? row.Cells[DisplayMember].Text : row.ListObject?.ToString() ?? "";

		bool IsChecked(UltraGridRow row)
		{
			string member = CheckedListSettings.CheckStateMember;
			return !string.IsNullOrEmpty(member) && row.Band.Columns.Exists(member) && row.Cells[member].Value is bool b && b;
		}

		void ShowCheckedText()
		{
			if (string.IsNullOrEmpty(CheckedListSettings.CheckStateMember) || !Rows.First().Band.Columns.Exists(CheckedListSettings.CheckStateMember)) return;
			string text = string.Join(CheckedListSettings.ListSeparator, Rows.Where(IsChecked).Select(DisplayText));
			if (base.DropDownStyle == ComboBoxStyle.DropDownList) { Items.Add(text); SelectedIndex = Items.Count - 1; }
			else Text = text;
		}

		internal void SelectRow(UltraGridRow row)
		{
			m_selectedRow = row;
			m_filling = true;
			try { FillItems(); SelectedIndex = row == null ? -1 : Rows.IndexOf(row); }
			finally { m_filling = false; }
			if (row != null) RowSelected?.Invoke(this, new RowSelectedEventArgs(row));
		}

		void FillItems()
		{
			BeginUpdate();
			Items.Clear();
			foreach (UltraGridRow r in Rows.Where(r => !r.Hidden)) Items.Add(DisplayText(r));
			EndUpdate();
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (m_filling || SelectedIndex < 0 || SelectedIndex >= Rows.VisibleRowCount) return;
			UltraGridRow row = Rows.GetRowAtVisibleIndex(SelectedIndex);
			string member = CheckedListSettings.CheckStateMember;
			if (!string.IsNullOrEmpty(member) && row.Band.Columns.Exists(member))
			{
				row.Cells[member].Value = !IsChecked(row);
				m_filling = true;
				try { FillItems(); ShowCheckedText(); }
				finally { m_filling = false; }
			}
			m_selectedRow = row;
			RowSelected?.Invoke(this, new RowSelectedEventArgs(row));
		}

		#region IGridHost
		void IGridHost.OnInitializeLayout(UltraGridLayout layout) { InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(layout)); }
		void IGridHost.OnInitializeRow(UltraGridRow row, bool reInitialize) { InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize)); }
		void IGridHost.OnRowsChanged()
		{
			if (m_selectedRow != null && m_selectedRow.IsRemoved) m_selectedRow = null;
			m_filling = true;
			try { FillItems(); if (m_selectedRow != null) SelectedIndex = Rows.IndexOf(m_selectedRow); }
			finally { m_filling = false; }
		}
		void IGridHost.OnColumnChanged(UltraGridColumn column) { }
		bool IGridHost.IsRowSelected(UltraGridRow row) => row == m_selectedRow;
		void IGridHost.SelectRow(UltraGridRow row, bool selected) { if (selected) SelectRow(row); else if (row == m_selectedRow) SelectRow(null); }
		UltraGridRow IGridHost.ActiveRow { get => m_selectedRow; set => SelectRow(value); }
		UIElement IGridHost.ElementFromPoint(UIElement parent, Point point) => null;
		#endregion
	}
}
