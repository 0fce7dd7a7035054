using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Aga.Controls.Tree;
using ChannelManager;
using DataClient;
using DataService;
using DomainModel;
using GatewayDataSource;
using OperatorUI.ChanneList;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The seed station of db/ as this machine runs it: named by this machine's name, so that its gateway (the
    /// gateway stand-in, served on the bus under that name) answers the channels pane; "Phone 100" is in a call.
    /// </summary>
    public sealed class FloorStationFixture : IDisposable
    {
        public readonly Station Station;
        public readonly GatewayCore Gateway = new GatewayCore("GW");
        public readonly Guid Phone;
        readonly RemoteGatewayBusServer<IRemoteGatewayCSC> m_server;

        public FloorStationFixture()
        {
            Assert.True(ArGui.ArManager.Instance.Login("admin", "admin"));
            Station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Address == "localhost");
            Rename(Dns.GetHostName());
            foreach (var source in Station.GWSources.SelectMany(x => x.Sources))
                Gateway.AddChannel(source.Id, Station.Id, source.Name);
            m_server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(Gateway);
            Gateway.StateChanged += m_server.UpdateChannelState;
            m_server.Start();
            Phone = Station.GWSources.SelectMany(x => x.Sources).Single(x => x.Name == "Phone 100").Id;
            Gateway.SetCall(Phone, "5550100", CallState.Direction.INGOING, Guid.Empty);
            // recorded: the gateway reports the channel's recording on (4)
            Gateway.SetChannelsMode(new[] { Phone }, ChannelState.Mode.NORMAL | ChannelState.Mode.VideoOn);
        }

        public void Rename(string _name)
        {
            var command = new DataCommand { CommandText = "UPDATE [dbo].[Station] SET [Name] = @name WHERE [Id] = @id" };
            command.Parameters.AddWithValue("@name", _name);
            command.Parameters.AddWithValue("@id", Station.Id);
            using (var client = DataServiceClient.Create())
                client.ExecuteQuery(command);
        }

        /// <summary>The channel source of the channels pane over 003's manager, as the main window starts them.</summary>
        public static ChannelSource Start(Manager _manager)
        {
            _manager.Initialize();
            return new ChannelSource(_manager);
        }

        public static bool WaitFor(Func<bool> _condition, int _ms = 15000)
        {
            for (int i = 0; i < _ms / 20; i++) { System.Windows.Forms.Application.DoEvents(); if (_condition()) return true; Thread.Sleep(20); }
            return _condition();
        }

        public void Dispose()
        {
            Gateway.EndCall(Phone);
            m_server.Stop();
            Rename("Local station");
        }
    }

    [CollectionDefinition("Floor station", DisableParallelization = true)]
    public class FloorStationCollection : ICollectionFixture<FloorStationFixture> { }

    /// <summary>
    /// The channels pane (ChannelsTree over ChannelSource of 003) as NetUIForm sets it up: its DataSource is the
    /// channel source of the manager, the tree shows what the source holds.
    /// </summary>
    [Collection("Floor station")]
    public class FloorChannelsTreeTests
    {
        readonly FloorStationFixture m_station;

        public FloorChannelsTreeTests(FloorStationFixture _station) { m_station = _station; }

        static string Text(ChannelsTree _tree, TreeNodeAdv _node) { return _tree.GetNodeText(_node); }

        static List<string> Top(ChannelsTree _tree) { return _tree.Root.Children.Select(x => Text(_tree, x)).ToList(); }

        // Job: the channels tree shows the channels of db/ with their live state from the gateway.
        [Fact]
        public void Tree_ShowsChannelsOfDatabase_WithLiveStateOfGateway()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();

                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return Top(tree).Any(x => x.Contains("Phone 100") && x.Contains("5550100")); }),
                            string.Join("; ", Top(tree)));
                Assert.Contains(Top(tree), x => x.StartsWith("Radio 1"));
                Assert.Contains(Top(tree), x => x.StartsWith("Radio 2"));
                Assert.Equal(3, tree.ChannelsCount);
            }
        }

        // Job: grouping by station puts the channels under their station, grouping by group under their operators' group.
        [Fact]
        public void Tree_GroupsByStationAndByGroup()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();
                Assert.True(FloorStationFixture.WaitFor(() => tree.Root.Children.Count == 3));

                tree.GroupByStation = true;
                TreeNodeAdv station = Assert.Single(tree.Root.Children);
                Assert.Equal(Dns.GetHostName(), Text(tree, station));
                Assert.Equal(3, station.Children.Count);

                tree.GroupByStation = false;
                tree.GroupByGroup = true;
                Assert.Contains(Top(tree), x => x == "Operators");
                Assert.DoesNotContain(Top(tree), x => x.StartsWith("Radio"));
            }
        }

        // Job: bring-active-on-top puts the channel in a call before the idle ones, whatever the sorting.
        [Fact]
        public void Tree_BringActiveOnTop_PutsCallFirst()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return Top(tree).Any(x => x.Contains("5550100")); }));
                // The user's sorting as the tree restores it: by identifier, the phone (which has none) last.
                UserProfile.UserProfileConfig.Instance.Save("ChannelsTree.ColumnSort", "Identifier:Ascending");
                tree.RestoreSorting();
                Assert.StartsWith("Radio 2", Top(tree)[0]);
                Assert.StartsWith("Phone 100", Top(tree)[2]);

                tree.BringActiveOnTop = true;
                Assert.StartsWith("Phone 100", Top(tree)[0]);
                Assert.StartsWith("Radio 2", Top(tree)[1]);
            }
        }

        static ToolStripItem Item(ChannelsTree _tree, string _name)
        {
            var menu = (ContextMenuStrip)typeof(ChannelsTree).GetField("mnuContext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_tree);
            return All(menu.Items).Single(x => x.Name == _name);
        }

        /// <summary>A user's click on a menu item (Mono's PerformClick does not tell the menu of a top-level item).</summary>
        static void Click(ToolStripItem _item)
        {
            if (_item.OwnerItem is ToolStripDropDownItem)
                _item.PerformClick();
            else
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_item.Owner, new object[] { new ToolStripItemClickedEventArgs(_item) });
        }

        static IEnumerable<ToolStripItem> All(ToolStripItemCollection _items)
        {
            foreach (ToolStripItem item in _items)
            {
                yield return item;
                var menu = item as ToolStripMenuItem;
                if (menu != null)
                    foreach (ToolStripItem child in All(menu.DropDownItems)) yield return child;
            }
        }

        // Job: the context menu of the selected channel asks for the audio, record mode and settings actions
        // on it (the main window hands them to 003's manager); its monitoring item goes through the monitoring request.
        [Fact]
        public void ContextMenu_RaisesActionsOnSelectedChannel()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return Top(tree).Any(x => x.Contains("5550100")); }));
                // The status bar labels the main window hands the tree.
                tree.Count = new ToolStripStatusLabel();
                tree.Codec = new ToolStripStatusLabel();
                tree.Mode = new ToolStripStatusLabel();
                tree.AudioContainer = new ToolStripStatusLabel();
                tree.Update = new ToolStripStatusLabel();
                var actions = new List<ChannelsActionEventArgs>();
                tree.ChannelsAction += (s, e) => actions.Add(e);
                var monitoring = new List<ScreenChannel>();
                tree.MonitoringRequest += (s, e) => monitoring.Add(e.Channel);

                tree.Root.Children.Single(x => Text(tree, x).StartsWith("Phone 100")).IsSelected = true;
                ScreenChannel phone = Assert.Single(tree.SelectedChannels);
                Assert.Equal(m_station.Phone, phone.SourceId);
                tree.ShowChannelContextMenu(tree.SelectedChannels);
                // a gateway channel: no sound-block items
                Assert.False(Item(tree, "btnSbSettings").Available);
                Assert.False(Item(tree, "btnChannelsJoin").Available);
                foreach (string name in new[] { "btnAudioDisable", "btnGwSettings", "chkResourceSaving", "btnMonitoringEnable" })
                    Click(Item(tree, name));

                Assert.Equal(new[] { ChannelAction.SetAudioMode, ChannelAction.ShowGwSettings, ChannelAction.SetRecordMode },
                             actions.Select(x => x.Action).ToArray());
                Assert.All(actions, x => Assert.Equal(phone.SourceId, Assert.Single(x.Channels).SourceId));
                Assert.Equal(false, actions[0].Parameter);
                Assert.Equal(ChannelState.RecordMode.TRIGGER, actions[2].Parameter);
                Assert.Equal(phone.SourceId, Assert.Single(monitoring).SourceId);
                Item(tree, "btnGwSettings").Owner.Hide();
            }
        }

        // Job: live monitoring of a channel starts on a request the main window grants, and the next request on it stops it.
        [Fact]
        public void Monitoring_StartsAndStopsOnRequest()
        {
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();
                ScreenChannel phone = null;
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return (phone = source.GetChannels(null, null).FirstOrDefault(x => x.SourceId == m_station.Phone)) != null; }));
                var requests = new List<bool>();
                // As the main window: the request goes to 003's manager and is granted when its monitor runs.
                tree.MonitoringRequest += (s, e) =>
                {
                    requests.Add(e.Enable);
                    if (e.Enable) manager.StartMonitoring(e.Channel.SourceId); else manager.StopMonitoring();
                    e.Processed = manager.Monitor.Enabled == e.Enable;
                };

                tree.SetChannelMonitoring(phone);
                Assert.True(manager.Monitor.Enabled);
                tree.SetChannelMonitoring(phone);
                Assert.False(manager.Monitor.Enabled);
                Assert.Equal(new[] { true, false }, requests.ToArray());
            }
        }
    }
}
