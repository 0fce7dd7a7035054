using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ManagedRdata;
using RemoteSbInterface;
using SbCPWrapperCore;
using SoundCardPipe;
using Xunit;

namespace SbCPWrapperCore.Tests
{
    /// <summary>
    /// A sound-block station as it runs: the sound-card service (stand-in) behind the pipe, the
    /// station adapter Sb over it, published by remoting on the port of its ConnectionSettings.xml.
    /// </summary>
    public class StationFixture : IDisposable
    {
        public readonly Guid StationId = Guid.NewGuid();
        public readonly SoundCardService Service;
        public readonly ISbConfigurator Client;

        public StationFixture()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            File.WriteAllText("ConnectionSettings.xml", "<ConnectionSettings Version=\"3\" Protocol=\"Tcp\"><ServerChannel Port=\"" + port + "\"/><ClientChannel Port=\"" + (port + 1) + "\"/></ConnectionSettings>");

            Service = new SoundCardService(StationId);
            Service.AddChannel(7, 0, 0, 0x0B, 2001);   // H199 digital line
            Service.AddChannel(8, 0, 1, 0x01, 2001);   // analog line
            Service.SetString(7, (uint)RegFunc.REG_FUNC_CHAN_NAME, "Dispatch");
            Service.SetString(7, (uint)RegFunc.REG_FUNC_PROTOCOL, "ISDN");
            Service.Start();

            Assert.NotNull(Sb.Instance);
            Client = (ISbConfigurator)Activator.GetObject(typeof(ISbConfigurator), "tcp://localhost:" + port + "/" + RemoteSbConnection.Uri);
            Assert.True(SbStationTests.WaitFor(() => Client.SbStarted == 1));
        }

        public void Dispose()
        {
            Sb.Instance.Stop();
            Service.Stop();
        }
    }

    public class SbStationTests : IClassFixture<StationFixture>
    {
        readonly StationFixture m_station;

        public SbStationTests(StationFixture station) { m_station = station; }

        public static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (int i = 0; i < ms / 20; i++) { if (condition()) return true; Thread.Sleep(20); }
            return condition();
        }

        // Job: a console reaches the station by remoting and reads its id, channels and their state.
        [Fact]
        public void ConsoleReadsStationChannelsAndState()
        {
            ISbConfigurator sb = m_station.Client;
            Assert.Equal(m_station.StationId, sb.StationID);
            SimpleChannel[] channels = sb.GetChannelsInfo();
            Assert.Equal(new[] { 7, 8 }, channels.Select(c => c.ChannelId).ToArray());
            Assert.Equal("Dispatch", channels[0].LineName);
            sb.GetChannelIDList(out object ids);
            Assert.Equal(new[] { 7, 8 }, (int[])ids);
            Assert.IsAssignableFrom<IDigitalChannel>(sb.GetChannel(7));
            Assert.IsAssignableFrom<IAnalogChannel>(sb.GetChannel(8));
        }

        // Job: a setting changed from the console reaches the card, and a card change comes back as an event.
        [Fact]
        public void SettingReachesCard_CardChangeComesAsEvent()
        {
            var line = (IDigitalChannel)m_station.Client.GetChannel(7);
            Assert.Equal("ISDN", line.Protocol);
            line.RecordMaxLenMs = 45000;
            Assert.True(WaitFor(() => m_station.Service.GetInt(7, (uint)RegFunc.REG_FUNC_RECORD_MAXLEN) == 45000));
            Assert.True(WaitFor(() => line.RecordMaxLenMs == 45000));

            m_station.Service.SetInt(8, (uint)RegFunc.REG_HWL_VOLTAGE, -36);
            ISbState state = m_station.Client.GetChannelStateInterface();
            Assert.True(WaitFor(() => state.EventsInfo.Any(e => e.channelId_ == 8 && e.eventType_ == EventInfo.EventType.OnUpdateVoltage && e.voltage_ == -36)));
            Assert.Equal(-36, ((IAnalogChannel)m_station.Client.GetChannel(8)).LineVoltagemV);
        }

        // A card that never answers the card ID query: reading the card version gives up with -1
        // instead of holding the console for good.
        [Fact]
        public void CardVersion_CardNotAnswering_ReturnsMinusOne()
        {
            var line = (IDigitalChannel)m_station.Client.GetChannel(7);
            int version = 0;
            var read = new Thread(() => version = line.CardVersion) { IsBackground = true };
            read.Start();
            Assert.True(read.Join(15000));
            Assert.Equal(-1, version);
        }

        // The call state in AllChannelsState: a ring wins over the direction bits, outgoing needs "defined".
        [Theory]
        [InlineData(16 | 4 | 8, 3)]
        [InlineData(4 | 8, 2)]
        [InlineData(4, 1)]
        [InlineData(8, 0)]
        public void AllChannelsState_CallStateFromLineBits(int lineBits, int callState)
        {
            m_station.Service.SetInt(7, (uint)RegFunc.REG_FUNC_CALL_DIRECTION_3POS, lineBits);
            m_station.Service.SetInt(7, (uint)RegFunc.REG_FUNC_DURATION, 0x2a);
            string expected = "00000008 00000000 00000008 00000000 00000008 " + callState.ToString("x8") + " 00000008 0000002a 00000000  00000008 Dispatch";
            Assert.True(WaitFor(() => m_station.Client.AllChannelsState.Split((char)1)[0] == expected), m_station.Client.AllChannelsState);
        }
    }
}
