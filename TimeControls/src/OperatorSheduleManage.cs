using System;
using System.Drawing;
using System.Windows.Forms;
using QMCommon.BasicControls;

namespace TimeControls
{
    /// <summary>
    /// The panel above the timeline's operators list: search by name and the sort order
    /// </summary>
    public class OperatorSheduleManage : UserControl
    {
        private const Int32 SortButtonWidth = 24;
        private const Int32 MinFilterWidth = 100;

        private UCGridFilterBox m_filterBox;
        private Button m_sortButton;
        private Boolean m_sort = true;

        /// <summary>
        /// The sort order changed
        /// </summary>
        public event EventHandler SortChanged;

        public OperatorSheduleManage()
        {
            m_filterBox = new UCGridFilterBox();
            m_filterBox.Dock = DockStyle.Fill;
            m_filterBox.MouseMove += (sender, e) => OnMouseMove(e);

            m_sortButton = new Button();
            m_sortButton.Dock = DockStyle.Right;
            m_sortButton.Width = SortButtonWidth;
            m_sortButton.FlatStyle = FlatStyle.Flat;
            m_sortButton.Click += SortButton_Click;
            m_sortButton.MouseMove += (sender, e) => OnMouseMove(e);

            Controls.Add(m_filterBox);
            Controls.Add(m_sortButton);
            Height = m_filterBox.Height;
            UpdateSortButton();
        }

        /// <summary>
        /// Search for an operator by name
        /// </summary>
        public UCGridFilterBox FilterBox
        {
            get { return m_filterBox; }
        }

        /// <summary>
        /// true - by name ascending, false - descending
        /// </summary>
        public Boolean Sort
        {
            get { return m_sort; }
        }

        /// <summary>
        /// The least width at which the panel is seen whole
        /// </summary>
        public Int32 MinWidth
        {
            get { return Left + MinFilterWidth + SortButtonWidth + Left; }
        }

        /// <summary>
        /// Fits the panel's width to a names column _width wide
        /// </summary>
        public void ResizeFilter(Int32 _width)
        {
            Width = Math.Max(MinFilterWidth + SortButtonWidth, _width - 2 * Left);
        }

        private void SortButton_Click(object sender, EventArgs e)
        {
            m_sort = !m_sort;
            UpdateSortButton();
            EventHandler handler = SortChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void UpdateSortButton()
        {
            m_sortButton.Text = m_sort ? "\u25B2" : "\u25BC";
        }
    }
}
