/*
 * Rebuilds the read-only summary text from ValuesTable each time the page is shown. The header
 * values go into one object array that a localized format string places by index. When the active
 * filter is used, its description fills the last slot, and constraints, groups and sites are left
 * out. Employees are listed in both cases through AppendList, which skips empty lists. SummaryText
 * hands the finished text to callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Dalc.AR;
using Dalc.QM;
using NetUIResources;
using NetUtils;

namespace QMUI
{
    /// <summary>
    /// The task wizard's last page: a summary of what the previous pages gathered, in the same form
    /// as the task's view in the history (UCTaskView_Header / UCTaskView_HeaderCallsFilter).
    /// </summary>
    public class UCTaskSummary : UserControl, PageInterface
    {
        private Hashtable m_ValuesTable;
        private TextBox tbSummary;

        public UCTaskSummary()
        {
            tbSummary = new TextBox();
            tbSummary.Multiline = true;
            tbSummary.ReadOnly = true;
            tbSummary.ScrollBars = ScrollBars.Vertical;
            tbSummary.Dock = DockStyle.Fill;
            tbSummary.Name = "tbSummary";
            Controls.Add(tbSummary);
        }

        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        public string SummaryText
        {
            get { return tbSummary.Text; }
        }

        #region PageInterface
        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;

        public void ShowPage()
        {
            // Direct casts: TemplateTask, DurationMin, DurationMax, AutoProlongation and
            // ActiveFilterUse must be present with these types, or ShowPage throws.
            TemplateTask template = (TemplateTask)m_ValuesTable["TemplateTask"];
            // Slots: 0 name, 1 template name, 2–3 from and to time, 4–5 durations in whole seconds
            // (90.7 s becomes 90), 6 direction, 7 localized yes or no, 8 filter description, left
            // null for the plain header.
            object[] header = new object[]
            {
                m_ValuesTable["TaskName"], template.Name, m_ValuesTable["FromTime"], m_ValuesTable["ToTime"],
                (int)((TimeSpan)m_ValuesTable["DurationMin"]).TotalSeconds, (int)((TimeSpan)m_ValuesTable["DurationMax"]).TotalSeconds,
                m_ValuesTable["Direction"], ResStringLoader.LoadString((bool)m_ValuesTable["AutoProlongation"] ? "YesString" : "NoString"),
                null
            };

            StringBuilder sb = new StringBuilder();
            CallsFilterState filter = m_ValuesTable["ActiveFilterValue"] as CallsFilterState;
            if ((bool)m_ValuesTable["ActiveFilterUse"] && filter != null)
            {
                // A multiline TextBox breaks lines only on \r\n, so the description's bare \n are
                // converted.
                header[8] = filter.Description.Replace("\n", "\r\n");
                sb.AppendFormat(ResStringLoader.LoadString("UCTaskView_HeaderCallsFilter"), header);
            }
            else
            {
                sb.AppendFormat(ResStringLoader.LoadString("UCTaskView_Header"), header);

                List<TaskConstraint> constraints = m_ValuesTable["TaskConstraints"] as List<TaskConstraint>;
                Dictionary<Guid, string> names = m_ValuesTable["ParameterNames"] as Dictionary<Guid, string>;
                // A constraint whose ID is missing from ParameterNames shows its name as empty
                // quotes.
                if (constraints != null && constraints.Count > 0)
                {
                    sb.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskConstraints"));
                    foreach (TaskConstraint constraint in constraints)
                        sb.AppendFormat("\'{0}\' {1} {2}\r\n", names != null && names.ContainsKey(constraint.ParameterID) ? names[constraint.ParameterID] : "",
                            new ExplanationWrapper(constraint.Explanation).ToString().ToLower(), constraint.Threshold);
                }
                AppendList(sb, "FormCreateTask_UCSummary_TaskGroups", m_ValuesTable["TaskGroups"] as IList);
                AppendList(sb, "FormCreateTask_UCSummary_TaskDepartaments", m_ValuesTable["TaskDepartaments"] as IList);
            }
            AppendList(sb, "FormCreateTask_UCSummary_TaskOperators", m_ValuesTable["TaskOperators"] as IList);

            tbSummary.Text = sb.ToString();
            Visible = true;
        }

        /// <summary>
        /// Writes the localized header only for a non-empty list, then each item's ToString on its
        /// own line.
        /// </summary>
        private static void AppendList(StringBuilder _sb, string _header, IList _items)
        {
            if (_items == null || _items.Count == 0)
                return;
            _sb.Append(ResStringLoader.LoadString(_header));
            foreach (object item in _items)
                _sb.AppendFormat("{0}\r\n", item);
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        public bool CheckInput()
        {
            return true;
        }

        /// <summary>
        /// The page only reads the table, so there is nothing to store.
        /// </summary>
        public void Apply()
        {
        }

        public void OnBusy()
        {
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion
    }
}
