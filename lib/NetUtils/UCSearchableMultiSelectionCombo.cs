using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Список с выбором нескольких значений: в поле - отмеченные через запятую, в выпадающей части - строка поиска
    /// и список с флажками. DataChanged - отметки изменил пользователь.
    /// </summary>
    public class UCSearchableMultiSelectionCombo : UserControl
    {
        public delegate void DelegateDataChanged();
        public event DelegateDataChanged DataChanged;

        private TextBox m_Text;
        private Button m_DropButton;
        private CheckedListBox m_List;
        private TextBox m_Search;
        private ToolStripDropDown m_DropDown;
        private bool m_Updating = false;

        public UCSearchableMultiSelectionCombo()
        {
            m_Text = new TextBox();
            m_Text.ReadOnly = true;
            m_Text.Dock = DockStyle.Fill;
            m_Text.Click += delegate { ShowDropDown(); };
            m_DropButton = new Button();
            m_DropButton.Text = "▼";
            m_DropButton.Width = 20;
            m_DropButton.Dock = DockStyle.Right;
            m_DropButton.Click += delegate { ShowDropDown(); };
            Controls.Add(m_Text);
            Controls.Add(m_DropButton);

            m_Search = new TextBox();
            m_Search.Dock = DockStyle.Top;
            m_Search.TextChanged += OnSearchTextChanged;
            m_List = new CheckedListBox();
            m_List.CheckOnClick = true;
            m_List.Dock = DockStyle.Fill;
            m_List.IntegralHeight = false;
            m_List.ItemCheck += OnItemCheck;
            Panel panel = new Panel();
            panel.Size = new System.Drawing.Size(200, 180);
            panel.Controls.Add(m_List);
            panel.Controls.Add(m_Search);
            ToolStripControlHost host = new ToolStripControlHost(panel);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            host.Size = panel.Size;
            m_DropDown = new ToolStripDropDown();
            m_DropDown.Padding = Padding.Empty;
            m_DropDown.Items.Add(host);
            m_DropDown.Closed += delegate { UpdateText(); };

            Height = m_Text.PreferredHeight;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CheckedListBox.ObjectCollection Items
        {
            get { return m_List.Items; }
        }

        /// <summary>Отмеченные значения; присваивание отмечает ровно их (null - ничего).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArrayList CheckedItems
        {
            get { return new ArrayList(m_List.CheckedItems); }
            set
            {
                m_Updating = true;
                try
                {
                    for (int i = 0; i < m_List.Items.Count; i++)
                        m_List.SetItemChecked(i, value != null && value.Contains(m_List.Items[i]));
                }
                finally
                {
                    m_Updating = false;
                }
                UpdateText();
            }
        }

        /// <summary>Показывает в поле отмеченные значения.</summary>
        public void UpdateText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (object item in m_List.CheckedItems)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                sb.Append(m_List.GetItemText(item));
            }
            m_Text.Text = sb.ToString();
        }

        private void ShowDropDown()
        {
            if (!Enabled)
                return;
            m_DropDown.Items[0].Width = Math.Max(Width, 200);
            m_Search.Text = "";
            m_DropDown.Show(this, 0, Height);
            m_Search.Focus();
        }

        /// <summary>Выделяет первое значение, содержащее набранный текст.</summary>
        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            string text = m_Search.Text.Trim();
            if (text.Length == 0)
                return;
            for (int i = 0; i < m_List.Items.Count; i++)
            {
                if (m_List.GetItemText(m_List.Items[i]).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    m_List.SelectedIndex = i;
                    break;
                }
            }
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_Updating || !IsHandleCreated)
                return;
            // ItemCheck приходит до смены отметки: текст и событие - после неё.
            BeginInvoke(new MethodInvoker(delegate
            {
                UpdateText();
                if (DataChanged != null)
                    DataChanged();
            }));
        }
    }
}
