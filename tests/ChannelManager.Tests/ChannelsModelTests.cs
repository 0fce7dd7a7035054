/*
 * These tests check that stations, sources and operators load from the database through
 * ChannelsDalc, and that channel state travels from a GatewayCore behind a bus server to the
 * screen channels. Each gateway test renames the station to this machine's host name so that
 * GatewayBusWrapper or StationWrapper reaches the local RemoteGatewayBusServer. The test then
 * starts the server, polls with SetChannelsStates or a ping, and reads the result back. The server
 * is stopped in a finally block so later tests start without it. WaitFor comes from
 * SoundBlockChannelsTests.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using ChannelManager;
using DomainModel;
using GatewayDataSource;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using Xunit;

namespace ChannelManager.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so these bus servers never run
    /// alongside the sound-block tests of the same station.
    /// </summary>
    [Collection("Local station")]
    public class ChannelsModelTests
    {
        // Job: stations with their gateways and sources, and operators with groups and phones, load from db/.
        [Fact]
        public void StationsSourcesAndOperatorsLoadFromDatabase()
        {
            // Single throws unless exactly one station has the address "localhost", so a second
            // seeded local station fails here.
            Station station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Address == "localhost");
            GWSource gateway = Assert.Single(station.GWSources);
            // The expected array is ordered, so it also checks the order in which the gateway's
            // sources load.
            Assert.Equal(new[] { "Radio 1", "Radio 2", "Phone 100" }, gateway.Sources.Select(x => x.Name).ToArray());
            Assert.IsType<SourceSB>(gateway.Sources[0]);
            Assert.Same(station, gateway.Sources[1].Station);
            Assert.Equal("Channels", gateway.Sources[1].Folder.Name);
            Assert.True(station.HasGateway);

            // GetStationSources finds the same three sources by station id.
            Assert.Equal(3, ChannelsDalc.Instance.GetStationSources(station.Id).Count);

            Operator op = ChannelsDalc.Instance.GetOperatorsModel(true).Single(x => x.Name == "Operator 1");
            Assert.Equal("100", op.Phone.Address);
            Assert.Equal("Operators", Assert.Single(op.Groups).Group.Name);
        }

        // Job: a channel's screen state comes from the gateway's state, a command reaches the gateway
        // and comes back in the next poll.
        [Fact]
        public void GatewayStateMergesIntoChannel_CommandComesBackInNextPoll()
        {
            Station station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Address == "localhost");
            // The station's gateway answers on the bus under the station's name: here, this machine.
            station.Name = Dns.GetHostName();
            Source ip = station.GWSources[0].Sources.Single(x => x.Type == SourceType.IP);

            var core = new GatewayCore("GW");
            core.AddChannel(ip.Id, station.Id, "100");
            var server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(core);
            // Hooking StateChanged before Start lets the server publish every change the core
            // makes to its channels.
            core.StateChanged += server.UpdateChannelState;
            server.Start();
            try
            {
                var screenStation = new ScreenStation(station);
                var channels = station.GWSources[0].Sources.Select(x => x.CreateActiveChannel(screenStation)).ToList();
                using (var gateway = new GatewayBusWrapper(station))
                {
                    // The call is set in the core before the poll, so the first SetChannelsStates
                    // already finds it.
                    core.SetCall(ip.Id, "5550100", CallState.Direction.INGOING, Guid.Empty);
                    // A single poll asks the gateway for its state and merges it into every
                    // channel of the list.
                    gateway.SetChannelsStates(channels);

                    ScreenChannel screen = channels.Single(x => x.Source.Id == ip.Id).GetScreen();
                    Assert.True(screen.LineState.HasFlag(DomainModel.LineState.Tapping));
                    Assert.Equal("5550100", screen.FarName);
                    Assert.Equal(DomainModel.CallDirection.In, screen.Direction);
                    Assert.Equal("100", screen.NearName);
                    // The sound-block channels are not the gateway's: they keep their empty state.
                    Assert.All(channels.Where(x => x.Source.Type == SourceType.SB), x => Assert.Equal(DomainModel.LineState.Idle, x.GetScreen().LineState));

                    // These commands only change the gateway. The screen shows them after the
                    // second SetChannelsStates call below.
                    gateway.SetChannelsRecordMode(new[] { ip.Id }, ChannelState.RecordMode.TRIGGER);
                    gateway.SetChannelsMode(new[] { ip.Id }, ChannelState.Mode.VideoOn);
                    gateway.SetChannelsVideoMode(new[] { ip.Id }, ChannelState.Mode.VideoOn);
                    Guid label = Guid.NewGuid();
                    gateway.SetChannelsCallLabel(new[] { ip.Id }, label, "Red");
                    gateway.SetChannelsStates(channels);
                    screen = channels.Single(x => x.Source.Id == ip.Id).GetScreen();
                    Assert.Equal(ChannelState.RecordMode.TRIGGER, screen.RecordMode);
                    Assert.True(screen.AudioMode.HasFlag(SourceMode.On));
                    Assert.True(screen.VideoMode.HasFlag(SourceMode.On));
                    // Labels are read straight back from the gateway, not from the screen.
                    Assert.Equal(new[] { label }, gateway.GetChannelsLabels(new[] { ip.Id }));
                    Assert.Equal(WrapperState.Active, gateway.State);
                }
            }
            finally
            {
                // Stopping the server here, even after a failed assertion, keeps it from answering
                // the next test's wrapper.
                server.Stop();
            }
        }

        // A gateway that does not answer leaves the channels as they are; once it answers, the next
        // poll reads its whole state.
        [Fact]
        public void GatewayNotAnswering_ChannelsKeepState_FullReadWhenBack()
        {
            Station station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Address == "localhost");
            station.Name = Dns.GetHostName();
            Source ip = station.GWSources[0].Sources.Single(x => x.Type == SourceType.IP);
            var channels = station.GWSources[0].Sources.Select(x => x.CreateActiveChannel(new ScreenStation(station))).ToList();
            var core = new GatewayCore("GW");
            core.AddChannel(ip.Id, station.Id, "100");
            core.SetCall(ip.Id, "5550177", CallState.Direction.OUTGOING, Guid.Empty);
            var server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(core);
            // The server is built but not started, so nothing answers on the bus yet.
            using (var gateway = new GatewayBusWrapper(station))
            {
                gateway.SetChannelsStates(channels);
                ScreenChannel screen = channels.Single(x => x.Source.Id == ip.Id).GetScreen();
                // The call already set in the core stays unseen, and the channel keeps its Idle
                // state.
                Assert.Equal(DomainModel.LineState.Idle, screen.LineState);
                // StartMonitoring on a gateway that does not answer returns Guid.Empty.
                Assert.Equal(Guid.Empty, gateway.StartMonitoring(ip.Id));

                server.Start();
                try
                {
                    // After Start, one poll brings in the outgoing call that was set before the
                    // server came up.
                    gateway.SetChannelsStates(channels);
                    screen = channels.Single(x => x.Source.Id == ip.Id).GetScreen();
                    Assert.Equal("5550177", screen.FarName);
                    Assert.Equal(DomainModel.CallDirection.Out, screen.Direction);
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        // The station's ping reports it available while its gateway answers, and reports the loss
        // once the gateway stops answering.
        [Fact]
        public void GatewayStopsAnswering_StationAvailabilityChanges()
        {
            Station station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Address == "localhost");
            station.Name = Dns.GetHostName();
            var server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(new GatewayCore("GW"));
            server.Start();
            // Interlocked is used because AvailabilityChanged may be raised on the ping's own
            // thread.
            int changes = 0;
            using (var wrapper = new StationWrapper(station))
            {
                wrapper.AvailabilityChanged += (sender, e) => Interlocked.Increment(ref changes);
                try
                {
                    wrapper.PingStart();
                    // The first change is the station becoming available while the server answers.
                    Assert.True(SoundBlockChannelsTests.WaitFor(() => changes == 1));
                }
                finally
                {
                    server.Stop();
                }
                // The server has stopped, so this one ping fails. That raises the second change,
                // the reported loss.
                wrapper.PingPerform();
                Assert.True(SoundBlockChannelsTests.WaitFor(() => changes == 2));
            }
        }
    }
}
