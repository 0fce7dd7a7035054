using System;
using System.Collections.Generic;
using System.Threading;
using ManagedRdata;
using SoundCardPipe;
using Xunit;

namespace ManagedRdata.Tests
{
    public class RdataPipeTests
    {
        const uint H199 = 0x0B, Analog = 0x01;

        static bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            for (int i = 0; i < ms / 20; i++) { if (condition()) return true; Thread.Sleep(20); }
            return condition();
        }

        // Job: the pipe client reads the service's frames (station, channels, registers), is ready once
        // every channel has all its card's registers, and its register writes reach the service and come back.
        [Fact]
        public void ReadsStationChannelsAndRegisters_WritesGoRoundTrip()
        {
            Guid station = Guid.NewGuid();
            using (var service = new SoundCardService(station))
            {
                service.AddChannel(7, 0, 0, H199, 1001);
                service.AddChannel(8, 0, 1, Analog, 1001);
                service.SetString(7, (uint)RegFunc.REG_FUNC_CHAN_NAME, "Line 7");
                service.SetInt(8, (uint)RegFunc.REG_FUNC_PREALARM, 1500);
                service.Start();

                var messages = new List<RdataMessageEventArgs>();
                Rdata rdata = new Rdata();
                rdata.OnMessage += (s, e) => { lock (messages) messages.Add(e); };
                try
                {
                    Assert.True(WaitFor(() => { lock (messages) return messages.Exists(m => m.m_MessageType == RdataMessageEventArgs.MessageType.ON_READY); }));
                    Assert.Equal(station, rdata.StationId);
                    Assert.Equal(new[] { 7, 8 }, rdata.GetChannelIds().ToArray());
                    Assert.Equal(Rdata.CardType.DIGITAL_H199, rdata.GetCardType(7));
                    Assert.Equal(Rdata.CardType.ANALOG, rdata.GetCardType(8));
                    Assert.StartsWith("Line 7\0", rdata.GetRegStateString(RegFunc.REG_FUNC_CHAN_NAME, 7));
                    Assert.Equal(1500, rdata.GetRegStateInt(RegFunc.REG_FUNC_PREALARM, 8));

                    rdata.SetRegState(30000, RegFunc.REG_FUNC_RECORD_MAXLEN, 7);
                    rdata.SetRegState(1, RegFunc.REG_FUNC_PAUSE, 7);
                    Assert.True(WaitFor(() => service.GetInt(7, (uint)RegFunc.REG_FUNC_PAUSE) == 1));
                    Assert.Equal(30000, service.GetInt(7, (uint)RegFunc.REG_FUNC_RECORD_MAXLEN));
                    // REG_FUNC_PAUSE (a code up to 13) is kept only once the service reports it back.
                    Assert.True(WaitFor(() => rdata.GetRegStateInt(RegFunc.REG_FUNC_PAUSE, 7) == 1));

                    // A register the card changes comes as an event of its group; voltage carries its value.
                    service.SetInt(8, (uint)RegFunc.REG_HWL_VOLTAGE, -48);
                    Assert.True(WaitFor(() => { lock (messages) return messages.Exists(m => m.m_Group == FuncGroups.G4_VOLTAGE && m.m_ChanId == 8 && m.m_Voltage == -48); }));
                    service.SetInt(7, (uint)RegFunc.REG_FUNC_PHONENUM, 0x333231);
                    Assert.True(WaitFor(() => { lock (messages) return messages.Exists(m => m.m_Group == FuncGroups.G1 && m.m_ChanId == 7 && m.m_Voltage == int.MinValue); }));
                }
                finally
                {
                    service.Stop();
                    rdata.Stop();
                }
                Assert.True(WaitFor(() => { lock (messages) return messages.Exists(m => m.m_MessageType == RdataMessageEventArgs.MessageType.ON_DISCONNECT); }));
                // After a disconnect the channels are gone: reads of an unknown channel give "".
                Assert.Equal("", rdata.GetRegStateString(RegFunc.REG_FUNC_CHAN_NAME, 7));
            }
        }

        // Card families come from the low 16 bits of the channel type; unknown ids count as analog.
        [Theory]
        [InlineData(0x0012000Bu, Rdata.CardType.DIGITAL_H199)]
        [InlineData(0x1Cu, Rdata.CardType.DIGITAL_H529)]
        [InlineData(0x1Fu, Rdata.CardType.DIGITAL_H597)]
        [InlineData(0x1Eu, Rdata.CardType.ANALOG_H433_H465)]
        [InlineData(0x7777u, Rdata.CardType.ANALOG)]
        public void CardTypeByChannelType(uint channelType, Rdata.CardType expected)
        {
            Assert.Equal(expected, Rdata.GetCardTypeByChannelType(channelType));
        }
    }
}
