// Stands in for the Infragistics UltraCombo: a ComboBox fills the control and lists the DisplayMember text
// of the rows of its DataSource (a DisplayLayout like the grid's); with a CheckStateMember, picking an item
// ticks or clears that row and the text lists the ticked rows.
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

	public class UltraCombo : UltraGridBase
	{
		readonly ComboBox m_combo = new ComboBox { Dock = DockStyle.Fill };
		UltraGridRow m_selectedRow;
		bool m_filling;

		public UltraCombo()
		{
			Controls.Add(m_combo);
			Height = m_combo.Height;
			m_combo.SelectedIndexChanged += OnPicked;
			m_combo.TextChanged += (s, e) => OnTextChanged(e);
		}

		public event RowSelectedEventHandler RowSelected;

		public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
		/// <summary>
		/// DisplayStyle and PreferredDropDownSize are only stored in this stub and never change the
		/// combo's look or its drop-down's size, unlike Infragistics, where they set the edit
		/// portion's drawing style and the drop-down's size.
		/// </summary>
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public Size PreferredDropDownSize { get; set; }
		public int DropDownWidth { get { return m_combo.DropDownWidth; } set { if (value > 0) m_combo.DropDownWidth = value; } }
		public new Size Padding { get; set; }
		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }
		public override string Text { get => m_combo.Text; set => m_combo.Text = value; }
		public UltraComboStyle DropDownStyle
		{
			get => m_combo.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown;
			set => m_combo.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
		}
		public override UltraGridRow ActiveRow { get => m_selectedRow; set => Select(value); }

		/// <summary>The ValueMember cell of the selected row.</summary>
		public object Value
		{
			get => m_selectedRow == null || string.IsNullOrEmpty(ValueMember) ? m_selectedRow?.ListObject : m_selectedRow.Cells[ValueMember].Value;
			set => Select(Rows.FirstOrDefault(r => Equals(string.IsNullOrEmpty(ValueMember) ? r.ListObject : r.Cells[ValueMember].Value, value)));
		}

		public void ClearSelection()
		{
			if (HasCheckColumn) foreach (UltraGridRow r in Rows) r.Cells[CheckedListSettings.CheckStateMember].Value = false;
			Select(null);
			if (HasCheckColumn) ShowCheckedText();
		}

		bool HasCheckColumn => !string.IsNullOrEmpty(CheckedListSettings.CheckStateMember) && DisplayLayout.Bands.Count > 0
			&& DisplayLayout.Bands[0].Columns.Exists(CheckedListSettings.CheckStateMember);

		string DisplayText(UltraGridRow row) =>
			!string.IsNullOrEmpty(DisplayMember) && row.Band.Columns.Exists(DisplayMember) ? row.Cells[DisplayMember].Text : row.ListObject?.ToString() ?? "";

		bool IsChecked(UltraGridRow row) => HasCheckColumn && row.Cells[CheckedListSettings.CheckStateMember].Value is bool b && b;

		/// <summary>The ticked rows' texts joined, as the last item (a drop-down list shows only its items).</summary>
		void ShowCheckedText()
		{
			m_filling = true;
			try
			{
				FillItems();
				m_combo.Items.Add(string.Join(CheckedListSettings.ListSeparator, Rows.Where(IsChecked).Select(DisplayText)));
				m_combo.SelectedIndex = m_combo.Items.Count - 1;
			}
			finally { m_filling = false; }
		}

		void Select(UltraGridRow row)
		{
			m_selectedRow = row;
			m_filling = true;
			try { FillItems(); m_combo.SelectedIndex = row == null || row.Hidden ? -1 : row.VisibleIndex; }
			finally { m_filling = false; }
			if (row != null) RowSelected?.Invoke(this, new RowSelectedEventArgs(row));
		}

		void FillItems()
		{
			m_combo.BeginUpdate();
			m_combo.Items.Clear();
			foreach (UltraGridRow r in Rows.Where(r => !r.Hidden)) m_combo.Items.Add(DisplayText(r));
			m_combo.EndUpdate();
		}

		void OnPicked(object sender, EventArgs e)
		{
			if (m_filling || m_combo.SelectedIndex < 0 || m_combo.SelectedIndex >= Rows.VisibleRowCount) return;
			UltraGridRow row = Rows.GetRowAtVisibleIndex(m_combo.SelectedIndex);
			m_selectedRow = row;
			if (HasCheckColumn)
			{
				// ItemCheckArea and EditorValueSource are ignored here: a pick anywhere on an item
				// flips its tick, and the plain list draws no check boxes, unlike Infragistics,
				// whose drop-down grid shows the CheckStateMember column as a check box per row.
				row.Cells[CheckedListSettings.CheckStateMember].Value = !IsChecked(row);
				ShowCheckedText();
			}
			RowSelected?.Invoke(this, new RowSelectedEventArgs(row));
		}

		#region UltraGridBase
		internal override void OnRowsChanged()
		{
			if (m_selectedRow != null && m_selectedRow.IsRemoved) m_selectedRow = null;
			if (HasCheckColumn) { ShowCheckedText(); return; }
			m_filling = true;
			try { FillItems(); if (m_selectedRow != null && !m_selectedRow.Hidden) m_combo.SelectedIndex = m_selectedRow.VisibleIndex; }
			finally { m_filling = false; }
		}
		internal override bool IsRowSelected(UltraGridRow row) => row == m_selectedRow;
		internal override void SelectRow(UltraGridRow row, bool selected) { if (selected) Select(row); else if (row == m_selectedRow) Select(null); }
		#endregion
	}
}
