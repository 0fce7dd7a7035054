using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ChannelManager;
using DataClient;
using DataService;
using DomainModel;
using GatewayDataSource;
using ManagedRdata;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using SbCPWrapperCore;
using SoundCardPipe;
using Xunit;

namespace ChannelManager.Tests
{
    /// <summary>
    /// The seed station as this machine runs it: named by its host, localhost (its gateway answers
    /// on the bus, its sound block by remoting under it), and its sound block: SbCPWrapperCore's Sb over the
    /// sound-card service (stand-in) with the two radio channels 1 and 2 on one analog card of the
    /// joinable kind.
    /// </summary>
    public class LocalStationFixture : IDisposable
    {
        public readonly Station Station;
        public readonly SoundCardService Service;

        public LocalStationFixture()
        {
            Station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Name == "localhost");

            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            File.WriteAllText("ConnectionSettings.xml", "<ConnectionSettings Version=\"3\" Protocol=\"Tcp\"><ServerChannel Port=\"" + port + "\"/><ClientChannel Port=\"" + (port + 1) + "\"/></ConnectionSettings>");

            Service = new SoundCardService(Station.Id);
            foreach (var source in Station.GWSources.SelectMany(x => x.Sources).OfType<SourceSB>())
                Service.AddChannel((uint)source.ChannelId, 0, (uint)source.ChannelId - 1, (uint)RemoteSbInterface.CARDSID.CARDSID_4004, 3001);
            Service.Start();
            Assert.True(SoundBlockChannelsTests.WaitFor(() => Sb.Instance.SbStarted == 1));
        }

        /// <summary>The station's gateway, serving every source of the station, until disposed.</summary>
        public Gateway StartGateway()
        {
            return new Gateway(Station);
        }

        public void Dispose()
        {
            Sb.Instance.Stop();
            Service.Stop();
        }
    }

    public sealed class Gateway : IDisposable
    {
        public readonly GatewayCore Core = new GatewayCore("GW");
        readonly RemoteGatewayBusServer<IRemoteGatewayCSC> m_server;

        public Gateway(Station _station)
        {
            foreach (var source in _station.GWSources.SelectMany(x => x.Sources))
                Core.AddChannel(source.Id, _station.Id, source.Name);
            m_server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(Core);
            Core.StateChanged += m_server.UpdateChannelState;
            m_server.Start();
        }

        public void Dispose() { m_server.Stop(); }
    }

    [CollectionDefinition("Local station")]
    public class LocalStationCollection : ICollectionFixture<LocalStationFixture> { }

    [Collection("Local station")]
    public class SoundBlockChannelsTests
    {
        readonly LocalStationFixture m_station;

        public SoundBlockChannelsTests(LocalStationFixture _station) { m_station = _station; }

        public static bool WaitFor(Func<bool> _condition, int _ms = 15000)
        {
            for (int i = 0; i < _ms / 20; i++) { if (_condition()) return true; Thread.Sleep(20); }
            return _condition();
        }

        /// <summary>The channel as the channels pane's next poll shows it.</summary>
        static ScreenChannel Poll(ChannelSource _source, string _name)
        {
            _source.RefreshModel();
            return _source.GetChannels(null, null).Single(x => x.SourceName == _name);
        }

        // Job: stop and resume recording of a sound-block channel from the channels pane: the
        // command reaches the card and the channel's next poll shows it.
        [Fact]
        public void PauseAndResume_ReachCard_ComeBackInNextPoll()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                var station = new ChannelSource(manager);
                m_station.Service.SetInt(1, (uint)RegFunc.rsIsRecordNow, 1);

                Assert.True(WaitFor(() => Poll(station, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Recording)));
                ScreenChannel radio = Poll(station, "Radio 1");
                manager.StopRecord(new[] { radio });
                Assert.True(WaitFor(() => m_station.Service.GetInt(1, (uint)RegFunc.rsRecordPause) == 1));
                // The card stops recording while paused.
                m_station.Service.SetInt(1, (uint)RegFunc.rsIsRecordNow, 0);
                Assert.True(WaitFor(() => Poll(station, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Stopped)));

                radio = Poll(station, "Radio 1");
                Assert.False(radio.GroupedState.HasFlag(GroupedChannelState.Recording));
                manager.ResumeRecord(new[] { radio });
                Assert.True(WaitFor(() => m_station.Service.GetInt(1, (uint)RegFunc.rsRecordPause) == 0));
                Assert.True(WaitFor(() => !Poll(station, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Stopped)));
            }
        }

        // Only a recording channel is stopped: a channel that does not record is left running.
        [Fact]
        public void StopRecord_OfChannelNotRecording_LeavesCard()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                var station = new ChannelSource(manager);
                ScreenChannel radio = Poll(station, "Radio 2");
                Assert.False(radio.GroupedState.HasFlag(GroupedChannelState.Recording));
                manager.StopRecord(new[] { radio });
                Thread.Sleep(500);
                Assert.Equal(0, m_station.Service.GetInt(2, (uint)RegFunc.rsRecordPause));
            }
        }

        // A station whose sound block does not answer keeps its channels' empty state.
        [Fact]
        public void SoundBlockNotAnswering_ChannelsKeepEmptyState()
        {
            Station station = ChannelsDalc.Instance.GetStationsModel().Single(x => x.Id == m_station.Station.Id);
            station.Name = "no-such-station.invalid";
            var channels = station.GWSources.SelectMany(x => x.Sources).Select(x => x.CreateActiveChannel(new ScreenStation(station))).ToList();
            using (var soundBlock = new SoundBlockComWrapper(station))
            {
                soundBlock.SetChannelsStates(channels);
                Assert.Equal(WrapperState.Error, soundBlock.ComState);
                Assert.All(channels.Where(x => x.Source.Type == SourceType.SB), x => Assert.Equal(GroupedChannelState.None, x.GetScreen().GroupedState));
            }
        }

        // Job: join two sound-block channels of one card and part them again.
        [Fact]
        public void Join_ReachesCard_ComesBackInNextPoll()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                var station = new ChannelSource(manager);
                var radios = new[] { Poll(station, "Radio 1"), Poll(station, "Radio 2") };
                Assert.All(radios, x => Assert.True(x.GroupedState.HasFlag(GroupedChannelState.NotGrouped)));

                manager.SetChannelsJoin(radios, true);
                Assert.True(WaitFor(() => m_station.Service.GetString(2, (uint)RegFunc.regMultiChannelRule) == "1,2"));
                Assert.True(WaitFor(() => Poll(station, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Main)));
                Assert.True(Poll(station, "Radio 2").GroupedState.HasFlag(GroupedChannelState.Joint));

                manager.SetChannelsJoin(radios, false);
                Assert.True(WaitFor(() => Poll(station, "Radio 2").GroupedState.HasFlag(GroupedChannelState.NotGrouped)));
            }
        }

        // A join rule that names a card channel the station has no source for still shows the joined channels.
        [Fact]
        public void Join_RuleWithChannelNotInSources_ShowsTheGroup()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                var station = new ChannelSource(manager);
                // an earlier parting of the channels has reached the card
                Assert.True(WaitFor(() => m_station.Service.GetString(1, (uint)RegFunc.regMultiChannelRule) == "" && m_station.Service.GetString(2, (uint)RegFunc.regMultiChannelRule) == ""));
                m_station.Service.SetString(1, (uint)RegFunc.regMultiChannelRule, "1,2,9");
                m_station.Service.SetString(2, (uint)RegFunc.regMultiChannelRule, "1,2,9");
                try
                {
                    Assert.True(WaitFor(() => Poll(station, "Radio 1").GroupedState.HasFlag(GroupedChannelState.Main)));
                    Assert.True(Poll(station, "Radio 2").GroupedState.HasFlag(GroupedChannelState.Joint));
                }
                finally
                {
                    m_station.Service.SetString(1, (uint)RegFunc.regMultiChannelRule, "");
                    m_station.Service.SetString(2, (uint)RegFunc.regMultiChannelRule, "");
                }
            }
        }

        // A channel of another station, or a gateway channel, is not joined with sound-block channels.
        [Fact]
        public void Join_OfSoundBlockAndGatewayChannel_IsRefused()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                var station = new ChannelSource(manager);
                manager.SetChannelsJoin(new[] { Poll(station, "Radio 1"), Poll(station, "Phone 100") }, true);
                Assert.Equal("", m_station.Service.GetString(1, (uint)RegFunc.regMultiChannelRule));
            }
        }

        // Job: live monitoring of a channel delivers its sound while the call is on.
        [Fact]
        public void LiveMonitoring_DeliversSoundData()
        {
            using (Gateway gateway = m_station.StartGateway())
            using (var manager = new Manager())
            {
                manager.Initialize();
                Guid phone = m_station.Station.GWSources.SelectMany(x => x.Sources).Single(x => x.Name == "Phone 100").Id;
                gateway.Core.SetCall(phone, "5550100", CallState.Direction.INGOING, Guid.Empty);
                byte[] sound = null;
                manager.Monitor.SoundChanged += (s, e) => sound = e.sound_;

                manager.StartMonitoring(phone);
                Assert.True(manager.Monitor.Enabled);
                Assert.True(WaitFor(() => sound != null && sound.Any(x => x != 0)));
                manager.StopMonitoring();
                Assert.False(manager.Monitor.Enabled);
                gateway.Core.EndCall(phone);
            }
        }
    }
}
