/*
 * Lets the user build a keyword filter expression in two stages: keywords typed or picked in the
 * combo are collected into the current group list, and a finished group moves into the summary
 * list wrapped in parentheses. In both lists every entry after the first is prefixed with the
 * current operator, "&&" or "||", which the operator buttons toggle. The caller sets
 * KeywordsFilterText before showing the form; on load it is parsed into summary rows, and Apply
 * joins the rows back into that property and sets DialogResult to OK. Removing a summary row puts
 * its keywords back into the group list for editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using NetUIResources;

namespace OperatorUI
{
    public partial class FormKeywordsFilterWizard : Form
    {
        /// <summary>
        /// Filter expression exchanged with the caller; parsed on load and rewritten only by Apply.
        /// </summary>
        private string m_KeywordsFilterText = "";
        /// <summary>
        /// false selects "||" between keywords inside a group; true selects "&amp;&amp;".
        /// </summary>
        private bool m_KeywordAddOperator = false;
        /// <summary>
        /// Operator placed between groups; starts as true, so groups are joined with "&amp;&amp;"
        /// by default.
        /// </summary>
        private bool m_GroupAddOperator = true;

        #region Открытые свойства

        public string KeywordsFilterText
        {
            get { return m_KeywordsFilterText; }
            set { m_KeywordsFilterText = value; }
        }

        #endregion

        #region Подготовка текста ключевых слов

        /// <summary>
        /// Joins summary rows with single spaces; rows already carry their leading operator, so
        /// rows ("a") and &amp;&amp; ("b") yield ("a") &amp;&amp; ("b"). With exactly one row the
        /// outer parentheses are stripped: ("a" || "b") becomes "a" || "b".
        /// </summary>
        private void SaveKeywordsFilterText()
        {
            m_KeywordsFilterText = "";
            foreach (ListViewItem item in lvSummary.Items)
            {
                m_KeywordsFilterText += item.Text;
                m_KeywordsFilterText += " ";
            }
            m_KeywordsFilterText = m_KeywordsFilterText.Trim();
            if (lvSummary.Items.Count == 1)
            {
                // Trim with a character set removes every leading and trailing parenthesis, not
                // just one pair.
                m_KeywordsFilterText = m_KeywordsFilterText.Trim("()".ToCharArray());
            }
        }

        /// <summary>
        /// Reverses SaveKeywordsFilterText by splitting the stored text into summary rows; null or
        /// blank text leaves the list empty.
        /// </summary>
        private void LoadKeywordsFilterText()
        {
            lvSummary.Items.Clear();
            if (m_KeywordsFilterText == null)
            {
                return;
            }
            m_KeywordsFilterText = m_KeywordsFilterText.Trim();
            if (m_KeywordsFilterText.Length == 0)
            {
                return;
            }
            int start = 0;
            int end = m_KeywordsFilterText.IndexOf('(', start);
            // Text without any '(' is a single group that was saved without its parentheses, so
            // they are restored here.
            if (end == -1)
            {
                lvSummary.Items.Add(new ListViewItem("(" + m_KeywordsFilterText + ")"));
                return;
            }
            // Each row runs from the current position through the next ')', so the operator
            // between groups lands at the start of the following row: ("a") && ("b") gives ("a")
            // and && ("b"). Text before the first '(' is dropped.
            start = end;
            end = m_KeywordsFilterText.IndexOf(')', end);
            while (end != -1)
            {
                string groupRow = m_KeywordsFilterText.Substring(start, ((end + 1) - start));
                if ((groupRow != null) && (groupRow.Trim().Length != 0))
                {
                    lvSummary.Items.Add(new ListViewItem(groupRow.Trim()));
                }
                start = end + 1;
                end = m_KeywordsFilterText.IndexOf(')', start);
            }
        }

        #endregion

        #region Техничесие функции

        /// <summary>
        /// Maps the flag to its formula token: true gives "&amp;&amp;", false gives "||".
        /// </summary>
        private string FormulaOperand(bool operand)
        {
            if (!operand)
            {
                return "||";
            }
            return "&&";
        }

        /// <summary>
        /// Button caption for the current operator, loaded from the resource strings.
        /// </summary>
        private string LocalizedTextOperand(bool operand)
        {
            return ResStringLoader.LoadString(operand ? "LogicOperand_AND" : "LogicOperand_OR");
        }

        #endregion

        #region Свойства, заменяющие блоки кода

        private string KeywordAddOperator
        {
            get { return FormulaOperand(m_KeywordAddOperator); }
        }

        private string GroupAddOperator
        {
            get { return FormulaOperand(m_GroupAddOperator); }
        }
        #endregion

        #region Обновление состояния кнопок формы
        /// <summary>
        /// Refreshes the keyword operator caption and enables Remove only while a keyword is
        /// selected.
        /// </summary>
        private void UpdateKeywordButtons()
        {
            btnKeywordAddOperator.Text = LocalizedTextOperand(m_KeywordAddOperator);
            btnKeywordRemove.Enabled = ((lvGroup.SelectedItems != null) && (lvGroup.SelectedItems.Count != 0));            
        }

        private void UpdateGroupButtons()
        {
            // A group can be added only when it holds at least one keyword.
            btnGroupAdd.Enabled = ((lvGroup.Items != null) && (lvGroup.Items.Count != 0));
            btnGroupAddOperator.Text = LocalizedTextOperand(m_GroupAddOperator);
            btnGroupRemove.Enabled = ((lvSummary.SelectedItems != null) && (lvSummary.SelectedItems.Count != 0));
        }
        #endregion

        #region События формы
        public FormKeywordsFilterWizard()
        {
            // Stays Cancel unless Apply runs, so closing the window any other way reports
            // cancellation.
            DialogResult = DialogResult.Cancel;
            InitializeComponent();
        }

        /// <summary>
        /// Joins the group's keywords and moves them as one parenthesized summary row, prefixed
        /// with the group operator unless it is the first row; the group list is then emptied. An
        /// empty group adds nothing.
        /// </summary>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            string groupKeywordsText = "";
            if (lvGroup.Items != null)
            {
              foreach (ListViewItem item in lvGroup.Items)
              {
                groupKeywordsText += item.Text;
                groupKeywordsText += " ";
              }
              groupKeywordsText = groupKeywordsText.Trim();
            }

            string groupRow;
            if ((groupKeywordsText != null) && (groupKeywordsText.Length != 0))
            {
                groupRow = lvSummary.Items.Count != 0 ? string.Format("{0} ({1})", GroupAddOperator, groupKeywordsText) : string.Format("({0})", groupKeywordsText);
                lvSummary.Items.Add(new ListViewItem(groupRow));
                lvGroup.Items.Clear();
                UpdateKeywordButtons();
                UpdateGroupButtons();

            }
        }

        private void btnAddGrpOperator_Click(object sender, EventArgs e)
        {
            m_GroupAddOperator = !m_GroupAddOperator;
            UpdateGroupButtons();
        }

        /// <summary>
        /// Removes the selected keywords from the current group.
        /// </summary>
        private void KeywordRemove()
        {
            ListView.SelectedListViewItemCollection items = lvGroup.SelectedItems;
            if (items != null)
            {
                foreach (ListViewItem item in items)
                {
                    lvGroup.Items.Remove(item);
                }

                // If the new first keyword still carries an operator, strip it so the group does
                // not begin with "&&" or "||": || "b" becomes "b".
                if (lvGroup.Items.Count != 0)
                {
                    if ((lvGroup.Items[0].Text.IndexOf("&&") == 0) || (lvGroup.Items[0].Text.IndexOf("||") == 0))
                    {
                        lvGroup.Items[0].Text = lvGroup.Items[0].Text.Trim().TrimStart("&| ".ToCharArray()).Trim();
                    }
                }
                UpdateKeywordButtons();
                UpdateGroupButtons();
            }
        }
       
        private void btnKeywordRemove_Click(object sender, EventArgs e)
        {
            KeywordRemove();
        }

        private void FormKeywordsFilterWizard_Load(object sender, EventArgs e)
        {
            // Keyword suggestions for the combo come from the data layer singleton.
            List<string> keywords = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.GetKeywords();
            ucbKeyword.DataSource = keywords;
            // Runs before the button updates so their state reflects the loaded rows.
            LoadKeywordsFilterText();
            UpdateKeywordButtons();
            UpdateGroupButtons();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Set before Close so the caller sees OK; the property is then rebuilt from the
            // summary rows.
            DialogResult = DialogResult.OK;
            SaveKeywordsFilterText();
            Close();
        }

        /// <summary>
        /// Appends the trimmed combo text as a quoted keyword, prefixed with the keyword operator
        /// unless the group is empty: with "a" present and the operator false, typing b adds ||
        /// "b". Blank text is ignored.
        /// </summary>
        private void KeywordAdd()
        {
            if ((ucbKeyword.Text != null) && (ucbKeyword.Text.Trim().Length != 0))            
            {
                string keywordRow = (lvGroup.Items.Count != 0) ? string.Format("{0} \"{1}\"", KeywordAddOperator, ucbKeyword.Text.Trim()) : string.Format("\"{0}\"", ucbKeyword.Text.Trim());
                lvGroup.Items.Add(new ListViewItem(keywordRow));
                UpdateKeywordButtons();
                UpdateGroupButtons();
            }
            
        }

        private void btnKeywordAdd_Click(object sender, EventArgs e)
        {
            KeywordAdd();
        }

        private void btnKeywordAddOperator_Click(object sender, EventArgs e)
        {
            m_KeywordAddOperator = !m_KeywordAddOperator;
            UpdateKeywordButtons();
        }

        private void lvGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
          UpdateKeywordButtons();
        }

        /// <summary>
        /// Rebuilds the group list from a summary row so it can be edited again. Only text between
        /// the first '(' and the first ')' is used; if either is missing or the content is blank,
        /// the group list is left untouched.
        /// </summary>
        private void GroupBackToKeywords(string text)
        {
            int start = text.IndexOf('(');
            int end = text.IndexOf(')');
            if ((start == -1) || (end == -1))
            {
                return;
            }
            text = text.Substring(start+1, end-(start+1));
            text = text.Trim();
            if (text.Length == 0)
            {
                return;
            }
            lvGroup.Items.Clear();
            start = 0;
            // Each keyword spans from the current position through its closing quote, so operators
            // stay attached: "a" || "b" yields "a" and || "b", the same form KeywordAdd produces.
            end = text.IndexOf('\"', start);
            if (end != -1)
            {
                end = text.IndexOf('\"', end + 1);
                while (end != -1)
                {
                    string keyword = text.Substring(start, ((end + 1) - start));
                    lvGroup.Items.Add(new ListViewItem(keyword.Trim()));
                    start = end + 1;
                    end = text.IndexOf('\"', start);
                    if (end != -1)
                    {
                        end = text.IndexOf('\"', end + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected summary row and moves its keywords back into the group list,
        /// replacing what was there.
        /// </summary>
        private void GroupRemove()
        {
            ListView.SelectedListViewItemCollection items = lvSummary.SelectedItems;
            if (items != null)
            {
                string backToGroupText = "";
                foreach (ListViewItem item in items)
                {
                    // The summary list allows only one selection, so this ends up holding the text
                    // of the single removed row.
                    backToGroupText = item.Text;
                    lvSummary.Items.Remove(item);
                }

                if (lvSummary.Items.Count != 0)
                {
                    // Strips the operator from a row that has become first, so the saved
                    // expression does not begin with "&&" or "||".
                    if ((lvSummary.Items[0].Text.IndexOf("&&") == 0) || (lvSummary.Items[0].Text.IndexOf("||") == 0))
                    {
                        lvSummary.Items[0].Text = lvSummary.Items[0].Text.Trim().TrimStart("&|".ToCharArray()).Trim();
                    }
                }
                GroupBackToKeywords(backToGroupText);
                UpdateKeywordButtons();
                UpdateGroupButtons();
            }
        }

        private void btnGroupRemove_Click(object sender, EventArgs e)
        {
            GroupRemove();
        }

        
        private void lvSummary_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
          UpdateGroupButtons();
        }

        /// <summary>
        /// Enter adds the typed keyword; selecting the text lets the next keyword overwrite it.
        /// </summary>
        private void ucbKeyword_KeyDown(object sender, KeyEventArgs e)
        {
          if (e.KeyCode == Keys.Return)
          {
            KeywordAdd();
            ucbKeyword.SelectAll();
          }
        }

        /// <summary>
        /// The Delete key does the same as the keyword Remove button.
        /// </summary>
        private void lvGroup_KeyDown(object sender, KeyEventArgs e)
        {
          if (e.KeyCode == Keys.Delete)
            KeywordRemove();
        }

        /// <summary>
        /// The Delete key does the same as the group Remove button.
        /// </summary>
        private void lvSummary_KeyDown(object sender, KeyEventArgs e)
        {
          if (e.KeyCode == Keys.Delete)
            GroupRemove();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
          Close();
        }
        #endregion        
    }
}
