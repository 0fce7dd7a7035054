using System;
using System.Drawing;
using System.Windows.Forms;
using QMCommon.BasicControls;

namespace TimeControls
{
    /// <summary>
    /// Панель над списком операторов таймлайна: поиск по имени и порядок сортировки
    /// </summary>
    public class OperatorSheduleManage : UserControl
    {
        private const Int32 SortButtonWidth = 24;
        private const Int32 MinFilterWidth = 100;

        private UCGridFilterBox m_filterBox;
        private Button m_sortButton;
        private Boolean m_sort = true;

        /// <summary>
        /// Порядок сортировки изменен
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
        /// Поиск оператора по имени
        /// </summary>
        public UCGridFilterBox FilterBox
        {
            get { return m_filterBox; }
        }

        /// <summary>
        /// true - по возрастанию имени, false - по убыванию
        /// </summary>
        public Boolean Sort
        {
            get { return m_sort; }
        }

        /// <summary>
        /// Наименьшая ширина, при которой панель видна целиком
        /// </summary>
        public Int32 MinWidth
        {
            get { return Left + MinFilterWidth + SortButtonWidth + Left; }
        }

        /// <summary>
        /// Подгоняет ширину панели под колонку имен шириной _width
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
