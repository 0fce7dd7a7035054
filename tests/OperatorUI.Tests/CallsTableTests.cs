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
            m_form = new Form { Width = 1000, Height = 700 };
            m_form.Controls.Add(m_tab.TabPage);
            m_form.Show();
            AdminTestTools.Call(m_tab.CallsTable, "Connection_OnConnect", true);
            Pump(() => Grid.Rows.Count > 0);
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
