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
