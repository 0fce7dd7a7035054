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
            if (ArGui.ArManager.Instance.User == null)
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
                state.Duration = new FilterText { Enabled = true, Text = "Duration >= 100 AND Duration <= 300" };
                state.Comments = new FilterText { Enabled = true, Text = "Complaint" };
                form.Filter = state;

                var read = form.Filter;
                Assert.Equal(100, Convert.ToInt32(read.Duration.MinValue));
                Assert.Equal(300, Convert.ToInt32(read.Duration.MaxValue));
                Assert.Equal("Complaint", read.Comments.Text);
                var table = new CallsTable();
                var parameters = new CallsRefreshParams(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), read), 1000);
                table.Create(parameters, null, false, "CallsTabFilterTests");

                Assert.True(parameters.Result, Convert.ToString(parameters.ResultException));
                Assert.Equal(new[] { "1002" }, ((IEnumerable<ComplexCall>)table.DataSource).Select(x => x.CallLID).ToArray());
            }
        }
    }
}
