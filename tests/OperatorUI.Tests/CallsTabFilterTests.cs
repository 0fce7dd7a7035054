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
    
        // Rule: the query's filter XML is built from the dialog's state: a flag, the direction, a subscriber and a
        // colour label each become a condition of the row; what is switched off adds none.
        [Fact]
        public void FilterDialog_StateBecomesTheQueryXml()
        {
            using (var form = CreateForm())
            {
                var state = CallsFilterState.CreateDefaultFilter();
                state.IsImportant = new Filter2State { Enabled = true, State = true };
                state.CallDirection = new Filter3State { Enabled = true, State = 2 };
                state.FarEnd = new SubscriberFilterState { SubscriberCheckBox = true, Subscriber = "555*" };
                state.CallLabel = new FilterText { Enabled = true, Text = "'ca11abe1-0000-4000-8000-000000000001'" };
                state.IsTrash = new Filter2State { Enabled = false, State = true };
                form.Filter = state;

                var xml = System.Xml.Linq.XElement.Parse(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), form.Filter).ToXml(100)).Element("row");

                Assert.Equal("100", (string)xml.Attribute("Top"));
                Assert.Equal("1", (string)xml.Attribute("IsImportant"));
                Assert.Equal("2", (string)xml.Attribute("CallDirection"));
                Assert.Equal("555*", (string)xml.Attribute("FarEndSubscriber"));
                Assert.Contains("ca11abe1-0000-4000-8000-000000000001", (string)xml.Attribute("CallLabelText"));
                Assert.Null(xml.Attribute("IsTrash"));
                Assert.Null(xml.Attribute("DurationMin"));
            }
        }
    }
}
