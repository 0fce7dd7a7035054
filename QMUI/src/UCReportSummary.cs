/*
 * Builds a read-only text summary of report settings that other code has placed in the
 * caller-supplied ValuesTable. ShowPage assembles two parallel texts from the same data. One uses
 * the plain resource templates and fills the tbSummary box; the other uses the "Comment" header
 * templates and is stored back into the table under "Comment". Apply does nothing, so "Comment" is
 * set only once ShowPage has run.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using NetUIResources;
using NetUtils;
using Dalc.QM;
using Dalc.Score;
using System.Text;
using Dalc.AR;
using Dalc;

namespace QMUI
{
    public partial class UCReportSummary : UserControl, PageInterface
    {
        /// <summary>
        /// Must be set before ShowPage, which reads many keys from it and writes "Comment" back
        /// into it.
        /// </summary>
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }
        private Hashtable m_ValuesTable;

        public UCReportSummary()
        {
            InitializeComponent();
        }

        public event OnBusyHandler OnBusyEvent;

        public event OnIdleHandler OnIdleEvent;

        #region IPageInterface Members

        public void ShowPage()
        {
            // A missing TemplateTask or ReportType yields null, and the member accesses below then
            // throw; ScoreCardTemplate is read only for the two combined report types.
            TemplateTask oTemplateTask = (TemplateTask)m_ValuesTable["TemplateTask"];
            CardTemplate oCardTemplate = (CardTemplate)m_ValuesTable["ScoreCardTemplate"];
            ReportTypeWrapper rt = (ReportTypeWrapper)m_ValuesTable["ReportType"];

            // Report types other than the five listed leave the name empty; the combined types
            // join both names, so a task X with a card Y gives "X + Y".
            string sReportName = "";
            switch (rt.ReportType)
            {
                case ReportType.TotalQM: sReportName = oTemplateTask.Name; break;
                case ReportType.DetailedQM: sReportName = oTemplateTask.Name; break;
                case ReportType.ByDaysQM: sReportName = oTemplateTask.Name; break;
                case ReportType.CombinedDetailed:
                    sReportName = oTemplateTask.Name;
                    sReportName += " + ";
                    sReportName += oCardTemplate.Name;
                    break;
                case ReportType.CombinedTotal:
                    sReportName = oTemplateTask.Name;
                    sReportName += " + ";
                    sReportName += oCardTemplate.Name;
                    break;
            }

            StringBuilder sbText = new StringBuilder();
            StringBuilder sbTextComment = new StringBuilder();

            // Both header templates get the same five arguments: {0} report name, {1} FromTime,
            // {2} ToTime, {3} the ReportTypeWrapper as formatted by its ToString, {4} FileName.
            sbText.AppendFormat(ResStringLoader.LoadString("FormCreateReport_UCSummary_Header"), sReportName, m_ValuesTable["FromTime"], m_ValuesTable["ToTime"], rt, m_ValuesTable["FileName"]);
            sbTextComment.AppendFormat(ResStringLoader.LoadString("FormCreateReport_UCSummary_HeaderComment"), sReportName, m_ValuesTable["FromTime"], m_ValuesTable["ToTime"], rt, m_ValuesTable["FileName"]);

            // Unboxing cast: this key must hold a bool, or the cast throws.
            bool bReportAddLocationSummary = (bool)m_ValuesTable["ReportAddLocationSummary"];

            if (bReportAddLocationSummary)
            {
                sbText.Append(ResStringLoader.LoadString("FormCreateReport_UCSummary_ReportAddLocationSummary"));
                sbTextComment.Append(ResStringLoader.LoadString("FormCreateReport_UCSummary_ReportAddLocationSummaryComment"));
            }

            // The as casts let these list keys be absent or of another type; such lists, and empty
            // ones, leave their whole section out, heading included.
            List<CTIOperator> taskOperators = m_ValuesTable["TaskOperators"] as List<CTIOperator>;
            if (taskOperators != null && taskOperators.Count > 0)
            {
                sbText.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskOperators"));
                sbTextComment.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskOperators"));
                foreach (CTIOperator ctiOperator in taskOperators)
                {
                    // Each name goes on its own CRLF-terminated line after the section heading,
                    // and both texts get identical lines.
                    sbText.AppendFormat("{0}\r\n", ctiOperator.OperatorNameEx);
                    sbTextComment.AppendFormat("{0}\r\n", ctiOperator.OperatorNameEx);
                }
            }

            List<CTIGroup> taskGroups = m_ValuesTable["TaskGroups"] as List<CTIGroup>;
            if (taskGroups != null && taskGroups.Count > 0)
            {
                sbText.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskGroups"));
                sbTextComment.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskGroups"));
                foreach (CTIGroup ctiGroup in taskGroups)
                {
                    sbText.AppendFormat("{0}\r\n", ctiGroup.Name);
                    sbTextComment.AppendFormat("{0}\r\n", ctiGroup.Name);
                }
            }

            List<Departament> taskDepartaments = m_ValuesTable["TaskDepartaments"] as List<Departament>;
            if (taskDepartaments != null && taskDepartaments.Count > 0)
            {
                sbText.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskDepartaments"));
                sbTextComment.Append(ResStringLoader.LoadString("FormCreateTask_UCSummary_TaskDepartaments"));
                foreach (Departament dept in taskDepartaments)
                {
                    sbText.AppendFormat("{0}\r\n", dept.Name);
                    sbTextComment.AppendFormat("{0}\r\n", dept.Name);
                }
            }

            // A blank line separates the lists from the two flags; like ReportAddLocationSummary,
            // both flag keys must hold bools.
            sbText.AppendFormat("\r\n");
            // {0} is SummaryOperatorScore and {1} is AutoCorrectionFailedResults, each shown as
            // the localized yes or no string.
            sbText.AppendFormat(ResStringLoader.LoadString("FormCreateReport_UCSummary_ReportAdditionalParameters")
                , ResStringLoader.LoadString((bool)m_ValuesTable["SummaryOperatorScore"] ? "Global_YES" : "Global_NO")
                , ResStringLoader.LoadString((bool)m_ValuesTable["AutoCorrectionFailedResults"] ? "Global_YES" : "Global_NO"));
            sbTextComment.AppendFormat("\r\n");
            sbTextComment.AppendFormat(ResStringLoader.LoadString("FormCreateReport_UCSummary_ReportAdditionalParameters")
                , ResStringLoader.LoadString((bool)m_ValuesTable["SummaryOperatorScore"] ? "Global_YES" : "Global_NO")
                , ResStringLoader.LoadString((bool)m_ValuesTable["AutoCorrectionFailedResults"] ? "Global_YES" : "Global_NO"));

            tbSummary.Text = sbText.ToString();
            // Rebuilt on every ShowPage, so the stored comment reflects the table values at the
            // moment the page was last shown.
            m_ValuesTable["Comment"] = sbTextComment.ToString();

            Visible = true;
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
        /// Nothing to apply: the text box is read-only, and "Comment" was already written in
        /// ShowPage.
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
