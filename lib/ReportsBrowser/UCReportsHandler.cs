/*
 * Holds the report list and shows opened reports as tabs. RefreshReports or AsyncRefreshReports
 * load configs from DataProvider and pass them to SetReports, which swaps the list under m_Locker
 * and raises ReportsChanged. DisplayReport connects to the server named in a config, opens the
 * report and puts its text on a tab keyed by the report's Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RALMEFEN.Utils;
using ReportServer;

namespace ReportsBrowser
{
    /// <summary>
    /// Список отчетов (из DataProvider) и открытые отчеты: каждый открытый отчет - вкладка с документом,
    /// полученным от сервера отчетов, который назван в его ReportConfig.
    /// </summary>
    public class UCReportsHandler : UserControl
    {
        #region Fields
        private readonly TabControl m_Tabs;
        private List<ReportConfig> m_Reports = new List<ReportConfig>();
        /// <summary>
        /// Guards m_Reports, which a pool thread may replace while the UI thread reads it.
        /// </summary>
        private readonly object m_Locker = new object();
        #endregion

        /// <summary>Список отчетов обновлен.</summary>
        public event EventHandler ReportsChanged;

        public UCReportsHandler()
        {
            m_Tabs = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(m_Tabs);
        }

        #region Properties
        public IReportsBrowserDataProvider DataProvider { get; set; }
        public Guid UserId { get; private set; }
        public string UserName { get; private set; }
        public bool EditMode { get; private set; }

        public IEnumerable<ReportConfig> Reports
        {
            // Returns a copy, so callers can enumerate it while a refresh swaps the list.
            get { lock (m_Locker) return m_Reports.ToList(); }
        }

        /// <summary>Открытые отчеты.</summary>
        public IEnumerable<ReportDocument> OpenedReports
        {
            // Each tab's Tag is the document that DisplayReport last put there.
            get { return m_Tabs.TabPages.Cast<TabPage>().Select(x => (ReportDocument)x.Tag); }
        }
        #endregion

        public void InitializePlugin(Guid _userId, string _userName, bool _editMode)
        {
            UserId = _userId;
            UserName = _userName;
            EditMode = _editMode;
        }

        /// <summary>Перечитывает список отчетов; без DataProvider список пуст.</summary>
        public void RefreshReports()
        {
            IEnumerable<ReportConfig> reports = DataProvider != null ? DataProvider.LoadReports() : null;
            SetReports(reports);
        }

        /// <summary>Перечитывает список в фоне; ошибка пишется в журнал, без silent - и показывается.</summary>
        public void AsyncRefreshReports(bool _silent)
        {
            // Copied so the background work uses the provider that was current at the call.
            IReportsBrowserDataProvider provider = DataProvider;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    List<ReportConfig> reports = provider != null && provider.LoadReports() != null ? provider.LoadReports().ToList() : null;
                    // With a handle, SetReports goes through BeginInvoke to the UI thread, so
                    // ReportsChanged subscribers run there. Without a handle it runs on the pool
                    // thread.
                    if (IsHandleCreated)
                        BeginInvoke((MethodInvoker)(() => SetReports(reports)));
                    else
                        SetReports(reports);
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("UCReportsHandler.AsyncRefreshReports");
                    // The message can only be shown through the UI thread, so it is skipped when
                    // there is no handle as well as when silent.
                    if (!_silent && IsHandleCreated)
                        BeginInvoke((MethodInvoker)(() => MessageBox.Show(this, ex.Message)));
                }
            });
        }

        private void SetReports(IEnumerable<ReportConfig> _reports)
        {
            lock (m_Locker)
                m_Reports = _reports == null ? new List<ReportConfig>() : _reports.ToList();
            if (ReportsChanged != null)
                ReportsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Открывает отчет на его сервере с параметрами отчета, поверх которых ложатся переданные;
        /// уже открытый отчет открывается заново на своей вкладке.
        /// </summary>
        public ReportDocument DisplayReport(ReportConfig _report, Dictionary<string, string> _parameters)
        {
            if (_report == null)
                throw new ArgumentNullException("_report");

            // The merge works on a copy, so the config's own parameters stay unchanged. Passed
            // values override by key: {From=1, To=2} with {To=5} gives {From=1, To=5}.
            var parameters = new Dictionary<string, string>(_report.Parameters ?? new Dictionary<string, string>());
            if (_parameters != null)
                foreach (var p in _parameters)
                    parameters[p.Key] = p.Value;

            var connection = new ReportServerConnection(_report.ServerName, _report.ServerInstanceName, _report.ServerPort,
                                                        _report.UserName, _report.UserPassword);
            // Opened before any tab is touched, so a failure here leaves the tabs as they were.
            ReportDocument document = connection.OpenReport(_report.ProjectName, _report.ReportName, _report.Name, parameters);

            string key = _report.Id.ToString();
            // Tabs are found by Name, which holds the report Id. Reopening a report reuses its
            // tab, and the tab keeps the first document's title.
            TabPage page = m_Tabs.TabPages[key];
            if (page == null)
            {
                page = new TabPage(document.Title) { Name = key };
                page.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both });
                m_Tabs.TabPages.Add(page);
            }
            page.Tag = document;
            // A multiline TextBox breaks lines only on Environment.NewLine, so bare \n line ends
            // are converted.
            page.Controls[0].Text = document.ToText().Replace("\n", Environment.NewLine);
            m_Tabs.SelectedTab = page;
            Log.Instance.Information("UCReportsHandler.DisplayReport: {0}", document.Address);
            return document;
        }
    }
}
