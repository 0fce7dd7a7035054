using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace NetUtils
{
    /// <summary>
    /// Настройка колонок сетки Grid: какие показывать (флажки) и в каком порядке (Вверх / Вниз).
    /// Колонки с ключами из IgnoredKeys не предлагаются. OK применяет настройку к первой полосе сетки.
    /// </summary>
    public class FormUltraGridCustomization : Form
    {
        private UltraGrid m_Grid;
        private List<string> m_IgnoredKeys = new List<string>();
        private CheckedListBox m_Columns;
        private Button m_Up;
        private Button m_Down;
        private Button m_OK;
        private Button m_Cancel;

        /// <summary>Колонка в списке.</summary>
        private class ColumnItem
        {
            public UltraGridColumn Column;
            public override string ToString()
            {
                string caption = Column.Header.Caption;
                return string.IsNullOrEmpty(caption) ? Column.Key : caption;
            }
        }

        public FormUltraGridCustomization()
        {
            Text = "Настройка колонок";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 360);

            m_Columns = new CheckedListBox();
            m_Columns.CheckOnClick = true;
            m_Columns.IntegralHeight = false;
            m_Columns.SetBounds(8, 8, 210, 310);
            m_Columns.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Up = CreateButton("Вверх", 226, 8);
            m_Down = CreateButton("Вниз", 226, 40);
            m_OK = CreateButton("OK", 146, 326);
            m_Cancel = CreateButton("Отмена", 226, 326);
            m_OK.Anchor = m_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_Up.Click += delegate { MoveSelected(-1); };
            m_Down.Click += delegate { MoveSelected(1); };
            m_OK.Click += delegate { Apply(); DialogResult = DialogResult.OK; };
            m_Cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = m_OK;
            CancelButton = m_Cancel;
            Controls.AddRange(new Control[] { m_Columns, m_Up, m_Down, m_OK, m_Cancel });
        }

        private Button CreateButton(string _text, int _x, int _y)
        {
            Button button = new Button();
            button.Text = _text;
            button.SetBounds(_x, _y, 85, 25);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            return button;
        }

        public UltraGrid Grid
        {
            get { return m_Grid; }
            set { m_Grid = value; }
        }

        public List<string> IgnoredKeys
        {
            get { return m_IgnoredKeys; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Columns.Items.Clear();
            if (m_Grid == null || m_Grid.DisplayLayout.Bands.Count == 0)
                return;
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in m_Grid.DisplayLayout.Bands[0].Columns)
            {
                if (!m_IgnoredKeys.Contains(column.Key))
                    columns.Add(column);
            }
            columns.Sort((x, y) => x.Header.VisiblePosition.CompareTo(y.Header.VisiblePosition));
            foreach (UltraGridColumn column in columns)
            {
                ColumnItem item = new ColumnItem();
                item.Column = column;
                m_Columns.Items.Add(item, !column.Hidden);
            }
        }

        private void MoveSelected(int _step)
        {
            int index = m_Columns.SelectedIndex;
            int target = index + _step;
            if (index < 0 || target < 0 || target >= m_Columns.Items.Count)
                return;
            object item = m_Columns.Items[index];
            bool isChecked = m_Columns.GetItemChecked(index);
            m_Columns.Items.RemoveAt(index);
            m_Columns.Items.Insert(target, item);
            m_Columns.SetItemChecked(target, isChecked);
            m_Columns.SelectedIndex = target;
        }

        /// <summary>Видимость и порядок колонок - как в списке.</summary>
        private void Apply()
        {
            for (int i = 0; i < m_Columns.Items.Count; i++)
            {
                UltraGridColumn column = ((ColumnItem)m_Columns.Items[i]).Column;
                column.Hidden = !m_Columns.GetItemChecked(i);
                column.Header.VisiblePosition = i;
            }
        }
    }
}
