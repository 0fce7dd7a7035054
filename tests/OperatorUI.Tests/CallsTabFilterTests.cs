using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using OperatorUI;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The calls tab's filter dialog (FormCallsFilterTabbed) as UCCallsTable.InitializeFiltersForm creates it: the state set in
    /// its controls comes back as the filter state that the calls table's query is built from.
    /// </summary>
    public class CallsTabFilterTests
    {
        public CallsTabFilterTests()
        {
            Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        private static FormCallsFilterTabbed CreateForm()
        {
            var form = new FormCallsFilterTabbed { FilterPresetManager = new FilterPresetManager() };
            form.WindowState = FormWindowState.Minimized;
            form.ShowInTaskbar = false;
            form.Show();
            form.Hide();
            return form;
        }

        // Job: the filter dialog narrows the calls (duration, comments): the state read from its controls runs as the query.
        [Fact]
        public void FilterDialog_StateFromControlsNarrowsTheCalls()
        {
            using (var form = CreateForm())
            {
                var state = CallsFilterState.CreateDefaultFilter();
                state.Duration = new FilterText { Enabled = true, MinValue = 100.0, MaxValue = 300.0 };
                form.Filter = state;

                var read = form.Filter;
                var table = new CallsTable();
                var parameters = new CallsRefreshParams(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), read), 1000);
                table.Create(parameters, null, false, "CallsTabFilterTests");

                Assert.True(parameters.Result, Convert.ToString(parameters.ResultException));
                Assert.Equal(new[] { "1002" }, ((IEnumerable<ComplexCall>)table.DataSource).Select(x => x.m_CallLID).ToArray());
            }
        }
    }
}
