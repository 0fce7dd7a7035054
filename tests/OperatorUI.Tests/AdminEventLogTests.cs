/*
 * Writes one error event carrying a unique mark through DBLogger, then opens the event log table
 * in a shown form. The test refreshes the table and waits until its view holds rows. The marked
 * row is checked in the raw DataTable and in the grid, where its type and event appear as texts.
 * The view's counters are then compared with the row count and the status bar.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DBLoggerLib;
using DBLogView;
using EnumDescriptors;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The event log tab (UCLogTable) over [dbo].[EventLog].
    /// </summary>
    public class AdminEventLogTests
    {
        // Job: what DBLogger wrote today is listed by the event log, with the count of events and errors, each row
        // showing its type and event by their texts.
        [Fact]
        public void EventLog_ListsWhatDBLoggerWrote_ByItsTexts()
        {
            LoginAdmin();
            string mark = Guid.NewGuid().ToString("N");
            // Create comes before Write and Dispose after it, so the event is written before the
            // table reads it.
            DBLogger.Instance.Create(SL2Module.Operator, null);
            DBLogger.Instance.Write(EventType.Error, MessageID.NetUILoginFailed, mark);
            DBLogger.Instance.Dispose();

            using (var form = new Form())
            {
                var table = new UCLogTable { Dock = DockStyle.Fill };
                form.Controls.Add(table);
                form.Show();
                table.IsActive = true;
                table.OnRefresh();
                var view = Field<UCLogView>(table, "m_UCLogView");
                // The loop waits up to 200 rounds of 20 ms, about four seconds, pumping messages
                // until Events holds a row.
                for (int i = 0; i < 200 && (view.Events == null || view.Events.Rows.Count == 0); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // The mark is the only parameter written, so it singles out this row among the
                // day's events.
                var row = view.Events.Rows.Cast<DataRow>().Single(x => Convert.ToString(x["Parameters"]) == mark);
                Assert.Equal((int)EventType.Error, Convert.ToInt32(row["EventType"]));
                var shown = Field<DataGridView>(view, "m_Grid").Rows.Cast<DataGridViewRow>().Single(x => Convert.ToString(x.Cells["Parameters"].Value) == mark);
                // FormattedValue gives the shown texts, while the underlying cells hold the
                // numbers.
                Assert.Equal("Error", shown.Cells["EventType"].FormattedValue);
                Assert.Equal("Login failed", shown.Cells["MessageID"].FormattedValue);
                Assert.Equal(view.Events.Rows.Count, view.EventCount);
                Assert.True(view.ErrorEventCount >= 1);
                var status = Field<Infragistics.Win.UltraWinStatusBar.UltraStatusBar>(table, "m_StatusBar");
                Assert.Equal(view.EventCount.ToString(), status.Panels["TotalCount"].Text);
            }
        }
    }
}
