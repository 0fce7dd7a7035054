using System;
using System.Linq;
using System.Net;
using GatewayDataSource;
using RemoteGatewayInterface;
using RpcRemoteGateway;
using Xunit;

namespace RpcRemoteGateway.Tests
{
    public class GatewayBusTests : IDisposable
    {
        readonly Guid m_station = Guid.NewGuid(), m_ch1 = Guid.NewGuid(), m_ch2 = Guid.NewGuid();
        readonly GatewayCore m_core = new GatewayCore("GW", "G.711", "G.729");
        readonly RemoteGatewayBusServer<IRemoteGatewayCSC> m_server;

        public GatewayBusTests()
        {
            m_core.AddChannel(m_ch1, m_station, "101");
            m_core.AddChannel(m_ch2, m_station, "102");
            // The gateway host: the core behind the bus server, its changes published through it.
            m_server = new RemoteGatewayBusServer<IRemoteGatewayCSC>(m_core);
            m_core.StateChanged += m_server.UpdateChannelState;
            m_server.Start();
        }

        public void Dispose()
        {
            m_server.Stop();
        }

        RemoteGatewayBusClient<IRemoteGatewayCSC> Console() { return new RemoteGatewayBusClient<IRemoteGatewayCSC>(Dns.GetHostName()); }

        // Job: a console's first poll gets the whole state, a command reaches the gateway and its change
        // comes back in the next poll, once.
        [Fact]
        public void CommandReachesGateway_ChangeComesInNextPoll()
        {
            var console = Console();
            Assert.Equal(2, console.GetChangedState(console.ClientId).Length);
            Assert.Empty(console.GetChangedState(console.ClientId));

            console.SetChannelsMode(new[] { m_ch1 }, ChannelState.Mode.NORECORD);
            console.SetChannelsCodec(new[] { m_ch2 }, ChannelState.OutputFormat.UserDefined, "G.729");
            ChannelStatePoco[] changes = console.GetChangedState(console.ClientId);

            Assert.Equal(ChannelState.Mode.NORECORD, changes.Single(c => c.ChannelId == m_ch1).ChannelMode);
            Assert.Equal("G.729", changes.Single(c => c.ChannelId == m_ch2).UserDefinedCodec);
            Assert.Empty(console.GetChangedState(console.ClientId));
            Assert.Equal(new[] { "G.711", "G.729" }, console.GetCodecList());
            Assert.Equal("GW", console.DataSourceName);
        }

        // Each console has its own pending changes; several changes of a channel collapse into the newest,
        // and a removal drops what was pending for the channel.
        [Fact]
        public void PendingChangesPerConsole_CollapseAndDropOnRemoval()
        {
            var a = Console();
            var b = Console();
            a.GetChangedState(a.ClientId);
            b.GetChangedState(b.ClientId);

            a.SetChannelsRecordMode(new[] { m_ch1 }, ChannelState.RecordMode.TRIGGER);
            m_core.SetCall(m_ch1, "5550100", CallState.Direction.INGOING, Guid.Empty);
            m_core.SetCall(m_ch2, "5550101", CallState.Direction.OUTGOING, Guid.Empty);
            m_core.RemoveChannel(m_ch2);

            ChannelStatePoco[] got = a.GetChangedState(a.ClientId);
            ChannelStatePoco ch1 = Assert.Single(got);
            Assert.Equal(ChannelState.RecordMode.TRIGGER, ch1.ChannelRecordMode);
            Assert.Equal(CallState.LineState.ACTIVE, ch1.LineState);
            Assert.Equal("5550100", Assert.Single(b.GetChangedState(b.ClientId)).Name2);
        }

        // Job: live monitoring of a gateway channel delivers its sound through the bus.
        [Fact]
        public void Monitoring_DeliversSoundOfTappedCall()
        {
            var console = Console();
            m_core.SetCall(m_ch1, "5550100", CallState.Direction.INGOING, Guid.Empty);
            Guid session = console.StartMonitoring(m_ch1);
            Assert.NotEqual(Guid.Empty, session);
            Assert.True(console.GetAllState().Single(c => c.ChannelId == m_ch1).Monitoring);

            AudioData sound = console.GetSoundData(m_ch1, session);
            Assert.Equal(8000, sound.SampleRate);
            Assert.Equal(320, sound.Data.Length);
            Assert.Contains(sound.Data, b => b != 0);

            console.StopMonitoring(m_ch1, session);
            Assert.Empty(console.GetSoundData(m_ch1, session).Data);
            Assert.False(console.GetAllState().Single(c => c.ChannelId == m_ch1).Monitoring);
        }

        // A gateway that does not answer: reads give null (failed), not an empty state; monitoring gives Guid.Empty
        // and an empty sound buffer.
        [Fact]
        public void GatewayNotAnswering_ReadsFailWithoutThrowing()
        {
            var console = new RemoteGatewayBusClient<IRemoteGatewayCSC>("no-such-gateway");
            Assert.Null(console.GetAllState());
            Assert.Null(console.GetChangedState(console.ClientId));
            Assert.Null(console.GetCodecList());
            Assert.Equal(Guid.Empty, console.StartMonitoring(m_ch1));
            Assert.Empty(console.GetSoundData(m_ch1, Guid.NewGuid()).Data);
        }
    }
}
