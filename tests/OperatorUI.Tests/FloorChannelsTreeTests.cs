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
    /// The channels pane (ChannelsTree over ChannelSource of ChannelManager) as NetUIForm sets it up: its DataSource is the
    /// channel source of the manager, the tree shows what the source holds.
    /// </summary>
    [Collection("Floor station")]
    public class FloorChannelsTreeTests
    {
        readonly FloorStationFixture m_station;

        public FloorChannelsTreeTests(FloorStationFixture _station) { m_station = _station; }

        static string Text(ChannelsTree _tree, TreeNodeAdv _node) { return _tree.GetNodeText(_node); }

        static List<string> Top(ChannelsTree _tree) { return _tree.Root.Children.Select(x => Text(_tree, x)).ToList(); }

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
                Assert.Equal("localhost", Text(tree, station));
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
            m_station.Recorded();
            using (var manager = new Manager())
            using (var source = FloorStationFixture.Start(manager))
            using (var tree = new ChannelsTree())
            {
                tree.DataSource = source;
                source.RefreshModel();
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return Top(tree).Any(x => x.Contains("5550100")); }));
                // The radios' recording is off (the sound-block host records them otherwise): only the phone's call is active.
                var radios = source.GetChannels(null, null).Where(x => x.SourceName.StartsWith("Radio")).ToList();
                manager.SetAudioMode(radios, false);
                Assert.True(FloorStationFixture.WaitFor(() => { source.RefreshModel(); return source.GetChannels(null, null).All(x => x.SourceName == "Phone 100" || !x.AudioMode.HasFlag(SourceMode.Recorder)); }));
                // The user's sorting as the tree restores it: by identifier, the phone (which has none) last.
                UserProfile.UserProfileConfig.Instance.Save("ChannelsTree.ColumnSort", "Identifier:Ascending");
                tree.RestoreSorting();
                Assert.StartsWith("Radio 2", Top(tree)[0]);
                Assert.StartsWith("Phone 100", Top(tree)[2]);

                tree.BringActiveOnTop = true;
                Assert.StartsWith("Phone 100", Top(tree)[0]);
                Assert.StartsWith("Radio 2", Top(tree)[1]);
                manager.SetAudioMode(radios, true);
            }
        }
    }
}
