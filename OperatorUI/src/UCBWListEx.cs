/*
 * Edits a list of phone masks, each tagged white or black, in a list view whose items carry their
 * BWListItem in Tag. SetList loads the list and keeps its TimeStamp. GetList builds a new list
 * from the current items in shown order, with that same stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc;

namespace OperatorUI
{
    /// <summary>
    /// One black/white list of BWListEx: its masks with their list (white or black), a mask to add and
    /// the buttons to add and remove.
    /// </summary>
    public class UCBWListEx : UserControl
    {
        private ListView m_ListView;
        private TextBox m_MaskBox;
        private ComboBox m_TypeBox;
        private Button m_AddButton;
        private Button m_RemoveButton;

        private int m_TimeStamp;

        public UCBWListEx()
        {
            InitializeComponent();
            m_TypeBox.Items.AddRange(new object[] { PhoneNumList.White, PhoneNumList.Black });
            // Index 0 is White, so a new mask goes to the white list unless the user changes it.
            m_TypeBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the list read from the database
        /// </summary>
        public void SetList(BWPhoneList _list)
        {
            m_TimeStamp = _list.TimeStamp;
            m_ListView.Items.Clear();
            foreach (BWListItem item in _list.BWList)
                AddItem(item);
        }

        /// <summary>
        /// The list as edited, with the version it was read at
        /// </summary>
        public BWPhoneList GetList()
        {
            // The stamp is returned as it was read, even after edits.
            return new BWPhoneList(m_ListView.Items.Cast<ListViewItem>().Select(x => (BWListItem)x.Tag).ToList(), m_TimeStamp);
        }

        private void AddItem(BWListItem _item)
        {
            m_ListView.Items.Add(new ListViewItem(new[] { _item.PhoneMask, _item.ListType.ToString() }) { Tag = _item });
        }

        private void m_AddButton_Click(object sender, EventArgs e)
        {
            string mask = m_MaskBox.Text.Trim();
            if (mask.Length == 0)
                return;
            // A mask may appear only once across both lists. The check compares the trimmed text
            // only, case-sensitive, whatever type is chosen.
            if (m_ListView.Items.Cast<ListViewItem>().Any(x => ((BWListItem)x.Tag).PhoneMask == mask))
            {
                MessageBox.Show(Localization.UCBWListEx_error_maskAlreadyExists);
                return;
            }
            AddItem(new BWListItem(mask, (PhoneNumList)m_TypeBox.SelectedItem));
            m_MaskBox.Clear();
        }

        private void m_RemoveButton_Click(object sender, EventArgs e)
        {
            // The selected items are copied first, because removing from the collection while
            // enumerating it would throw.
            foreach (ListViewItem item in m_ListView.Items.Cast<ListViewItem>().Where(x => x.Selected).ToList())
                m_ListView.Items.Remove(item);
        }

        private void InitializeComponent()
        {
            this.m_ListView = new ListView();
            this.m_MaskBox = new TextBox();
            this.m_TypeBox = new ComboBox();
            this.m_AddButton = new Button();
            this.m_RemoveButton = new Button();
            this.SuspendLayout();
            // 
            // m_ListView
            // 
            this.m_ListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_ListView.Columns.Add("Mask", 120);
            this.m_ListView.Columns.Add("List", 60);
            this.m_ListView.FullRowSelect = true;
            this.m_ListView.HideSelection = false;
            this.m_ListView.Location = new System.Drawing.Point(0, 28);
            this.m_ListView.Size = new System.Drawing.Size(250, 150);
            this.m_ListView.View = View.Details;
            // 
            // m_MaskBox
            // 
            this.m_MaskBox.Location = new System.Drawing.Point(0, 2);
            this.m_MaskBox.Size = new System.Drawing.Size(100, 20);
            // 
            // m_TypeBox
            // 
            this.m_TypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_TypeBox.Location = new System.Drawing.Point(104, 2);
            this.m_TypeBox.Size = new System.Drawing.Size(64, 20);
            // 
            // m_AddButton
            // 
            this.m_AddButton.Location = new System.Drawing.Point(172, 1);
            this.m_AddButton.Size = new System.Drawing.Size(38, 22);
            this.m_AddButton.Text = "+";
            this.m_AddButton.Click += new EventHandler(this.m_AddButton_Click);
            // 
            // m_RemoveButton
            // 
            this.m_RemoveButton.Location = new System.Drawing.Point(212, 1);
            this.m_RemoveButton.Size = new System.Drawing.Size(38, 22);
            this.m_RemoveButton.Text = "-";
            this.m_RemoveButton.Click += new EventHandler(this.m_RemoveButton_Click);
            // 
            // UCBWListEx
            // 
            this.Controls.Add(this.m_ListView);
            this.Controls.Add(this.m_MaskBox);
            this.Controls.Add(this.m_TypeBox);
            this.Controls.Add(this.m_AddButton);
            this.Controls.Add(this.m_RemoveButton);
            this.Name = "UCBWListEx";
            this.Size = new System.Drawing.Size(250, 180);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
