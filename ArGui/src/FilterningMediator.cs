/*
 * Filters the rows shown in a grid from two inputs: a text box gives a prefix match on one column,
 * and a set of checkboxes gives a list of allowed values for another column. Each input's change
 * handler rebuilds its own filter fragment, then both fragments are joined and written to the
 * RowFilter of the grid's DataTable default view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ArGui.Properties;
using Dalc.AR;

namespace ArGui
{
    internal class FilterningMediator
    {
        public FilterningMediator(TextBox textBox, string textBoxColumnName, IEnumerable<CheckBox> checkBoxList, string columnLabel, DataGridView view)
        {
            if (textBox == null)
            {
                throw new ArgumentNullException("textBox");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (string.IsNullOrEmpty(textBoxColumnName))
            {
                throw new ArgumentException("textBoxColumnName");
            }

            if (checkBoxList == null)
            {
                throw new ArgumentNullException("checkBoxList");
            }

            if (string.IsNullOrEmpty(columnLabel))
            {
                throw new ArgumentException("columnLabel");
            }

            m_textBox = textBox;
            m_view = view;
            m_columnName = textBoxColumnName;
            m_checkBoxList = checkBoxList;
            m_ColumnLabel = columnLabel;

            m_textBox.TextChanged += TextBoxOnTextChanged;

            foreach (CheckBox checkBox in m_checkBoxList)
            {
                checkBox.CheckedChanged += CheckBoxOnCheckedChanged;
            }

            // Starts with an empty prefix, "col LIKE  '*'", so there is a valid base expression
            // before the text box first changes.
            m_textBoxFilter = string.Format("{0} LIKE  '{1}*'", m_columnName, string.Empty);
        }

        private void CheckBoxOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            // Rebuilt from every checked box each time, not just the one that changed, so the
            // fragment always matches the current state.
            var list = m_checkBoxList.Where(c => c.Checked)
                                     .Select(CheckBoxToString)
                                     .ToList();

            if (list.Any())
            {
                // Leading " AND" lets this be appended straight after the text filter, e.g. " AND
                // Role IN ('Admin','User')". With nothing checked it is empty and the checkboxes
                // do not restrict rows.
                m_checkBoxFilter = string.Format(" AND {0} IN ({1})", m_ColumnLabel, string.Join(",", list));
            }
            else
            {
                m_checkBoxFilter = string.Empty;
            }

            UpdateFilter();
        }

        private static string CheckBoxToString(CheckBox checkBox)
        {
            // The "without role" checkbox stands for a single-space value. Every other checkbox's
            // Tag must hold a Role.
            if (checkBox.Text.Equals(Resources.FormLdapMatchingGroups_WithoutRole))
            {
                return "' '";
            }

            string roleName = ((Role) checkBox.Tag).RoleName ?? string.Empty;
            // Single quotes are doubled so a role name cannot end the string literal early.
            return string.Format("'{0}'", roleName.Replace("'", "''"));
        }

        private void TextBoxOnTextChanged(object sender, EventArgs eventArgs)
        {
            // Trailing * makes this a prefix match, e.g. text "Jo" gives "Name LIKE  'Jo*'".
            m_textBoxFilter = string.Format("{0} LIKE  '{1}*'", m_columnName, EscapeLikeValue(m_textBox.Text));
            UpdateFilter();
        }

        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var builder = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        // Wildcard and bracket characters are wrapped in brackets so they match
                        // literally, e.g. "a*b'c" becomes "a[*]b''c".
                        builder.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        builder.Append("''");
                        break;
                    default:
                        builder.Append(ch);
                        break;
                }
            }

            return builder.ToString();
        }

        private void UpdateFilter()
        {
            // Does nothing unless the grid is bound directly to a DataTable.
            var dt = m_view.DataSource as DataTable;
            if (dt != null)
            {
                DataTableFiltering(dt.DefaultView);
            }
        }

        private void DataTableFiltering(DataView view)
        {
            view.RowFilter = m_textBoxFilter + m_checkBoxFilter;
        }

        /// <summary>
        /// Empty until a checkbox changes; the text filter always comes first in the combined
        /// expression.
        /// </summary>
        private string m_checkBoxFilter = string.Empty;
        private string m_textBoxFilter = string.Empty;
        private readonly TextBox m_textBox;
        private readonly DataGridView m_view;
        private readonly string m_columnName;
        private readonly IEnumerable<CheckBox> m_checkBoxList;
        private readonly string m_ColumnLabel;
    }
}
