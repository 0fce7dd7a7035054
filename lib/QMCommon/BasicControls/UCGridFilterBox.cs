/*
 * Search box with a result label for an UltraGrid. Every text change reruns Search. When
 * SearchOverride has handlers, the trimmed text goes to them and nothing else happens. Otherwise,
 * once Initialize has set the grid, each row stays visible only if a visible cell contains the
 * text, and the label shows shown/total counts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using MMiscLib;

namespace QMCommon.BasicControls
{
    /// <summary>
    /// Строка поиска над сеткой: набранный текст оставляет видимыми только строки сетки, в видимых ячейках которых
    /// он встречается (без учёта регистра), и показывает "найдено/всего". Если на SearchOverride подписаны,
    /// сетку фильтрует подписчик, а поле только передаёт ему текст.
    /// </summary>
    public class UCGridFilterBox : UserControl
    {
        public event EventHandler<EventArgs<string>> SearchOverride;

        private TextBox m_Search;
        private Label m_Details;
        private UltraGrid m_Grid;

        public UCGridFilterBox()
        {
            m_Search = new TextBox();
            m_Search.Dock = DockStyle.Fill;
            // Filters on every keystroke, with no delay.
            m_Search.TextChanged += delegate { Search(); };
            m_Details = new Label();
            m_Details.Dock = DockStyle.Right;
            m_Details.AutoSize = true;
            m_Details.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // The fill box is added before the right-docked label, so the label takes its edge
            // first and the box fills the rest.
            Controls.Add(m_Search);
            Controls.Add(m_Details);
            Height = m_Search.PreferredHeight;
        }

        /// <summary>Сетка, которую фильтрует поле (текущий текст применяется сразу).</summary>
        public void Initialize(UltraGrid _grid)
        {
            m_Grid = _grid;
            // Applies any text already typed to the new grid immediately.
            Search();
        }

        [DefaultValue("")]
        public string SearchString
        {
            get { return m_Search.Text; }
            // Null becomes an empty string; the change fires TextChanged and so reruns Search.
            set { m_Search.Text = value ?? ""; }
        }

        [DefaultValue("")]
        public string SearchResultsDetails
        {
            get { return m_Details.Text; }
            set { m_Details.Text = value; }
        }

        /// <summary>Поле поиска в фокусе (пользователь набирает текст).</summary>
        [Browsable(false)]
        public bool SearchBoxFocused
        {
            get { return m_Search.Focused; }
        }

        private void Search()
        {
            string text = m_Search.Text.Trim();
            if (SearchOverride != null)
            {
                // With handlers present, the grid's rows and the counts label are left to them.
                SearchOverride(this, new EventArgs<string>(text));
                return;
            }
            if (m_Grid == null)
                return;

            int total = 0;
            int shown = 0;
            foreach (UltraGridRow row in m_Grid.Rows)
            {
                total++;
                row.Hidden = text.Length > 0 && !Matches(row, text);
                if (!row.Hidden)
                    shown++;
            }
            // For example "3/10" when 3 of 10 rows match; empty text clears the label.
            SearchResultsDetails = text.Length > 0 ? string.Format("{0}/{1}", shown, total) : "";
        }

        private static bool Matches(UltraGridRow _row, string _text)
        {
            foreach (UltraGridCell cell in _row.Cells)
            {
                // Hidden columns never count as a match, so a match only in a hidden column still
                // hides the row.
                if (!cell.Column.Hidden && cell.Text != null && cell.Text.IndexOf(_text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }
    }
}
