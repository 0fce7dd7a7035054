/*
 * Lets the user build a multi-column sort: columns move from the left list to the right one, which
 * holds them in priority order, and each can be flipped between ascending and descending.
 * m_sortedColumns is the list that counts, and the right list box is rebuilt from it after every
 * change. Renumber keeps each column's SortOrder equal to its 1-based position before raising
 * OnSortingChanged. Setting AllColumns is how the control is loaded: it lists only the columns not
 * already sorted and redraws both sides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NetUIResources;
using NetUtils;

namespace OperatorUI
{
    /// <summary>
    /// Sort order of the calls on the filter tab: the columns available for sorting (AllColumns), and
    /// the ones chosen in order (SortedColumns), each ascending or descending.
    /// </summary>
    public class UCFilterSortingOrder : UserControl, IReadableProperty, IComponentControl
    {
        public delegate void SortingChangedDelegate();

        /// <summary>
        /// The sort order changed
        /// </summary>
        public event SortingChangedDelegate OnSortingChanged;

        /// <summary>
        /// Sort columns in priority order. Callers share this list through SortedColumns, so their
        /// changes show only after AllColumns is set.
        /// </summary>
        private readonly List<UltraColumnInfo> m_sortedColumns = new List<UltraColumnInfo>();
        private ListBox lbAll;
        private ListBox lbSorted;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private Button btnAscDesc;

        public UCFilterSortingOrder()
        {
            lbAll = new ListBox { Dock = DockStyle.Left, Width = 200, IntegralHeight = false, FormattingEnabled = true };
            lbSorted = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 110, FlowDirection = FlowDirection.TopDown };
            btnAdd = new Button { Text = ">", Width = 100 };
            btnRemove = new Button { Text = "<", Width = 100 };
            btnUp = new Button { Text = ResStringLoader.LoadString("UCFilterSortingOrder_Up"), Width = 100 };
            btnDown = new Button { Text = ResStringLoader.LoadString("UCFilterSortingOrder_Down"), Width = 100 };
            btnAscDesc = new Button { Text = ResStringLoader.LoadString("UCFilterSortingOrder_AscDesc"), Width = 100 };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRemove, btnUp, btnDown, btnAscDesc });
            Controls.Add(lbSorted);
            Controls.Add(buttons);
            // Added last, so it docks first at the far left; then the button panel docks, and the
            // sorted list fills the rest.
            Controls.Add(lbAll);
            lbAll.Format += (s, e) => e.Value = ResStringLoader.LoadString(((UltraColumnInfo)e.ListItem).Name);
            // Shows the name with its direction caption. Format runs when items are drawn, so a
            // changed direction shows only after FillSorted re-adds the items.
            lbSorted.Format += (s, e) => e.Value = ColumnText((UltraColumnInfo)e.ListItem);
            btnAdd.Click += (s, e) => AddSelected();
            btnRemove.Click += (s, e) => RemoveSelected();
            btnUp.Click += (s, e) => MoveSelected(-1);
            btnDown.Click += (s, e) => MoveSelected(1);
            btnAscDesc.Click += (s, e) => ToggleSelected();
            lbAll.DoubleClick += (s, e) => AddSelected();
            lbSorted.DoubleClick += (s, e) => ToggleSelected();
        }

        /// <summary>
        /// The sort columns in order (the caller changes the list, then sets AllColumns)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<UltraColumnInfo> SortedColumns
        {
            get { return m_sortedColumns; }
        }

        /// <summary>
        /// Columns not yet taking part in the sorting
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<UltraColumnInfo> AllColumns
        {
            get { return lbAll.Items.Cast<UltraColumnInfo>().ToList(); }
            set
            {
                lbAll.Items.Clear();
                // Columns already in the sort order are left out, so no column appears on both
                // sides.
                if (value != null)
                    lbAll.Items.AddRange(value.Where(x => !m_sortedColumns.Contains(x)).Cast<object>().ToArray());
                FillSorted();
                FireSortingChanged();
            }
        }

        /// <summary>
        /// Number of sort columns
        /// </summary>
        [DefaultValue(0)]
        public int SelectedCount
        {
            get { return m_sortedColumns.Count; }
            // Writes are ignored; the value always follows the sort list.
            set { }
        }

        public string TextDescription
        {
            get
            {
                var sb = new StringBuilder();
                foreach (UltraColumnInfo column in m_sortedColumns)
                {
                    if (sb.Length > 0)
                        sb.AppendLine();
                    // Puts each column on its own line after three spaces, in priority order.
                    sb.Append("   ").Append(ColumnText(column));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// No sorting set: all columns go back to the available ones
        /// </summary>
        public void Reset()
        {
            // Collected before clearing, because AllColumns filters out sorted columns and would
            // otherwise drop them.
            var all = AllColumns.Concat(m_sortedColumns).ToList();
            m_sortedColumns.Clear();
            AllColumns = all;
        }

        private static string ColumnText(UltraColumnInfo _column)
        {
            return string.Format("{0} ({1})", ResStringLoader.LoadString(_column.Name),
                                 _column.Ascending ? ResStringLoader.LoadString("FormCallsFilterTabbed_SortAsc") : ResStringLoader.LoadString("FormCallsFilterTabbed_SortDesc"));
        }

        private void FillSorted()
        {
            // The same objects are re-added, so the previous selection can be restored.
            object selected = lbSorted.SelectedItem;
            lbSorted.Items.Clear();
            lbSorted.Items.AddRange(m_sortedColumns.Cast<object>().ToArray());
            if (selected != null && lbSorted.Items.Contains(selected))
                lbSorted.SelectedItem = selected;
        }

        private void Renumber()
        {
            // Columns [A, B, C] get SortOrder 1, 2 and 3.
            for (int i = 0; i < m_sortedColumns.Count; i++)
                m_sortedColumns[i].SortOrder = i + 1;
            FillSorted();
            FireSortingChanged();
        }

        private void AddSelected()
        {
            var column = lbAll.SelectedItem as UltraColumnInfo;
            if (column == null)
                return;
            lbAll.Items.Remove(column);
            m_sortedColumns.Add(column);
            Renumber();
            // Selected after Renumber, so the new column is highlighted, ready for Up, Down or a
            // direction change.
            lbSorted.SelectedItem = column;
        }

        private void RemoveSelected()
        {
            var column = lbSorted.SelectedItem as UltraColumnInfo;
            if (column == null)
                return;
            m_sortedColumns.Remove(column);
            // A removed column gets SortOrder 0, while sorted ones have 1 and up; it is appended
            // to the end of the left list.
            column.SortOrder = 0;
            lbAll.Items.Add(column);
            Renumber();
        }

        private void MoveSelected(int _step)
        {
            var column = lbSorted.SelectedItem as UltraColumnInfo;
            if (column == null)
                return;
            // With [A, B, C] and B selected, Up gives index 0: B is removed and reinserted there,
            // giving [B, A, C] with orders 1, 2, 3. Moving the first column up or the last one
            // down does nothing.
            int index = m_sortedColumns.IndexOf(column) + _step;
            if (index < 0 || index >= m_sortedColumns.Count)
                return;
            m_sortedColumns.Remove(column);
            m_sortedColumns.Insert(index, column);
            Renumber();
        }

        private void ToggleSelected()
        {
            var column = lbSorted.SelectedItem as UltraColumnInfo;
            if (column == null)
                return;
            // Renumber is called even though the order is unchanged, to redraw the caption and
            // raise the event.
            column.Ascending = !column.Ascending;
            Renumber();
        }

        private void FireSortingChanged()
        {
            if (OnSortingChanged != null)
                OnSortingChanged();
        }
    }
}
