using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalc;
using DataClient;
using DataService;
using Gecko;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// What the desktop logger recorded in db/: an operator's stays in application windows (one application in a
    /// group, one in none), two of them during a call. Made once: the console keeps the applications for ten seconds.
    /// </summary>
    public class DesktopLoggerRows : IDisposable
    {
        public readonly string Tag = Guid.NewGuid().ToString("N");
        public readonly Guid OperatorId = Guid.NewGuid();
        public readonly Guid CallId = Guid.NewGuid();
        public readonly DateTime Day = new DateTime(2032, 1, 1).AddDays(new Random().Next(3000));

        public DesktopLoggerRows()
        {
            Execute("INSERT INTO [DesktopLogger].[ApplicationGroup] ([Name], [GroupColor]) VALUES (@p0, @p1)", "Office " + Tag, System.Drawing.Color.Red.ToArgb());
            Execute("INSERT INTO [DesktopLogger].[Application] ([Name], [ProcessFileName], [ApplicationGroupId]) SELECT @p0, 'word.exe', [ApplicationGroupId] FROM [DesktopLogger].[ApplicationGroup] WHERE [Name] = @p1", "Word " + Tag, "Office " + Tag);
            Execute("INSERT INTO [DesktopLogger].[Application] ([Name], [ProcessFileName], [ApplicationGroupId]) VALUES (@p0, 'crm.exe', NULL)", "Crm " + Tag);
            Execute("INSERT INTO [dbo].[Operator] ([Id], [Name]) VALUES (@p0, @p1)", OperatorId.ToString(), "Desk " + Tag);
            // 10:00 Word 2 min in the call (3 copy-pastes), 10:02 Crm 3 min in the call (2 hot keys), 11:00 Crm 10 min outside it
            AddEvent("Word", CallId, Day.AddHours(10), 120000, 3, 0);
            AddEvent("Crm", CallId, Day.AddHours(10).AddMinutes(2), 180000, 0, 2);
            AddEvent("Crm", null, Day.AddHours(11), 600000, 0, 0);
        }

        private void AddEvent(string _application, Guid? _call, DateTime _at, int _ms, int _copyPaste, int _hotKeys)
        {
            Execute(@"INSERT INTO [DesktopLogger].[WindowEvent] ([OperatorName], [CallID], [ApplicationId], [Timestamp], [Duration], [CopyPasteCount], [HotKeysCount])
SELECT @p0, @p1, [ApplicationId], @p2, @p3, @p4, @p5 FROM [DesktopLogger].[Application] WHERE [Name] = @p6",
                "Desk " + Tag, _call.HasValue ? (object)_call.Value.ToString() : DBNull.Value, _at, _ms, _copyPaste, _hotKeys, _application + " " + Tag);
        }

        public void Dispose()
        {
            Execute("DELETE FROM [DesktopLogger].[WindowEvent] WHERE [OperatorName] = @p0", "Desk " + Tag);
            Execute("DELETE FROM [DesktopLogger].[Application] WHERE [Name] IN (@p0, @p1)", "Word " + Tag, "Crm " + Tag);
            Execute("DELETE FROM [DesktopLogger].[ApplicationGroup] WHERE [Name] = @p0", "Office " + Tag);
            Execute("DELETE FROM [dbo].[Operator] WHERE [Id] = @p0", OperatorId.ToString());
        }

        public static void Execute(string _sql, params object[] _values)
        {
            using (var client = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandText = _sql, CommandType = CommandType.Text };
                for (int i = 0; i < _values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, _values[i]);
                client.ExecuteNonQuery(command);
            }
        }
    }

    /// <summary>
    /// The desktop logger analytics tabs as the console shows them: the call analytics of the calls the calls table
    /// hands over, and one operator's day. The pages get their data as scripts called on them.
    /// </summary>
    public class DesktopLoggerAnalyticsTests : IClassFixture<DesktopLoggerRows>
    {
        private readonly DesktopLoggerRows m_rows;

        public DesktopLoggerAnalyticsTests(DesktopLoggerRows _rows)
        {
            m_rows = _rows;
        }

        private static GeckoWebBrowser Browser(Control _owner, string _field)
        {
            return (GeckoWebBrowser)_owner.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_owner);
        }

        private static void WaitFor(Func<bool> _condition)
        {
            for (int i = 0; i < 200 && !_condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Application.DoEvents();
        }

        // Job: the calls table's "statistics for call" shows the call's work in applications: the circle by group
        // and application, the bubbles over the call's time and the table of totals.
        [Fact]
        public void CallAnalytic_ShowsApplicationsOfTheCall()
        {
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var tab = new UltraTabDesktopLoggerCallAnalytic();
                tab.TabPage.Dock = DockStyle.Fill;
                form.Controls.Add(tab.TabPage);
                form.Show();
                var browser = Browser(tab.CallStatistics, "geckoWebBrowser");

                tab.AddCalls(new CallBase[] { new Call { CallID = m_rows.CallId, StartTime = m_rows.Day.AddHours(10), m_Duration = 300 }, new Call() });
                WaitFor(() => browser.Scripts.Count == 3);

                Assert.Contains("/script/", browser.Url.Replace('\\', '/'));
                // The page is a file that ships, and it has the functions the control calls.
                Assert.NotNull(browser.DocumentText);
                foreach (var function in new[] { "setBilevelFrame", "setBubbleFrame2", "drawTable" })
                    Assert.Contains("function " + function + "(", browser.DocumentText);
                var scripts = browser.Scripts;
                Assert.StartsWith("void(setBilevelFrame('", scripts[0]);
                Assert.Contains("\"name\":\"Office " + m_rows.Tag + "\",\"color\":\"#ff0000\"", scripts[0]);
                Assert.Contains("Word " + m_rows.Tag, scripts[0]);
                Assert.Contains("Crm " + m_rows.Tag, scripts[0]);
                Assert.StartsWith("void(setBubbleFrame2('", scripts[1]);
                // The call lasted 5 minutes: 10-second buckets, Word's 2 minutes in the first twelve
                Assert.Contains("\"start\":10,\"stop\":300,\"step\":10", scripts[1]);
                Assert.StartsWith("void(drawTable('", scripts[2]);
                Assert.Contains("[\"" + NetUIResources.ResStringLoader.LoadString("CallStatistics_table_numberOfCopyPastes") + "\",3,\"3.00\"]", scripts[2]);
                Assert.Contains("[\"" + NetUIResources.ResStringLoader.LoadString("CallStatistics_table_transition") + "\",1,\"1.00\"]", scripts[2]);
            }
        }

        // A call with no recorded desktop work gets the message page, with no data scripts.
        [Fact]
        public void CallAnalytic_CallWithoutWork_ShowsNoResultPage()
        {
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var tab = new UltraTabDesktopLoggerCallAnalytic();
                form.Controls.Add(tab.TabPage);
                form.Show();
                var browser = Browser(tab.CallStatistics, "geckoWebBrowser");

                tab.AddCalls(new CallBase[] { new Call { CallID = Guid.NewGuid(), StartTime = m_rows.Day, m_Duration = 60 } });
                WaitFor(() => browser.Url != null);

                Assert.Equal("about:blank", browser.Url);
                Assert.Contains(NetUIResources.ResStringLoader.LoadString("CallStatistics_no_result_for_a_call"), browser.DocumentText);
                Assert.Empty(browser.Scripts);
            }
        }

        // Job: the operator analytic shows the picked operator's day: the windows as Gantt tasks coloured by group.
        [Fact]
        public void OperatorAnalytic_ShowsThePickedOperatorsDay()
        {
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                var tab = new UltraTabDesktopLoggerOperatorAnalytic();
                tab.TabPage.Dock = DockStyle.Fill;
                form.Controls.Add(tab.TabPage);
                form.Show();
                var uc = tab.OperatorStatistics;
                var browser = Browser(uc, "geckoWebBrowser1");
                var updating = uc.GetType().GetField("m_isUpdating", BindingFlags.Instance | BindingFlags.NonPublic);
                WaitFor(() => !(bool)updating.GetValue(uc));
                Assert.EndsWith("gantt.html", browser.Url.Replace('\\', '/'));
                Assert.Contains("function updateData(", browser.DocumentText);

                var picker = (RALMEFEN.SmartLogger2.DesktopLogger.UserControls.UCDateTimePickerSingleDate)uc.GetType().GetField("dateTimePicker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(uc);
                picker.Value = m_rows.Day;
                WaitFor(() => !(bool)updating.GetValue(uc));
                var operators = (ComboBox)uc.GetType().GetField("comboBox1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(uc);
                operators.SelectedItem = operators.Items.Cast<CTIOperator>().Single(x => x.ID == m_rows.OperatorId);
                WaitFor(() => !(bool)updating.GetValue(uc));

                var data = browser.Scripts.Last();
                Assert.StartsWith("void(updateData('", data);
                Assert.Contains("Word " + m_rows.Tag, data);
                Assert.Contains("Crm " + m_rows.Tag, data);
                Assert.Contains("#ff0000", data);
            }
        }
    }
}
