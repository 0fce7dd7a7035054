using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ChannelManager;
using DomainModel;
using Infragistics.Win.UltraWinGrid;
using OperatorUI.ChanneList;
using PropertyGridUtils;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;
using static OperatorUI.Tests.MainWindowTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The hosts of this machine as the README starts them, each a process of its own that the console reaches by
    /// db/'s settings (the station named localhost, the bus, RecordingAccess): the gateway host, in which "Phone 100"
    /// is in a call, the sound-block host and the recording file server host (the test run's, when it runs).
    /// </summary>
    public sealed class FloorStationFixture : IDisposable
    {
        public readonly Station Station;
        public readonly Guid Phone;
        readonly List<Process> m_hosts = new List<Process>();
        static Process s_fileServer;

        public FloorStationFixture()
        {
            Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
            Station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Name == "localhost");
            Phone = Station.GWSources.SelectMany(x => x.Sources).Single(x => x.Name == "Phone 100").Id;
            m_hosts.Add(Start("GatewayHost"));
            m_hosts[0].StandardInput.WriteLine("call 5550100 Phone 100");
            m_hosts.Add(Start("SoundBlockHost"));
            StartFileServer();
            Recorded();
        }

        /// <summary>The recording file server host at db/'s RecordingAccess: the test run's (.ci/run starts it), else one of
        /// its own, which serves until the test run ends (and its input with it).</summary>
        public static void StartFileServer()
        {
            try { new System.Net.Sockets.TcpClient("localhost", new Uri("http://" + Dalc.ConstantsDalc.GetConstant("RecordingAccess")).Port).Close(); }
            catch (System.Net.Sockets.SocketException) { s_fileServer = Start("FileServerHost"); }
        }

        /// <summary>"Phone 100" recorded as at the start: the gateway reports the channel's recording on (4), normally.</summary>
        public void Recorded()
        {
            using (var gateway = Gateway())
            {
                gateway.SetChannelsMode(new[] { Phone }, ChannelState.Mode.NORMAL | ChannelState.Mode.VideoOn);
                gateway.SetChannelsRecordMode(new[] { Phone }, ChannelState.RecordMode.Normal);
            }
        }

        /// <summary>The gateway host as a console reaches it on the bus.</summary>
        public static RemoteGatewayBusClient<IRemoteGatewayCSC> Gateway() { return new RemoteGatewayBusClient<IRemoteGatewayCSC>("localhost"); }

        /// <summary>A host started from its folder as the README starts it; back when it says it serves.</summary>
        static Process Start(string _host)
        {
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", _host, "net48"));
            var process = Process.Start(new ProcessStartInfo("mono", _host + ".exe")
            {
                WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            process.StandardInput.AutoFlush = true;
            Assert.NotNull(process.StandardOutput.ReadLine());
            return process;
        }

        /// <summary>The channel source of the channels pane over ChannelManager's manager, as the main window starts them.</summary>
        public static ChannelSource Start(Manager _manager)
        {
            _manager.Initialize();
            return new ChannelSource(_manager);
        }

        public static bool WaitFor(Func<bool> _condition, int _ms = 15000)
        {
            for (int i = 0; i < _ms / 20; i++) { Application.DoEvents(); if (_condition()) return true; Thread.Sleep(20); }
            return _condition();
        }

        public void Dispose()
        {
            foreach (var host in m_hosts)
            {
                host.Kill();
                host.WaitForExit();
                host.Dispose();
            }
        }
    }

    [CollectionDefinition("Floor station", DisableParallelization = true)]
    public class FloorStationCollection : ICollectionFixture<FloorStationFixture> { }

    /// <summary>
    /// The live floor of the main window (created as Program.Main creates it) against the hosts' processes.
    /// </summary>
    [Collection("Floor station")]
    public class FloorHostsTests
    {
        readonly FloorStationFixture m_station;

        public FloorHostsTests(FloorStationFixture _station) { m_station = _station; }

        static ChannelsTree Tree(NetUIForm _form) { return Field<ChannelsTree>(_form, "trwChannels"); }

        static IEnumerable<TreeNodeAdv> Nodes(TreeNodeAdv _node) { return _node.Children.SelectMany(x => new[] { x }.Concat(Nodes(x))); }

        static string Texts(ChannelsTree _tree) { return string.Join("; ", Nodes(_tree.Root).Select(x => _tree.GetNodeText(x))); }

        /// <summary>The channel named _name as the tree shows it now (null while it does not).</summary>
        static ScreenChannel Channel(ChannelsTree _tree, string _name)
        {
            return _tree.DataSource.GetChannels(null, null).FirstOrDefault(x => x.SourceName == _name);
        }

        /// <summary>Selects the channels in the tree and clicks the item of their context menu, as the user does.</summary>
        static void Click(ChannelsTree _tree, string _item, params string[] _channels)
        {
            foreach (var node in Nodes(_tree.Root))
                node.IsSelected = _channels.Any(x => _tree.GetNodeText(node).StartsWith(x));
            _tree.ShowChannelContextMenu(_tree.SelectedChannels);
            var menu = Field<ContextMenuStrip>(_tree, "mnuContext");
            var item = menu.Items.Cast<ToolStripItem>().Concat(menu.Items.OfType<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()))
                           .First(x => x.Name == _item || x.Text == _item);
            if (item.OwnerItem is ToolStripDropDownItem)
                item.PerformClick();
            else
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
            menu.Hide();
            Idle();
        }

        /// <summary>Runs _action while a timer hands each modal form it opens (if any) to _onShown and closes it with _result.</summary>
        static void Answer(Action _action, Action<Form> _onShown, DialogResult _result = DialogResult.OK)
        {
            var shown = new List<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<Form>().Where(f => f.Modal && !shown.Contains(f)).ToList())
                    {
                        shown.Add(dialog);
                        _onShown(dialog);
                        dialog.DialogResult = _result;
                    }
                };
                timer.Start();
                _action();
                Idle();
            }
        }

        static PropDispNameWrapper Page(Form _dialog)
        {
            return (PropDispNameWrapper)Assert.Single(((PropertyGrid)_dialog.Controls.Find("propertyGrid1", true)[0]).SelectedObjects);
        }

        static ChannelStatePoco State(Guid _channel)
        {
            using (var gateway = FloorStationFixture.Gateway())
                return gateway.GetAllState().Single(x => x.ChannelId == _channel);
        }

        // Job: the main window shows the stations' channels with their live state from the gateway host, and a
        // channel command of the channels pane (record mode, audio mode, colour label) changes the host's state.
        [Fact]
        public void MainWindow_ShowsLiveStateOfGatewayHost_ChannelCommandsChangeIt()
        {
            m_station.Recorded();
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Nodes(tree.Root).Any(x => tree.GetNodeText(x).StartsWith("Phone 100") && tree.GetNodeText(x).Contains("5550100"))), Texts(tree));

                Click(tree, "chkResourceSaving", "Phone 100");
                Assert.Equal(ChannelState.RecordMode.TRIGGER, State(m_station.Phone).ChannelRecordMode);
                // turning a channel's audio off while it records asks to confirm
                Answer(() => Click(tree, "btnAudioDisable", "Phone 100"), dialog => { });
                Assert.False(State(m_station.Phone).ChannelMode.HasFlag(ChannelState.Mode.VideoOn));
                Click(tree, "Red", "Phone 100");
                using (var gateway = FloorStationFixture.Gateway())
                    Assert.Equal(new Guid("ca11abe1-0000-4000-8000-000000000001"), gateway.GetChannelsCallLabels(new[] { m_station.Phone }).Single());

                m_station.Recorded();
            });
        }

        // Job: live monitoring of a channel in a call sends the gateway host's sound to the player, until stopped.
        [Fact]
        public void MainWindow_Monitoring_SendsSoundOfGatewayHostToPlayer()
        {
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Phone 100")?.State != null));
                var level = Field<ProgressBar>(Field<PlayerGUI.UCPlayer>(form, "ucPlayer1"), "ultraProgressBarLeft");

                tree.SetChannelMonitoring(Channel(tree, "Phone 100"));
                Assert.True(Pump(() => level.Value > 0));
                Assert.True(State(m_station.Phone).Monitoring);
                tree.SetChannelMonitoring(Channel(tree, "Phone 100"));
                Assert.True(Pump(() => !State(m_station.Phone).Monitoring));
            });
        }

        // Job: the context menu offers live monitoring for a selection of channels with the right (the first one is
        // monitored), in the channels pane and in the operators list.
        [Fact]
        public void MainWindow_MonitoringOfferedForSelectedChannels()
        {
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Radio 2")?.State != null), Texts(tree));
                var menu = Field<ContextMenuStrip>(tree, "mnuContext");
                var monitoring = menu.Items.Cast<ToolStripItem>().Single(x => x.Name == "btnMonitoringEnable");

                tree.ShowChannelContextMenu(new[] { Channel(tree, "Radio 1"), Channel(tree, "Radio 2") });
                menu.Hide();
                Assert.True(monitoring.Available);
                tree.ShowChannelContextMenu(new[] { Channel(tree, "Phone 100") }, false);
                menu.Hide();
                Assert.True(monitoring.Available);
            });
        }

        // Job: the gateway settings of a channel offer the gateway host's codecs; the codec chosen is saved in it.
        [Fact]
        public void MainWindow_GatewaySettings_CodecChosenIsSavedInGatewayHost()
        {
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Phone 100")?.State != null));
                Answer(() => Click(tree, "btnGwSettings", "Phone 100"), dialog =>
                {
                    PropDispNameWrapper page = Page(dialog);
                    var codecs = (IIndexedTextProvider)page.Unwrap;
                    TypeDescriptor.GetProperties(page)["OutFormat"].SetValue(page, ChannelState.OutputFormat.UserDefined);
                    int alaw = codecs.GetStandardValues().Cast<int>().Single(x => codecs[x].Contains("A-Law"));
                    TypeDescriptor.GetProperties(page)["UserDefinedCodec"].SetValue(page, alaw);
                    Assert.True(((GatewayGUI.FormVoIPChannelSettingsGrid)dialog).ApplyAll());
                });
                Assert.Equal(ChannelState.OutputFormat.UserDefined, State(m_station.Phone).ChannelOutputFormat);
                Assert.Equal("A-Law|8000|1-Ch", State(m_station.Phone).UserDefinedCodec);
            });
        }

        // Job: the sound-block settings list the channels of the sound-block host; a line name changed is saved in
        // it (the next settings read it back).
        [Fact]
        public void MainWindow_SoundBlockSettings_ListHostsChannels_SaveAChange()
        {
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Radio 1")?.State != null), Texts(tree));
                string name = "Radio " + Guid.NewGuid().ToString("N").Substring(0, 6);
                Answer(() => Click(tree, "btnSbSettings", "Radio 1", "Radio 2"), dialog =>
                {
                    var settings = (SoundBlock.FormObjectSettings)dialog;
                    Assert.Equal(new[] { 1, 2 }, settings.Channels.Cast<SoundBlock.SbChannel>().Select(x => x.ChannelID).ToArray());
                    // the recorder page, as the user picks it in the pages' tree
                    Assert.True((bool)Call(settings, "TryFindAndShowNode", "RecorderSettings90") || (bool)Call(settings, "TryFindAndShowNode", "RecorderSettings96"));
                    var pages = ((PropertyGrid)dialog.Controls.Find("propertyGrid1", true)[0]).SelectedObjects;
                    Assert.Equal(2, pages.Length);
                    TypeDescriptor.GetProperties(pages[0])["Name"].SetValue(pages[0], name);
                    Assert.True(settings.ApplyAll());
                });
                var station = Field<Manager>(form, "m_channelManager").Stations.Single();
                Assert.Contains(station.SoundBlock.GetChannelsForSettings(), x => x.Number2 == name);
            });
        }

        // Job: stop and resume record and join of sound-block channels reach the sound-block host and come back in
        // the channels pane's next poll.
        [Fact]
        public void MainWindow_StopResumeAndJoin_ReachSoundBlockHost()
        {
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Radio 1")?.GroupedState.HasFlag(GroupedChannelState.Recording) == true), Texts(tree));
                Click(tree, "btnStopRecord", "Radio 1");
                Assert.True(Pump(() => Channel(tree, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Stopped)));
                Click(tree, "btnResumeRecord", "Radio 1");
                Assert.True(Pump(() => Channel(tree, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Recording)));

                Click(tree, "btnChannelsJoin", "Radio 1", "Radio 2");
                Assert.True(Pump(() => Channel(tree, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Main)));
                Assert.True(Channel(tree, "Radio 2").GroupedState.HasFlag(GroupedChannelState.Joint));
                Click(tree, "btnChannelsUnjoin", "Radio 1", "Radio 2");
                Assert.True(Pump(() => Channel(tree, "Radio 2").GroupedState.HasFlag(GroupedChannelState.NotGrouped)));
            });
        }

        // Job: the refresh key shows a channel added to the database at once (not at the next periodic re-read).
        [Fact]
        public void MainWindow_Refresh_ShowsChannelAddedToDatabaseAtOnce()
        {
            var id = Guid.NewGuid().ToString();
            Run(form =>
            {
                var tree = Tree(form);
                Assert.True(Pump(() => Channel(tree, "Phone 100") != null));
                DesktopLoggerRows.Execute("INSERT INTO [dbo].[SourceIP] VALUES (@p0, '5a1d0a9e-0000-4000-8000-000000000003', '5a1d0a9e-0000-4000-8000-000000000001', " +
                        "'5a1d0a9e-0000-4000-8000-000000000002', 'Phone 101', '101', 3, 0, '101')", id);
                try
                {
                    Press(form, "RefreshStationsChannelsList");
                    Assert.True(Pump(() => Channel(tree, "Phone 101") != null), Texts(tree));
                }
                finally
                {
                    DesktopLoggerRows.Execute("DELETE FROM [dbo].[SourceIP] WHERE [Id] = @p0", id);
                }
            });
        }

        // Job: a call selected in a calls tab and played (Play) plays its recording from the file server host, downloaded
        // before it plays (Options) or not; a video call plays the operator's screen recording from it beside it.
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void MainWindow_PlaysCallFromFileServerHost(bool _downloadBeforePlay, bool _video)
        {
            var call = Guid.NewGuid();
            var video = Guid.NewGuid();
            string id = new Random().Next(100000, 999999).ToString();
            var start = DateTime.Now.Date.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);
            string name = Genname.FileNameGenerator.GetFileName(start, call) + ".wav";
            string root = Dalc.ConstantsDalc.GetConstant("RecordingFolder");
            string folder = Path.Combine(root, call.ToString(), Genname.FileNameGenerator.ConvertToMs(start.ToUniversalTime()).ToString());
            // the operator's screen recording as the server keeps it (its bytes: the video's id)
            string screen = Path.Combine(root, "video", video.ToString(), "video.avi");
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(Path.GetDirectoryName(screen));
            File.WriteAllBytes(screen, video.ToByteArray());
            var wave = new MemoryStream();
            using (var writer = new BinaryWriter(wave))
            {
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + 48000); writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(8000); writer.Write(16000); writer.Write((short)2); writer.Write((short)16);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data")); writer.Write(48000);
                for (int i = 0; i < 24000; i++) writer.Write((short)(8000 * Math.Sin(i / 5.0)));
            }
            File.WriteAllBytes(Path.Combine(folder, name), wave.ToArray());
            DesktopLoggerRows.Execute("INSERT INTO [dbo].[Calls] ([CallID], [CallLID], [SourceID], [OperatorID], [GroupID], [FolderID], [StartTime], [Duration], " +
                                      "[CallDirection], [ObjectName], [RemotePhoneNumber], [IsImportant], [ChannelID], [RCID]) " +
                                      "VALUES (@p0, @p2, '5a1d0a9e-0000-4000-8000-000000000005', '5a1d0a9e-0000-4000-8000-000000000008', " +
                                      "'5a1d0a9e-0000-4000-8000-000000000007', '5a1d0a9e-0000-4000-8000-000000000002', @p1, 3, 1, '100', @p2, 0, 2, @p2)",
                                      call.ToString(), start, id);
            if (_video)
            {
                DesktopLoggerRows.Execute("UPDATE [dbo].[Calls] SET [VideoFolderID] = [FolderID], [VideoFileName] = 'video.avi', [VideoFileStartTime] = @p1, " +
                                          "[VideoOffset] = 0, [VideoDuration] = 3000 WHERE [CallID] = @p0", call.ToString(), start);
                DesktopLoggerRows.Execute("INSERT INTO [dbo].[OperatorVideo] ([VideoID], [OperatorID], [StartTime], [EndTime], [VideoFile], [VideoType]) " +
                                          "VALUES (@p0, '5a1d0a9e-0000-4000-8000-000000000008', @p1, @p2, @p3, 1)", video.ToString(), start, start.AddSeconds(3), screen);
                DesktopLoggerRows.Execute("INSERT INTO [dbo].[OperatorVideoCall] ([VideoID], [CallID], [StartTime], [EndTime], [AudioFile]) VALUES (@p0, @p1, @p2, @p3, NULL)",
                                          video.ToString(), call.ToString(), start, start.AddSeconds(3));
            }
            try
            {
                Run(form =>
                {
                    // the user's option (Options: download before play)
                    PlayerGUI.UCPlayer.DownloadFilesBeforePlay = _downloadBeforePlay;
                    Assert.True(RecordingAccess.Instance.IsHttpAccessProtocol);
                    var positions = new List<double>();
                    Field<PlayerGUI.UCPlayer>(form, "ucPlayer1").PositionChanged += (s, e) => positions.Add(e.Position);
                    var tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form, "ultraTabControlCalls");
                    var tab = tabs.Tabs.Cast<Infragistics.Win.UltraWinTabControl.UltraTab>().OfType<UltraTabCalls>().First();
                    tabs.SelectedTab = tab;
                    var table = tab.CallsTable;
                    var grid = Field<UltraGrid>(table, "gCalls");
                    Func<UltraGridRow> row = () => grid.Rows.FirstOrDefault(x => (x.ListObject as Dalc.CallBase)?.CallID == call);
                    Assert.True(Pump(() => Field<object>(table, "m_refreshWorker") == null));
                    Press(form, "UltraToolbarCallsMainExt_Refresh");
                    Assert.True(Pump(() => row() != null), string.Join("; ", Shown(table)));
                    grid.ActiveRow = row();
                    var messages = new List<string>();
                    Answer(() => Call(Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(table, "ultraToolbarsManager1").Tools["Play"], "OnItemClick"),
                           dialog => messages.Add(Text(dialog)));

                    // the 3 s recording plays: its positions go on past its first second
                    Assert.True(Pump(() => positions.Any(x => x > 1000 && x <= 3000)), string.Join("; ", messages));
                    if (_downloadBeforePlay)
                        Assert.Equal(File.ReadAllBytes(Path.Combine(folder, name)), File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "SmartLogger2Cache", name)));
                    if (_video)
                    {
                        // the video window shows the screen recording fetched from the server
                        var window = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "UMediaPlayer" && f.Visible);
                        Assert.Equal(video.ToByteArray(), File.ReadAllBytes(Field<string>(window, "m_ItemFile")));
                    }
                });
            }
            finally
            {
                PlayerGUI.UCPlayer.DownloadFilesBeforePlay = false;
                DesktopLoggerRows.Execute("DELETE FROM [dbo].[OperatorVideoCall] WHERE [VideoID] = @p0", video.ToString());
                DesktopLoggerRows.Execute("DELETE FROM [dbo].[OperatorVideo] WHERE [VideoID] = @p0", video.ToString());
                DesktopLoggerRows.Execute("DELETE FROM [dbo].[Calls] WHERE [CallID] = @p0", call.ToString());
                Directory.Delete(Path.GetDirectoryName(folder), true);
                Directory.Delete(Path.GetDirectoryName(screen), true);
            }
        }
    }
}
