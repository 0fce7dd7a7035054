using System.Collections.Generic;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win.UltraWinTabControl;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls;

namespace OperatorUI
{
    /// <summary>
    /// Tab hosting the desktop logger's call analytics (RALMEFEN.SmartLogger2.DesktopLogger.UserControls): the work in applications during the calls
    /// the calls table hands over.
    /// </summary>
    public class UltraTabDesktopLoggerCallAnalytic : UltraTab
    {
        private readonly CallSatisticsUI m_callStatistics;

        public UltraTabDesktopLoggerCallAnalytic()
        {
            TabPage = new UltraTabPageControl();
            m_callStatistics = new CallSatisticsUI
                               {
                                   Dock = DockStyle.Fill
                               };
            m_callStatistics.SetProgressWorkerType(typeof(SLProgressWorker));
            Key = "CallAnalytic";
            Text = Localization.UltraTabDesktopLoggerCallAnalytic_Call_analytic;
            TabPage.Controls.Add(m_callStatistics);
        }

        public sealed override string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public CallSatisticsUI CallStatistics
        {
            get { return m_callStatistics; }
        }

        /// <summary>
        /// Shows the analytics of these calls.
        /// </summary>
        public void AddCalls(IEnumerable<CallBase> _calls)
        {
            m_callStatistics.AddCalls(_calls);
        }

        public void Refresh()
        {
            m_callStatistics.Refresh();
        }
    }
}
