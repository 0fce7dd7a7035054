/*
 * Drives FormCallsFilterTabbed through its Filter property: a CallsFilterState is assigned to the
 * dialog, read back as its controls give it, and then either checked field by field, turned into
 * query XML by FilterCommandData.ToXml, or run through CallsTable.Create against the database to
 * see which call numbers come back. The constructor signs in the administrator before each test,
 * since xUnit builds a fresh instance for every test. Tests that insert rows use fixed ids, clear
 * them both before inserting and in a finally block, so an aborted run leaves nothing that breaks
 * the next. The tab and first-opening tests show the dialog and drive it through protected
 * handlers and a WinForms timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CallsFilterLib;
using Dalc;
using Infragistics.Win.UltraWinTabControl;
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
            // Logs in only when nobody is signed in yet, so the constructor can run once per test
            // without logging in again.
            if (ArGui.ArManager.Instance.User == null)
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
        }

        /// <summary>
        /// Shows and then hides the dialog, minimized and off the taskbar, so its handle and
        /// controls are created and its Filter can be set and read while no page has been displayed
        /// to the user.
        /// </summary>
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
                // A duration range is given as query text; the asserts below expect the dialog to
                // give it back split into MinValue 100 and MaxValue 300.
                state.Duration = new FilterText { Enabled = true, Text = "Duration >= 100 AND Duration <= 300" };
                state.Comments = new FilterText { Enabled = true, Text = "Complaint" };
                form.Filter = state;

                // Read again after the set, so the asserts check what came back through the dialog
                // rather than the object assigned above.
                var read = form.Filter;
                Assert.Equal(100, Convert.ToInt32(read.Duration.MinValue));
                Assert.Equal(300, Convert.ToInt32(read.Duration.MaxValue));
                Assert.Equal("Complaint", read.Comments.Text);
                var table = new CallsTable();
                // A one-month window with at most 1000 rows; Create reports failure through
                // parameters.Result and ResultException, which the next assertion prints.
                var parameters = new CallsRefreshParams(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), read), 1000);
                table.Create(parameters, null, false, "CallsTabFilterTests");

                Assert.True(parameters.Result, Convert.ToString(parameters.ResultException));
                // Exactly one call of the existing rows, number 1002, must match both the duration
                // range and the comment text in that window.
                Assert.Equal(new[] { "1002" }, ((IEnumerable<ComplexCall>)table.DataSource).Select(x => x.CallLID).ToArray());
            }
        }
    
        /// <summary>
        /// Fixed ids let the SQL below delete precisely these rows; s_task also serves as the text
        /// label's Id and UserId in the insert.
        /// </summary>
        private static readonly Guid s_callA = new Guid("ca140000-0000-4000-8000-000000000001");
        private static readonly Guid s_callB = new Guid("ca140000-0000-4000-8000-000000000002");
        private static readonly Guid s_vip = new Guid("ca140000-0000-4000-8000-0000000000f1");
        private static readonly Guid s_task = new Guid("ca140000-0000-4000-8000-0000000000f2");

        /// <summary>
        /// Two calls of the test's own (April 2026): 4001 has what each condition below asks, 4002 does not.
        /// </summary>
        private const string DeleteCalls = @"DELETE FROM [dbo].[Calls] WHERE [CallID] IN (@p0, @p1); DELETE FROM [dbo].[FTRWord] WHERE [CallID] IN (@p0, @p1);
DELETE FROM [dbo].[TextLabel] WHERE [CallId] IN (@p0, @p1); DELETE FROM [QM].[CallWord] WHERE [CallID] IN (@p0, @p1);
DELETE FROM [VIP].[VIPPhone] WHERE [VIPID] = @p2; DELETE FROM [VIP].[VIP] WHERE [VIPID] = @p2;
DELETE FROM [QM].[TaskResult] WHERE [TaskID] = @p3; DELETE FROM [QM].[Task] WHERE [TaskID] = @p3;";

        private static void Calls(string _sql)
        {
            DesktopLoggerRows.Execute(_sql, s_callA.ToString(), s_callB.ToString(), s_vip.ToString(), s_task.ToString());
            VIPCommon.VIPList.Instance.UpdateVIPs();
        }

        // Job: each condition the dialog's pages send (as its controls give it back, before a page is first shown too)
        // narrows the list to the call that has it: flags, VIP client, speech recognition words, text labels, CTI
        // operator, QM keywords, the QM task's result range, speech and CTI ranges, call-break initiator, user fields.
        [Fact]
        public void FilterDialog_EachPagesConditionNarrowsTheList()
        {
            // Deletes first, then builds two calls that differ on every condition: for example
            // TimeToHookOff 5 against 20 for the range 0 to 10, ClientSpeechDuration 50 against 10
            // for 40 to 60, QM score 90 against 20 for 81 to 100, and UserField1 'gold client'
            // against 'silver client' for the words "gold platinum".
            Calls(DeleteCalls + @"
INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [OperatorID], [StartTime], [Duration], [CallDirection], [ObjectName], [RemotePhoneNumber], [IsVIP],
  [IsReCalled], [CallBreakInitiator], [UserField1], [TimeToHookOff], [BreakOnHold], [ClientSpeechDuration], [IsSpeechGood]) VALUES
  (@p0, 4001, '5a1d0a9e-0000-4000-8000-000000000008', '2026-04-02 10:00:00', 30, 1, '100', '5550101', 1, 1, 1, 'gold client', 5, 1, 50, 1),
  (@p1, 4002, NULL, '2026-04-02 11:00:00', 30, 1, '100', '5550199', 0, 0, 2, 'silver client', 20, 0, 10, 0);
INSERT INTO [dbo].[FTRWord] ([CallID], [Channel], [StartMs], [DurationMs], [Word]) VALUES (@p0, 1, 0, 500, 'refund');
INSERT INTO [dbo].[TextLabel] ([Id], [CallId], [StartTime], [UserId], [Modified], [Description]) VALUES (@p3, @p0, '2026-04-02 10:00:00', @p3, '2026-04-02 12:00:00', 'asks for the manager');
INSERT INTO [QM].[CallWord] ([CallID], [StartTime], [WordID]) VALUES (@p0, '2026-04-02 10:00:00', '3e0d0000-0000-4000-8000-000000000001');
INSERT INTO [VIP].[VIP] ([VIPID], [Name]) VALUES (@p2, 'Gold client'); INSERT INTO [VIP].[VIPPhone] ([VIPID], [Number]) VALUES (@p2, '5550101');
UPDATE [VIP].[VIPSettings] SET [Version] = [Version] + 1;
INSERT INTO [QM].[Task] ([TaskID], [Name], [TemplateID], [DateCreate], [FromTime], [ToTime]) VALUES (@p3, 'April', '7e0a0000-0000-4000-8000-000000000100', '2026-04-01', '2026-04-01', '2026-04-30');
INSERT INTO [QM].[TaskResult] ([TaskID], [CallID], [State], [Score]) VALUES (@p3, @p0, 0, 90), (@p3, @p1, 0, 20)");
            // Each entry switches on one condition of a default state; its key names the condition
            // in a failure message.
            var conditions = new Dictionary<string, Action<CallsFilterState>>
                {
                    { "IsReCalled", x => x.IsReCalled = new Filter2State { Enabled = true, State = true } },
                    { "IsClientVIP", x => x.IsClientVIP = new Filter2State { Enabled = true, State = true } },
                    { "ClientVIPId", x => x.ClientVIPId = new FilterText { Enabled = true, Text = "'" + s_vip + "'" } },
                    { "IsFTRPresent", x => x.IsFTRPresent = new Filter2State { Enabled = true, State = true } },
                    { "FTRResultText", x => x.FTRResultText = new FilterText { Enabled = true, Text = "refund" } },
                    { "TextLabels", x => x.TextLabels = new FilterText { Enabled = true, Text = "manager" } },
                    { "Operator", x => x.Operator = new FilterText { Enabled = true, Text = "'5a1d0a9e-0000-4000-8000-000000000008'" } },
                    { "Keywords", x => x.Keywords = new FilterText { Enabled = true, Text = "'3e0d0000-0000-4000-8000-000000000001'" } },
                    { "QM", x =>
                        {
                            // The QM condition needs three fields together: the task, the score
                            // range and the task state; only call A's score of 90 lies in 81 to
                            // 100.
                            x.QMResultTaskId = new FilterText { Enabled = true, Text = s_task.ToString() };
                            x.QMTaskResultRange = new FilterText { Enabled = true, Text = "81,100," };
                            x.QMTaskState = new FilterText { Enabled = true, Text = "3" };
                        } },
                    { "ClientSpeechDuration", x => x.ClientSpeechDuration = new FilterText { Enabled = true, Text = "ClientSpeechDuration >= 40 AND ClientSpeechDuration <= 60" } },
                    { "IsSpeechGood", x => x.IsSpeechGood = new Filter2State { Enabled = true, State = true } },
                    { "TimeToHookOff", x => x.TimeToHookOff = new FilterText { Enabled = true, Text = "TimeToHookOff >= 0 AND TimeToHookOff <= 10" } },
                    { "BreakOnHold", x => x.BreakOnHold = new Filter2State { Enabled = true, State = true } },
                    { "CallBreakInitiator", x => x.CallBreakInitiator = new FilterText { Enabled = true, Text = "'Ac'" } },
                    { "UserField1", x => x.UserField1 = new FilterText { Enabled = true, Text = "gold platinum" } }
                };
            // The finally removes the rows and reloads the VIP list even when an assertion fails
            // midway.
            try
            {
                // A new dialog for each condition, so nothing set in the controls by an earlier
                // condition is carried into the next query.
                foreach (var condition in conditions)
                    using (var form = CreateForm())
                    {
                        var state = CallsFilterState.CreateDefaultFilter();
                        condition.Value(state);
                        form.Filter = state;

                        var table = new CallsTable();
                        // The query takes form.Filter, i.e. the state as the hidden dialog's
                        // controls give it back, not the state assigned.
                        var parameters = new CallsRefreshParams(new FilterCommandData(new DateTime(2026, 4, 1), new DateTime(2026, 5, 1), form.Filter), 1000);
                        table.Create(parameters, null, false, "CallsTabFilterTests");

                        Assert.True(parameters.Result, condition.Key + ": " + parameters.ResultException);
                        // SequenceEqual demands 4001 and nothing else: call 4002 and any other
                        // call in the same month must be left out.
                        Assert.True(new[] { "4001" }.SequenceEqual(((IEnumerable<ComplexCall>)table.DataSource).Select(x => x.CallLID)), condition.Key);
                    }
            }
            finally
            {
                Calls(DeleteCalls);
            }
        }

        // Rule: the query's filter XML is built from the dialog's state: a flag, the direction, a subscriber and a
        // colour label each become a condition of the row; what is switched off adds none.
        [Fact]
        public void FilterDialog_StateBecomesTheQueryXml()
        {
            using (var form = CreateForm())
            {
                // IsTrash below is set to true but not enabled, which the XML must ignore.
                var state = CallsFilterState.CreateDefaultFilter();
                state.IsImportant = new Filter2State { Enabled = true, State = true };
                state.CallDirection = new Filter3State { Enabled = true, State = 2 };
                state.FarEnd = new SubscriberFilterState { SubscriberCheckBox = true, Subscriber = "555*" };
                state.CallLabel = new FilterText { Enabled = true, Text = "'ca11abe1-0000-4000-8000-000000000001'" };
                state.IsTrash = new Filter2State { Enabled = false, State = true };
                // Columns are given before the filter; the Sorting page checked at the end lists
                // them by caption.
                form.AllColumns = new List<NetUtils.UltraColumnInfo> { new NetUtils.UltraColumnInfo("StartTime", "Start time", null) };
                form.Filter = state;

                // ToXml(100) puts the row limit into the Top attribute of the row element taken
                // here.
                var xml = System.Xml.Linq.XElement.Parse(new FilterCommandData(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), form.Filter).ToXml(100)).Element("row");

                Assert.Equal("100", (string)xml.Attribute("Top"));
                Assert.Equal("1", (string)xml.Attribute("IsImportant"));
                Assert.Equal("2", (string)xml.Attribute("CallDirection"));
                Assert.Equal("555*", (string)xml.Attribute("FarEndSubscriber"));
                Assert.Contains("ca11abe1-0000-4000-8000-000000000001", (string)xml.Attribute("CallLabelText"));
                Assert.Null(xml.Attribute("IsTrash"));
                // The default state sets no duration, so no DurationMin attribute is expected.
                Assert.Null(xml.Attribute("DurationMin"));

                // the Result page names each condition; the Sorting page lists the columns by their names
                var shown = AdminTestTools.Field<TextBox>(form, "txtResultFilterInfo").Text.Split('\n').Select(x => x.TrimEnd('\r')).ToList();
                Assert.Contains("   Important", shown);
                Assert.Contains("   Outgoing", shown);
                Assert.Contains("   Object:", shown);
                Assert.Contains("      Number: 555*", shown);
                var sorting = AdminTestTools.Field<ListBox>(AdminTestTools.Field<Control>(form, "ucFilterSortingOrder1"), "lbAll");
                // The caption "Start time" is shown, not the column key "StartTime".
                Assert.Equal("Start time", sorting.GetItemText(sorting.Items[0]));
            }
        }

        // Rule: a filter set on the dialog (as a chosen preset is) replaces the operators ticked before: only its own
        // operator is sent.
        [Fact]
        public void FilterDialog_AnotherFilter_ReplacesTheTickedOperators()
        {
            using (var form = CreateForm())
            {
                var state = CallsFilterState.CreateDefaultFilter();
                state.Operator = new FilterText { Enabled = true, Text = "'5a1d0a9e-0000-4000-8000-000000000008'" };
                form.Filter = state;
                state = CallsFilterState.CreateDefaultFilter();
                state.Operator = new FilterText { Enabled = true, Text = "'f1000000-0000-4000-8000-000000000002'" };
                // A second state replaces the first, as picking a preset does.
                form.Filter = state;

                // Only the second operator may come back; the first one ticked must not remain
                // beside it.
                Assert.Equal("'f1000000-0000-4000-8000-000000000002'", form.Filter.Operator.Text);
            }
        }

        // Rule: a range set on the dialog (as a chosen preset is) comes back with both its bounds, also when its maximum
        // is below the lower bound shown before: an integer range (client speech duration).
        [Fact]
        public void FilterDialog_AnotherRange_BelowTheShownOne_KeepsItsBounds()
        {
            using (var form = CreateForm())
            {
                var state = CallsFilterState.CreateDefaultFilter();
                state.ClientSpeechDuration = new FilterText { Enabled = true, Text = "ClientSpeechDuration >= 40 AND ClientSpeechDuration <= 60" };
                form.Filter = state;
                state = CallsFilterState.CreateDefaultFilter();
                state.ClientSpeechDuration = new FilterText { Enabled = true, Text = "ClientSpeechDuration >= 10 AND ClientSpeechDuration <= 20" };
                // The new maximum of 20 lies below the minimum of 40 shown before, yet both bounds
                // must come back as 10 and 20.
                form.Filter = state;

                var read = form.Filter.ClientSpeechDuration;
                Assert.Equal(10, Convert.ToInt32(read.MinValue));
                Assert.Equal(20, Convert.ToInt32(read.MaxValue));
            }
        }

        // Rule: the same for a floating range (operator to client speech ratio).
        [Fact]
        public void FilterDialog_AnotherFloatingRange_BelowTheShownOne_KeepsItsBounds()
        {
            using (var form = CreateForm())
            {
                var state = CallsFilterState.CreateDefaultFilter();
                state.OperatorToClientSpeechRatio = new FilterText { Enabled = true, Text = "OperatorToClientSpeechRatio >= 40 AND OperatorToClientSpeechRatio <= 60" };
                form.Filter = state;
                state = CallsFilterState.CreateDefaultFilter();
                state.OperatorToClientSpeechRatio = new FilterText { Enabled = true, Text = "OperatorToClientSpeechRatio >= 10 AND OperatorToClientSpeechRatio <= 20" };
                // The same sequence with a double-valued range: 40 to 60 replaced by 10 to 20.
                form.Filter = state;

                var read = form.Filter.OperatorToClientSpeechRatio;
                Assert.Equal(10d, Convert.ToDouble(read.MinValue));
                Assert.Equal(20d, Convert.ToDouble(read.MaxValue));
            }
        }

        // Rule: the QM page of a task whose template has no score ranges, with "completed" ticked, gives its state back
        // (no range to send).
        [Fact]
        public void FilterDialog_QmTaskWithoutScoreRanges_CompletedTicked_GivesItsState()
        {
            // @p0 is the template and @p1 the task; the task is deleted before its template, and
            // this runs before the insert too.
            const string delete = "DELETE FROM [QM].[Task] WHERE [TaskID] = @p1; DELETE FROM [QM].[TemplateTask] WHERE [TemplateTaskID] = @p0;";
            string template = "ca140000-0000-4000-8000-0000000000f3", task = "ca140000-0000-4000-8000-0000000000f4";
            DesktopLoggerRows.Execute(delete + @"
INSERT INTO [QM].[TemplateTask] ([TemplateTaskID], [Name], [DataCreate]) VALUES (@p0, 'No ranges', '2026-01-01');
INSERT INTO [QM].[Task] ([TaskID], [Name], [TemplateID], [DateCreate], [FromTime], [ToTime]) VALUES (@p1, 'No ranges', @p0, '2026-04-01', '2026-04-01', '2026-04-30')", template, task);
            try
            {
                using (var form = CreateForm())
                {
                    var state = CallsFilterState.CreateDefaultFilter();
                    state.QMResultTaskId = new FilterText { Enabled = true, Text = task };
                    // ",4" is the completed state as the QM page gives it back; it is asserted
                    // unchanged.
                    state.QMTaskState = new FilterText { Enabled = true, Text = ",4" };
                    form.Filter = state;

                    var read = form.Filter;
                    Assert.Equal(",4", read.QMTaskState.Text);
                    // A template with no score ranges gives an empty range text, not a missing
                    // one.
                    Assert.Equal("", read.QMTaskResultRange.Text);
                }
            }
            finally
            {
                DesktopLoggerRows.Execute(delete, template, task);
            }
        }

        /// <summary>The keys of the tabs whose pages are shown.</summary>
        static string[] Shown(UltraTabControl _tabs)
        {
            // Visibility is read only after MainWindowTools.Idle returns; only pages whose Visible
            // is true are reported, by tab key.
            MainWindowTools.Idle();
            return _tabs.Tabs.Where(t => t.TabPage.Visible).Select(t => t.Key).ToArray();
        }

        // Job: the dialog opens with its selected tab's page shown, and each tab clicked shows its own page alone, the first time too.
        [Fact]
        public void FilterDialog_EachTabShowsItsOwnPage()
        {
            // Unlike CreateForm, the dialog stays shown, because the pages' visibility is what is
            // checked.
            using (var form = new FormCallsFilterTabbed { FilterPresetManager = new FilterPresetManager(), ShowInTaskbar = false })
            {
                form.Show();
                var tabs = (UltraTabControl)form.Controls.Find("ultraTabControl1", true).Single();
                // The dialog opens on the "Result" tab with that page alone visible.
                Assert.Equal("Result", tabs.SelectedTab?.Key);
                Assert.Equal(new[] { "Result" }, Shown(tabs));
                foreach (string key in new[] { "Channels", "CallID" })
                {
                    // the user's click on the tab's header
                    var header = tabs.GetTabRect(tabs.TabPages.IndexOf(tabs.Tabs[key].TabPage));
                    // The click lands in the middle of the tab's header, found through the index
                    // of its page.
                    var click = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
                    // OnMouseDown is protected on Control, so it is invoked by reflection, as the
                    // user's press on the header.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabs, new object[] { click });
                    // After each click only the clicked tab's page is visible, also the first time
                    // that page is shown.
                    Assert.Equal(new[] { key }, Shown(tabs));
                }
            }
        }

        // Job: the dialog's first opening answers the user (enabled while shown) and its OK filters the list.
        [Fact]
        public void FilterDialog_FirstOpening_IsEnabledAndFilters()
        {
            // The calls tab comes from a CallsTableTests instance, disposed in the finally.
            var tab = new CallsTableTests();
            try
            {
                var table = AdminTestTools.Field<UltraTabCalls>(tab, "m_tab").CallsTable;
                bool? enabled = null;
                // The timer is disposed as soon as OnFilter returns, so its ticks can only handle
                // the dialog while OnFilter is still running.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Ticks before the dialog is visible do nothing and wait for the next
                        // tick.
                        var form = Application.OpenForms.OfType<FormCallsFilterTabbed>().SingleOrDefault(f => f.Visible);
                        if (form == null)
                            return;
                        // Stopped first, so a later tick cannot set the filter and press OK a
                        // second time.
                        timer.Stop();
                        // Kept to be asserted after the dialog closes: the dialog must accept
                        // input while shown.
                        enabled = form.Enabled;
                        var state = CallsFilterState.CreateDefaultFilter();
                        // A near-end subscriber of 3001 is the only condition; OK then applies it
                        // to the calls table.
                        state.NearEnd = new SubscriberFilterState { SubscriberCheckBox = true, Subscriber = "3001" };
                        form.Filter = state;
                        AdminTestTools.Click(AdminTestTools.Field<Control>(form, "ultraButtonOk"));
                    };
                    timer.Start();
                    table.OnFilter();
                }
                var grid = AdminTestTools.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(table, "gCalls");
                // Pumps messages every 20 ms until the grid holds exactly one row or 20 seconds
                // pass; the assertions then report whatever it holds.
                for (DateTime end = DateTime.Now.AddSeconds(20); grid.Rows.Count != 1 && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();

                Assert.True(enabled);
                // Only call 3001 may be listed after the filter is applied.
                Assert.Equal(new[] { "3001" }, grid.Rows.Select(r => ((CallBase)r.ListObject).CallLID).ToArray());
            }
            finally
            {
                tab.Dispose();
            }
        }
    }
}
