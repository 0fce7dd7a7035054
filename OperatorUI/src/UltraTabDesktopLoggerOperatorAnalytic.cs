using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls;

namespace OperatorUI
{
    /// <summary>
    /// Tab hosting the desktop logger's operator analytics (RALMEFEN.SmartLogger2.DesktopLogger.UserControls): one operator's day in applications and calls.
    /// </summary>
    public class UltraTabDesktopLoggerOperatorAnalytic : UltraTab
    {
        private readonly OperatorStatisticsUC m_operatorStatistics;

        public UltraTabDesktopLoggerOperatorAnalytic()
        {
            TabPage = new UltraTabPageControl();
            m_operatorStatistics = new OperatorStatisticsUC
                                   {
                                       Dock = DockStyle.Fill
                                   };
            // The worker type is set before the control loads: its OnLoad already starts a load.
            m_operatorStatistics.SetProgressWorkerType(typeof(SLProgressWorker));
            Key = "OperatorAnalytic";
            Text = Localization.UltraTabDesktopLoggerOperatorAnalytic_Operator_analytic;
            TabPage.Controls.Add(m_operatorStatistics);
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public OperatorStatisticsUC OperatorStatistics
        {
            get { return m_operatorStatistics; }
        }

        public void Refresh()
        {
            m_operatorStatistics.Refresh();
        }
    }
}
