using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataClient;
using DataService;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using MMiscLib;
using NetUIResources;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;
using static OperatorUI.Tests.MainWindowTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The main window's jobs through its tool keys (NetUIForm's ToolClick), the window created as Program.Main
    /// creates it after a granted login; the dialogs a key opens are checked and closed as they show.
    /// </summary>
    public class MainWindowTests
    {
        private static void Execute(string _sql, params object[] _values)
        {
            using (var client = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandText = _sql, CommandType = CommandType.Text };
                for (int i = 0; i < _values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, _values[i]);
                client.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Presses _key and returns the one dialog it opened, with what that dialog showed.
        /// </summary>
        private static Form Dialog(NetUIForm _form, string _key, out List<string> _shown)
        {
            var shown = new List<string>();
            var dialogs = Press(_form, _key, f => shown.AddRange(Shown(f)));
            _shown = shown;
            Assert.True(dialogs.Count == 1, _key + ": " + string.Join(" | ", dialogs.Select(f => f.GetType().Name + " " + Text(f))));
            return dialogs[0];
        }

        private static Form Dialog(NetUIForm _form, string _key)
        {
            List<string> shown;
            return Dialog(_form, _key, out shown);
        }

        // Job: the View keys show and hide the tabs of the calls area; a shown tab, once selected, loads its data
        // (the VIP editor lists db/'s VIP clients).
        [Fact]
        public void ViewKeys_ShowAndHideTheTabs_AndAShownTabLoadsItsData()
        {
            var vip = Guid.NewGuid();
            Execute("INSERT INTO [VIP].[VIP] ([VIPID], [Name]) VALUES (@p0, @p1)", vip.ToString(), "VIP " + vip.ToString("N"));
            Execute("UPDATE [VIP].[VIPSettings] SET [Version] = [Version] + 1");
            try
            {
                Run(form =>
                {
                    var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                    var keys = new Dictionary<string, string>
                    {
                        { "ShowStartPage", "StartPage" }, { "ShowDashboard", "Dashboard" }, { "ShowEventLog", "EventLog" },
                        { "ShowQMTemplates", "QMEditor" }, { "ShowVipsEditor", "VIPEditor" }, { "ShowOperatorsVideo", "OperatorsVideo" },
                        { "ShowReports", "ReportsBrowser" }, { "ShowOperatorAnalytic", "OperatorAnalytic" }, { "ShowCallAnalytic", "CallAnalytic" }
                    };
                    // each tab says what it shows (the analytics tabs as the tools that show them)
                    Assert.Equal(new[] { "Start page", "Event log", "Сводная информация", "VIP-клиенты", "Детализация по оператору", "Детализация с учетом данных оператора" },
                                 new[] { "StartPage", "EventLog", "Dashboard", "VIPEditor", "OperatorAnalytic", "CallAnalytic" }.Select(x => tabs.Tabs[x].Text));
                    foreach (var key in keys)
                    {
                        bool before = tabs.Tabs[key.Value].Visible;
                        Assert.Empty(Press(form, key.Key));
                        Assert.True(before != tabs.Tabs[key.Value].Visible, key.Key);
                        Assert.Empty(Press(form, key.Key));
                        Assert.True(before == tabs.Tabs[key.Value].Visible, key.Key);
                    }

                    if (!tabs.Tabs["VIPEditor"].Visible)
                        Press(form, "ShowVipsEditor");
                    tabs.SelectedTab = tabs.Tabs["VIPEditor"];
                    Assert.True(Pump(() => Shown(tabs.Tabs["VIPEditor"].TabPage).Contains("VIP " + vip.ToString("N"))));
                });
            }
            finally
            {
                Execute("DELETE FROM [VIP].[VIP] WHERE [VIPID] = @p0", vip.ToString());
                Execute("UPDATE [VIP].[VIPSettings] SET [Version] = [Version] + 1");
            }
        }

        // Job: the View keys of the panes (channels, calls, player, karaoke) close and show them.
        [Fact]
        public void PaneKeys_CloseAndShowThePanes()
        {
            Run(form =>
            {
                var panes = Field<UltraDockManager>(form, "ultraDockManager1").ControlPanes;
                var tools = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Tools;
                var keys = new Dictionary<string, string> { { "ChannelsTabEnabled", "Sb" }, { "DbTabEnabled", "Db" }, { "PlayerTabEnabled", "Player" }, { "ShowKaraoke", "Karaoke" } };
                foreach (var key in keys)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        bool before = panes[key.Value].IsVisible;
                        Press(form, key.Key);
                        Assert.True(((StateButtonTool)tools[key.Key]).Checked == panes[key.Value].IsVisible, key.Key);
                        if (i == 1)
                            Assert.True(before != panes[key.Value].IsVisible, key.Key);
                    }
                }
            });
        }

        // Job: the calls toolbar's Filter and Find recording keys open their dialogs for the selected calls tab, and
        // for no other tab.
        [Fact]
        public void CallsToolbarKeys_OpenFilterAndFindForTheSelectedCallsTab()
        {
            Run(form =>
            {
                var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                tabs.SelectedTab = tabs.Tabs["StartPage"];
                Idle();
                Assert.Empty(Press(form, "UltraToolbarCallsMainExt_Filter"));

                tabs.SelectedTab = tabs.Tabs.Cast<UltraTab>().OfType<UltraTabCalls>().First();
                Idle();
                Assert.IsType<FormCallsFilterTabbed>(Dialog(form, "UltraToolbarCallsMainExt_Filter"));
                Assert.IsType<FormCallIDFilter>(Dialog(form, "FindRecording"));
                // the calls tools say what they do
                var tools = Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Tools;
                Assert.Equal(new[] { "Refresh", "Filter", "Find recording", "Calls" },
                             new[] { "UltraToolbarCallsMainExt_Refresh", "UltraToolbarCallsMainExt_Filter", "FindRecording", "MainExtPopup" }.Select(x => tools[x].SharedProps.Caption));
            });
        }

        // Job: the calls toolbar's Refresh reloads the selected calls tab from db/ (a call recorded since it loaded
        // shows), its AutoUpdate turns the tab's auto-update on and off.
        [Fact]
        public void CallsToolbarKeys_RefreshReloadsTheCallsTab_AndAutoUpdateTurnsItsUpdateOnAndOff()
        {
            var call = Guid.NewGuid();
            try
            {
                Run(form =>
                {
                    var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                    var tab = tabs.Tabs.Cast<UltraTab>().OfType<UltraTabCalls>().First();
                    tabs.SelectedTab = tab;
                    var table = tab.CallsTable;
                    // the tab's own first load is over before the call is recorded
                    Assert.True(Pump(() => Field<object>(table, "m_refreshWorker") == null));
                    Assert.DoesNotContain("9015", Shown(table));
                    Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [StartTime], [Duration], " +
                            "[CallDirection], [ObjectName], [RemotePhoneNumber], [IsImportant], [ChannelID], [RCID]) " +
                            "VALUES (@p0, '9015', '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008', " +
                            "'5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', @p1, 45, 1, '100', '9015', 0, 2, '9015')",
                            call.ToString(), DateTime.Now);
                    Press(form, "UltraToolbarCallsMainExt_Refresh");
                    Assert.True(Pump(() => Shown(table).Contains("9015")));

                    var timer = Field<System.Timers.Timer>(table, "timerAutoUpdate");
                    bool before = timer.Enabled;
                    Press(form, "UltraToolbarCallsAUExt_AutoUpdate");
                    Assert.NotEqual(before, timer.Enabled);
                    Press(form, "UltraToolbarCallsAUExt_AutoUpdate");
                    Assert.Equal(before, timer.Enabled);
                });
            }
            finally
            {
                Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] = @p0", call.ToString());
            }
        }

        // Job: the channel tree's keys regroup it by station and by operators' group, collapse and expand it, bring
        // the active channels on top; its refresh key reloads it and the operator list from db/ (a new operator shows).
        [Fact]
        public void ChannelTreeKeys_GroupCollapseExpandAndRefreshTheTree()
        {
            Run(form =>
            {
                var tree = Field<OperatorUI.ChanneList.ChannelsTree>(form, "trwChannels");
                Func<List<string>> top = () => tree.Root.Children.Select(n => tree.GetNodeText(n)).ToList();
                // the window starts in the grouping the user's profile keeps (other tests change it): the keys are
                // pressed until the tree lists the channels themselves
                for (int i = 0; i < 2 && tree.GroupByStation; i++)
                    Press(form, "SbActivateStationGroupMode");
                for (int i = 0; i < 2 && tree.GroupByGroup; i++)
                    Press(form, "SbActivateGroupMode");
                Assert.True(Pump(() => tree.Root.Children.Count == 3), string.Join("; ", top()));

                Press(form, "SbActivateStationGroupMode");
                Assert.Equal(3, Assert.Single(tree.Root.Children).Children.Count);
                Press(form, "GroupCollapseAll");
                Assert.False(tree.Root.Children[0].IsExpanded);
                Press(form, "GroupExpandAll");
                Assert.True(tree.Root.Children[0].IsExpanded);
                Press(form, "SbActivateStationGroupMode");
                Assert.Equal(3, tree.Root.Children.Count);

                Press(form, "SbActivateGroupMode");
                Assert.Contains("Operators", top());
                Assert.DoesNotContain(top(), x => x.StartsWith("Radio"));
                Press(form, "SbActivateGroupMode");
                Assert.Contains(top(), x => x.StartsWith("Radio 1"));

                Press(form, "SbBringActiveOnTop");
                Assert.True(tree.BringActiveOnTop);
                Press(form, "SbBringActiveOnTop");
                Assert.False(tree.BringActiveOnTop);

                var op = Guid.NewGuid();
                Execute("INSERT INTO [dbo].[Operator] ([Id], [Name], [PhoneId], [IsDeleted]) VALUES (@p0, 'Operator 15', NULL, 0)", op.ToString());
                try
                {
                    var operators = Field<Control>(form, "ucOperatorList1");
                    Assert.DoesNotContain("Operator 15", Shown(operators));
                    Press(form, "RefreshStationsChannelsList");
                    Assert.True(Pump(() => Shown(operators).Contains("Operator 15")), string.Join("; ", Shown(operators)));
                }
                finally
                {
                    Execute("DELETE FROM [dbo].[Operator] WHERE [Id] = @p0", op.ToString());
                }
            });
        }

        // Job: the filter menu of the calls toolbar lists db/'s filter presets for the selected calls tab; a preset
        // chosen filters the tab, and the menu's ClearFilter then turns its filter off.
        [Fact]
        public void FilterMenuKeys_APresetFiltersTheCallsTab_AndClearFilterTurnsItOff()
        {
            var state = CallsFilterLib.CallsFilterState.CreateDefaultFilter();
            state.Comments = new CallsFilterLib.FilterText { Enabled = true, Text = "Complaint" };
            var preset = new CallsFilterLib.FilterPreset { Name = "Complaints " + Guid.NewGuid().ToString("N"), CallsFilterState = state };
            new FilterPresetManager().SaveFilterPreset(preset);
            Run(form =>
            {
                var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                var tab = tabs.Tabs.Cast<UltraTab>().OfType<UltraTabCalls>().First();
                tabs.SelectedTab = tab;
                var table = tab.CallsTable;
                Idle();
                Press(form, "filterPreset" + preset.ID);
                Assert.Equal("Complaint", table.Options.Filter.Comments.Text);
                Press(form, "ClearFilter");
                Assert.Null(table.Options.Filter);
            });
        }

        // Job: the Settings, Call center and Help keys open their dialogs, each with its data from db/.
        [Fact]
        public void DialogKeys_OpenTheirDialogsWithTheirData()
        {
            Run(form =>
            {
                List<string> shown;
                Assert.IsType<FormApplicationSettings>(Dialog(form, "ApplicationSettings"));
                Assert.IsType<BWListEx>(Dialog(form, "BWLists"));
                Assert.IsType<FormOperatorGroup>(Dialog(form, "Operators", out shown));
                Assert.Contains("Operator 1", shown);
                Assert.IsType<FormApplicationGroup>(Dialog(form, "Applications"));
                Assert.IsType<FormSourcesEditor>(Dialog(form, "ManagePhoneList", out shown));
                Assert.Contains("100", shown);
                Assert.IsType<FormOptions>(Dialog(form, "Options"));
                Assert.IsType<QMUI.FormTasksHistory>(Dialog(form, "QMAnalyzerTasks"));
                Assert.IsType<QMUI.FormClearKeywords>(Dialog(form, "CleanKeywords"));
                Assert.IsType<FormBubbleBreaker>(Dialog(form, "BubbleBreaker"));
                Assert.IsType<FormLogsGatherer>(Dialog(form, "ReportError"));
                Assert.IsType<SplashForm>(Dialog(form, "AboutProgram"));
                Assert.Equal(ResStringLoader.LoadString("ShowEventViewerFailed"), Text(Dialog(form, "EventViewer")));
            });
        }

        // Job: the access-restriction keys open users, roles, LDAP group matching and departments with db/'s
        // rights; turning the restriction off asks the administrator to confirm, and cancelled it stays on.
        [Fact]
        public void AccessRestrictionKeys_OpenTheRightsDialogs_AndTurningOffAsksToConfirm()
        {
            // recordings reached as files: with the file server's access (db/'s RecordingAccess) the restriction stays on
            var access = Dalc.ConstantsDalc.GetConstant("RecordingAccess");
            Dalc.ConstantsDalc.SetConstant("RecordingAccess", "");
            try
            {
                AccessRestrictionKeys();
            }
            finally
            {
                Dalc.ConstantsDalc.SetConstant("RecordingAccess", access ?? "");
            }
        }

        private static void AccessRestrictionKeys()
        {
            Run(form =>
            {
                List<string> shown;
                Assert.IsType<ArGui.FormUsersRoles>(Dialog(form, "ArUsers", out shown));
                Assert.Contains("admin", shown);
                Assert.IsType<ArGui.FormRoles>(Dialog(form, "ArRoles", out shown));
                Assert.Contains("Administrators", shown);
                Assert.IsType<ArGui.FormLdapMatchingGroups>(Dialog(form, "LDAPAssociate"));
                Assert.IsType<ArGui.FormDepartament>(Dialog(form, "ArDepartaments"));

                Assert.IsType<ArGui.FormUserLogin>(Dialog(form, "AccessRestrictionEnabled"));
                Assert.True(ArGui.ArManager.Instance.AccessRestrictionEnabled);
                Assert.True(((StateButtonTool)Field<UltraToolbarsManager>(form, "ultraToolbarsManager1").Tools["AccessRestrictionEnabled"]).Checked);
            });
        }

        // Job: the score-card keys open the score types, parameters, blocks, card templates and statistics with
        // db/'s score data.
        [Fact]
        public void ScoreCardKeys_OpenTheScoreCardDialogs()
        {
            Run(form =>
            {
                List<string> shown;
                Assert.IsType<ScoreCardUI.FormScoreTypeManager>(Dialog(form, "ScoreTypes"));
                Assert.IsType<ScoreCardUI.FormGlobalParameterManager>(Dialog(form, "CommonParameters", out shown));
                Assert.Contains("Call reason", shown);
                Assert.IsType<ScoreCardUI.FormParameterManager>(Dialog(form, "BlockParameters"));
                Assert.IsType<ScoreCardUI.FormBlockManager>(Dialog(form, "Blocks"));
                Assert.IsType<ScoreCardUI.FormCardTemplatesHistory>(Dialog(form, "CardTemplates"));
                Assert.IsType<ScoreStatistics.FormStatisticsWizard>(Dialog(form, "Statistics"));
            });
        }

        // Rule: the administrator's keys refuse a user without administrator rights: the warning, no dialog.
        [Fact]
        public void AdministratorKeys_RefuseAUserWithoutAdministratorRights()
        {
            var user = Guid.NewGuid();
            Execute("INSERT INTO [Rights].[User] ([ID], [UserName], [Password], [Privileges]) VALUES (@p0, @p1, 'op', 0)", user.ToString(), "op" + user.ToString("N"));
            try
            {
                // signed in before the window opens, as Program.Main signs in
                Assert.True(ArGui.ArManager.Instance.Login("op" + user.ToString("N"), "op"));
                Run(form =>
                {
                    foreach (var key in new[] { "ArUsers", "ArRoles", "LDAPAssociate", "ArDepartaments", "ScoreTypes", "CommonParameters", "BlockParameters",
                                                "Blocks", "CardTemplates", "ManagePhoneList", "BWLists", "Operators", "Applications" })
                    {
                        var dialogs = Press(form, key);
                        Assert.True(dialogs.All(f => Text(f) == ResStringLoader.LoadString("NetUIFormUserShouldBeAdministrator")), key);
                    }
                });
            }
            finally
            {
                Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
                Execute("DELETE FROM [Rights].[User] WHERE [ID] = @p0", user.ToString());
            }
        }

        // Job: Exit closes the main window; Restart closes it asking for a restart (Program.Main then returns the
        // exit code the launcher restarts on); AdministratorRights locks it behind the login, cancelled it closes.
        [Fact]
        public void SessionKeys_ExitRestartAndLockCloseTheWindow()
        {
            Run(form =>
            {
                Press(form, "Exit");
                Assert.True(form.IsDisposed);
                Assert.False(form.RestartSystem);
            });
            Run(form =>
            {
                Press(form, "Restart");
                Assert.True(form.IsDisposed);
                Assert.True(form.RestartSystem);
            });
            Run(form =>
            {
                Assert.IsType<ArGui.FormUserLogin>(Assert.Single(Press(form, "AdministratorRights")));
                Assert.True(form.IsDisposed);
            });
        }

        // Job: the main window run as Program.Main runs it ends its message loop when it is closed (Program.Main then
        // returns its exit code to the launcher); under Mono the loop had waited for ever.
        [Fact]
        public void Close_EndsTheMainWindowsLoop()
        {
            Run(form =>
            {
                // closed as its close box (and Exit) closes it, once the loop is idle
                EventHandler close = null;
                close = delegate { Application.Idle -= close; form.Close(); };
                Application.Idle += close;
                typeof(NetUIForm).Assembly.GetType("OperatorUI.Program").GetMethod("RunMainForm",
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { form });
                Assert.True(form.IsDisposed);
            });
        }

        // Rule: code a worker hands to InvokeSafe for a control of the window does not run once the control is
        // disposed before the window's thread runs it (a calls refresh's screen update as the window closes).
        [Fact]
        public void InvokeSafe_DoesNotRunForAControlDisposedBeforeItRuns()
        {
            Run(form =>
            {
                var panel = new Panel();
                form.Controls.Add(panel);
                bool ran = false;
                var worker = new System.Threading.Thread(() => panel.InvokeSafe(() => { ran = true; })) { IsBackground = true };
                worker.Start();
                // the worker waits for the window's thread, which handles nothing until the panel is disposed
                for (int i = 0; i < 500 && (worker.ThreadState & System.Threading.ThreadState.WaitSleepJoin) == 0; i++)
                    System.Threading.Thread.Sleep(10);
                panel.Dispose();
                Assert.True(Pump(() => !worker.IsAlive));
                Assert.False(ran);
            });
        }

        // Job: before a recording plays, the bar above its calls tab shows the download's progress as text.
        [Fact]
        public void DownloadProgress_ShowsTheFilesPercentage()
        {
            Run(form =>
            {
                var tabs = Field<UltraTabControl>(form, "ultraTabControlCalls");
                var table = tabs.Tabs.Cast<UltraTab>().OfType<UltraTabCalls>().First().CallsTable;
                Call(form, "CreateDownloadProgress", table);
                var player = Field<PlayerGUI.UCPlayer>(form, "ucPlayer1");
                Field<Action<int>>(player, "downloadProgressChanged")(40);
                Idle();
                var bar = Field<Infragistics.Win.UltraWinProgressBar.UltraProgressBar>(form, "m_downloadProgressIndicator");
                Assert.Equal(40, bar.Value);
                Assert.Equal(string.Format(OperatorUI.Localization.DownloadProgressIndicatorText, 40), bar.Text);
                Assert.Contains("40%", bar.Text);
            });
        }
    }
}
