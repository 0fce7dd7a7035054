using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RemoteSbInterface;
using Xunit;

namespace RemoteSbInterface.Tests
{
    public class RemoteSbContractTests
    {
        // Job: card names shown for a sound block come from the CARDSID names.
        [Theory]
        [InlineData(CARDSID.CARDID_H205, "H205")]
        [InlineData(CARDSID.CARDID_H199_E1, "H199_")]
        [InlineData(CARDSID.CARDID_H597_2, "H597_")]
        public void GetCardName_StripsPrefixAndKeepsFamily(CARDSID card, string expected)
        {
            Assert.Equal(expected, Helper.GetCardName(card));
        }

        [Fact]
        public void GetCardName_UndefinedValueThrows()
        {
            Assert.Throws<NullReferenceException>(() => Helper.GetCardName((CARDSID)999));
        }

        // Job: events cross the remoting boundary by value and keep their kind and payload.
        [Fact]
        public void SoundEventInfo_CrossesBoundaryByValue()
        {
            Guid station = Guid.NewGuid();
            var sent = new EventInfo[] { new SoundEventInfo(7, station, 320, 8000, 1), new EventInfo(3, station, -48000) };
            var f = new BinaryFormatter();
            var ms = new MemoryStream();
            f.Serialize(ms, sent);
            ms.Position = 0;
            var got = (EventInfo[])f.Deserialize(ms);

            var sound = Assert.IsType<SoundEventInfo>(got[0]);
            Assert.Equal(EventInfo.EventType.OnNewSoundData, sound.eventType_);
            Assert.Equal(320, sound.size_);
            Assert.Equal(station, sound.stationId_);
            Assert.Equal(EventInfo.EventType.OnUpdateVoltage, got[1].eventType_);
            Assert.Equal(-48000, got[1].voltage_);
        }
    }
}
