/*
 * Combo box that keeps its own filter text. Each printable key appends to it, Backspace removes
 * the last character and Esc clears it, and ApplyFilter hides every row whose display text does
 * not contain the filter. Leaving the control clears the filter and shows all rows again.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace QMCommon.BasicControls
{
    /// <summary>
    /// UltraCombo, в котором набор текста оставляет в списке только строки, чей текст (DisplayMember) содержит набранное
    /// (без учёта регистра); Backspace стирает букву, Esc и уход с контрола снимают фильтр.
    /// </summary>
    public class UCFilteredComboBox : UltraCombo
    {
        private string m_Filter = "";

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Keys already handled by the base control or its handlers leave the filter alone.
            if (e.Handled)
                return;
            if (e.KeyChar == '\b')
                m_Filter = m_Filter.Length > 0 ? m_Filter.Substring(0, m_Filter.Length - 1) : "";
            else if (e.KeyChar == (char)Keys.Escape)
                m_Filter = "";
            else if (!char.IsControl(e.KeyChar))
                m_Filter += e.KeyChar;
            else
                return;
            ApplyFilter();
            // Marks the key handled so the combo does not also process the character itself.
            e.Handled = true;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (m_Filter.Length > 0)
            {
                m_Filter = "";
                ApplyFilter();
            }
        }

        private void ApplyFilter()
        {
            foreach (UltraGridRow row in Rows)
            {
                // Uses the DisplayMember cell when that column exists, otherwise the row's list
                // object text.
                string text = !string.IsNullOrEmpty(DisplayMember) && row.Band.Columns.Exists(DisplayMember) ?
                    row.Cells[DisplayMember].Text : (row.ListObject != null ? row.ListObject.ToString() : "");
                // An empty filter shows every row; otherwise matching is a substring test in the
                // current culture, ignoring case.
                row.Hidden = m_Filter.Length > 0 && (text ?? "").IndexOf(m_Filter, StringComparison.CurrentCultureIgnoreCase) < 0;
            }
        }
    }
}
