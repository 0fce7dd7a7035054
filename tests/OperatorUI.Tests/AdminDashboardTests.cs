/*
 * Checks the dashboard's week counts against calls inserted straight into the Calls table through
 * DataServiceClient. Counts are taken before and after the inserts, so calls already in the
 * database do not affect the result. Each count restarts the dashboard and waits for its
 * background worker to finish.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DataClient;
using DataService;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The analytics tab's dashboard over the calls in [dbo].[Calls].
    /// </summary>
    public class AdminDashboardTests
    {
        private static void AddCall(DateTime _start, int _duration)
        {
            // Each call gets a new id, and only StartTime decides which week it falls in.
            using (DataServiceClient client = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [StartTime], [Duration], [CallDirection]) VALUES (@id, @lid, @start, @duration, 1)",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@id", Guid.NewGuid().ToString());
                command.Parameters.AddWithValue("@lid", "9100");
                command.Parameters.AddWithValue("@start", _start);
                command.Parameters.AddWithValue("@duration", _duration);
                client.ExecuteNonQuery(command);
            }
        }

        private static int Count(UCDashboard _dashboard, string _label)
        {
            _dashboard.Reset();
            // The loop waits up to 300 rounds of 10 ms, about three seconds, while m_worker is
            // set; DoEvents runs the queued UI work, so the labels are updated before they are
            // read.
            for (int i = 0; i < 300 && Field<object>(_dashboard, "m_worker") != null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // int.Parse throws if the label does not hold a number.
            return int.Parse(Field<Label>(_dashboard, _label).Text);
        }

        // Job: the dashboard counts this week's and last week's calls that db/ holds.
        [Fact]
        public void Dashboard_CountsTheCallsOfThisAndLastWeek()
        {
            using (var form = new Form())
            {
                var dashboard = new UCDashboard { Dock = DockStyle.Fill };
                form.Controls.Add(dashboard);
                // The form is shown so the controls have window handles before the dashboard
                // refreshes.
                form.Show();
                int current = Count(dashboard, "m_lbCurrentWeekCount"), last = Count(dashboard, "m_lbLastWeekCount");

                // One minute ago and six days back count as this week, eight days back as last
                // week, and thirty days back as neither; on every weekday this holds only if weeks
                // are counted back from today.
                AddCall(DateTime.Now.AddMinutes(-1), 30);
                AddCall(DateTime.Today.AddDays(-6), 30);
                AddCall(DateTime.Today.AddDays(-8), 30);
                AddCall(DateTime.Today.AddDays(-30), 30);

                Assert.Equal(current + 2, Count(dashboard, "m_lbCurrentWeekCount"));
                Assert.Equal(last + 1, Count(dashboard, "m_lbLastWeekCount"));
            }
        }
    }
}
