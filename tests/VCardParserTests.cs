using WebMoneyPayManClient;
using Xunit;

namespace Tests
{
    public class VCardParserTests
    {
        [Theory]
        [InlineData("123456789012", 123456789012)]
        [InlineData("https://example.test/card/123456789012", 123456789012)]
        [InlineData("BEGIN:VCARD\r\n\tFN:Name\r\nX-WEBMONEY-ID:\t123456789012\r\nEND:VCARD", 123456789012)]
        [InlineData("BEGIN:VCARD\r\nwmk://123456789012\r\nEND:VCARD", 123456789012)]
        [InlineData("BEGIN:VCARD\r\nFN:Name\r\nEND:VCARD", 0)]
        [InlineData(null, 0)]
        public void ParseCardFindsTheWebMoneyId(string text, long expected)
        {
            Assert.Equal(expected, VCardParser.ParseCard(text));
        }
    }
}
