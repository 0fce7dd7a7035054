using System;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The calls tab's filter dialog opened as UCCallsTable.OnFilter opens it, over the dialog InitializeFiltersForm made
    /// at the start (the calls tab of CallsTableTests).
    /// </summary>
    public class CallsFilterDialogTests
    {
        // Job: the dialog's first opening answers the user (enabled while shown) and its OK filters the list.
        [Fact]
        public void FilterDialog_FirstOpening_IsEnabledAndFilters()
        {
            var tab = new CallsTableTests();
            try
            {
                var table = AdminTestTools.Field<UltraTabCalls>(tab, "m_tab").CallsTable;
                bool? enabled = null;
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var form = Application.OpenForms.OfType<FormCallsFilterTabbed>().SingleOrDefault(f => f.Visible);
                        if (form == null)
                            return;
                        timer.Stop();
                        enabled = form.Enabled;
                        var state = CallsFilterState.CreateDefaultFilter();
                        state.NearEnd = new SubscriberFilterState { SubscriberCheckBox = true, Subscriber = "3001" };
                        form.Filter = state;
                        AdminTestTools.Click(AdminTestTools.Field<Control>(form, "ultraButtonOk"));
                    };
                    timer.Start();
                    table.OnFilter();
                }
                var grid = AdminTestTools.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(table, "gCalls");
                for (DateTime end = DateTime.Now.AddSeconds(20); grid.Rows.Count != 1 && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();

                Assert.True(enabled);
                Assert.Equal(new[] { "3001" }, grid.Rows.Select(r => ((CallBase)r.ListObject).CallLID).ToArray());
            }
            finally
            {
                tab.Dispose();
            }
        }
    }
}
