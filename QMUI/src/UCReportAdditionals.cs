/*
 * A page offering two extra report options, the per-operator summary score and the failed
 * auto-correction results, whose availability depends on the ReportType wrapper in the shared
 * ValuesTable. NeedToShow skips the page for the combined report types and writes false to both
 * option keys in that case. ShowPage enables each check box according to the report type, and
 * Apply writes each key as "enabled and checked". So whether the page is shown or skipped,
 * SummaryOperatorScore and AutoCorrectionFailedResults get a boolean in the table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NetUtils;
using Dalc.QM;
using Environment = System.Environment;

namespace QMUI
{
    public partial class UCReportAdditionals : UserControl, PageInterface
    {
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }
        private Hashtable m_ValuesTable;
        private ErrorHelper m_ErrorHelper = new ErrorHelper();

        public UCReportAdditionals()
        {
            InitializeComponent();
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
            }
        }

        #region OnBusy, OnIdle

        public event OnBusyHandler OnBusyEvent;
        public event OnIdleHandler OnIdleEvent;

        #endregion

        public void ShowPage()
        {
            // A missing key or an entry of another type gives null, and the switch then throws; a
            // ReportType with no case keeps the Enabled states from the last call.
            ReportTypeWrapper reportTypeWrapper = m_ValuesTable["ReportType"] as ReportTypeWrapper;
            switch (reportTypeWrapper.ReportType)
            {
                // TotalQM and ByDaysQM allow both options, DetailedQM allows only the
                // auto-correction one, and the combined types allow neither.
                case ReportType.TotalQM:
                    cbAccOneOperatorStatistic.Enabled = true;
                    ucAutoCorrectionResults.Enabled = true;
                    break;
                case ReportType.DetailedQM:
                    cbAccOneOperatorStatistic.Enabled = false;
                    ucAutoCorrectionResults.Enabled = true;
                    break;
                case ReportType.ByDaysQM:
                    cbAccOneOperatorStatistic.Enabled = true;
                    ucAutoCorrectionResults.Enabled = true;
                    break;
                case ReportType.CombinedDetailed:
                    cbAccOneOperatorStatistic.Enabled = false;
                    ucAutoCorrectionResults.Enabled = false;
                    break;
                case ReportType.CombinedTotal:
                    cbAccOneOperatorStatistic.Enabled = false;
                    ucAutoCorrectionResults.Enabled = false;
                    break;
            }

            Visible = true;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            // With no table set yet, the page is shown.
            if (ValuesTable != null)
            {
                ReportTypeWrapper reportTypeWrapper = m_ValuesTable["ReportType"] as ReportTypeWrapper;
                switch (reportTypeWrapper.ReportType)
                {
                    case ReportType.TotalQM:
                    case ReportType.DetailedQM:
                    case ReportType.ByDaysQM:
                        return true;
                    case ReportType.CombinedDetailed:
                    case ReportType.CombinedTotal:
                        // Both keys are set here so they hold false even when the page is skipped.
                        m_ValuesTable["SummaryOperatorScore"] = false;
                        m_ValuesTable["AutoCorrectionFailedResults"] = false;
                        return false;
                }
            }
            // Report types with no case are shown.
            return true;
        }

        public bool CheckInput()
        {
            m_ErrorHelper.Clear();
            return true;
        }

        public void Apply()
        {
            // A disabled check box counts as false even if it is checked. For example, with
            // DetailedQM and the summary box still checked from an earlier TotalQM run,
            // SummaryOperatorScore is false.
            m_ValuesTable["SummaryOperatorScore"] = cbAccOneOperatorStatistic.Enabled && cbAccOneOperatorStatistic.Checked;
            m_ValuesTable["AutoCorrectionFailedResults"] = ucAutoCorrectionResults.Enabled && ucAutoCorrectionResults.Checked;
        }

        public void OnBusy()
        {
            // Subscribers are optional, so the event is raised only when it has at least one.
            if (OnBusyEvent != null)
            {
                OnBusyEvent();
            }
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
            {
                OnIdleEvent();
            }
        }
    }
}
