using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Infragistics.Win.UltraWinGrid;
using UserProfile;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The calls table of a calls tab (UltraTabCalls with its UCCallsTable), made as NetUIForm.AddNewCallsTab makes it,
    /// over the calls of db/30_calls.sql (January 2026).
    /// </summary>
    public class CallsTableTests : IDisposable
    {
        private readonly Form m_form;
        private readonly UltraTabCalls m_tab;

        public CallsTableTests()
        {
            var app = new log4net.Appender.FileAppender { File = "/tmp/table-log.txt", Layout = new log4net.Layout.PatternLayout("%m%n%exception%n") };
            app.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(app);
            var dbg = new Timer { Interval = 500 };
            dbg.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    System.IO.File.AppendAllText("/tmp/table-dbg.txt", f.GetType() + " modal=" + f.Modal + " " + f.Text + " | " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) + Environment.StackTrace + "\n");
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    f.DialogResult = DialogResult.Cancel;
            };
            dbg.Start();
            AdminTestTools.LoginAdmin();
            var options = new OperatorTabOptions
                {
                    TabName = "CallsTableTests",
                    CustomDateTimeFrom = new DateTime(2026, 1, 1),
                    CustomDateTimeTo = new DateTime(2026, 1, 31, 23, 59, 59)
                };
            m_tab = new UltraTabCalls(options);
            m_tab.CallsTable.CallLabels = CallLabelDALC.Instance.GetLabels();
            m_tab.CallsTable.FilterPresetManager = new FilterPresetManager();
            m_tab.CallsTable.SetFormRecordLabel(new FormRecordLabel());
            m_tab.CallsTable.CheckQMFilterState(options.Filter);
            m_tab.CallsTable.InitializeFiltersForm();
            m_tab.CallsTable.SetTimeRange(options.CustomDateTimeFrom, options.CustomDateTimeTo);
            m_form = new Form { Width = 1000, Height = 700 };
            var tabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl { Dock = DockStyle.Fill };
            m_form.Controls.Add(tabs);
            tabs.Controls.Add(m_tab.TabPage);
            tabs.Tabs.Add(m_tab);
            // As in the main window: the page is connected before it is first shown (its Load refreshes the list).
            IntPtr handle = m_form.Handle;
            AdminTestTools.Call(m_tab.CallsTable, "Connection_OnConnect", true);
            Application.DoEvents();
            m_form.Show();
            Pump(() => { var ct = AdminTestTools.Field<CallsTable>(m_tab.CallsTable, "m_callsTable"); var w = AdminTestTools.Field<object>(m_tab.CallsTable, "m_refreshWorker"); System.IO.File.AppendAllText("/tmp/table-dbg.txt", "P " + ((System.Collections.IList)ct.DataSource)?.Count + " w=" + w + " " + (w as System.ComponentModel.BackgroundWorker)?.IsBusy + " rows=" + Grid.Rows.Count + "\n"); return ListedIds().Contains("1001"); });
        }

        public void Dispose()
        {
            m_form.Close();
            m_form.Dispose();
        }

        private UltraGrid Grid
        {
            get { return AdminTestTools.Field<UltraGrid>(m_tab.CallsTable, "gCalls"); }
        }

        private static void Pump(Func<bool> _done, int _timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(_timeoutMs);
            while (!_done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private List<string> ListedIds()
        {
            return Grid.Rows.Select(r => ((CallBase)r.ListObject).CallLID).ToList();
        }

        // Job: a calls tab lists the calls db/ holds (call 1005's two parts as one row).
        [Fact]
        public void CallsTab_ListsTheCallsOfTheDatabase()
        {
            var ids = ListedIds();

            Assert.Subset(new HashSet<string>(ids), new HashSet<string> { "1001", "1002", "1003", "1004", "1005" });
            Assert.Single(ids, "1005");
        }
    }
}
