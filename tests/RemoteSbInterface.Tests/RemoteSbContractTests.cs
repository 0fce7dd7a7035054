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
        public void GetCardName_StripsPrefixAndKeepsFamily(CARDSID card, string expected)
        {
            Assert.Equal(expected, Helper.GetCardName(card));
        }
    }
}
