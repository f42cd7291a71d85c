/*
 * Checks that PayInfo.ToString prints a fixed set of fields in order, shows unset strings as
 * empty, and leaves out Error and ErrorMsg.
 */
using ProcessingClient;
using Xunit;

namespace Tests
{
    public class PayInfoTests
    {
        [Fact]
        public void ToStringPrintsTheIdentifyingFieldsOnly()
        {
            var info = new PayInfo { Amount = 1500, KKMNumber = 2, CheckNumber = 3, RRN = "rrn", CardInputType = 1, Error = 5, ErrorMsg = "error" };

            Assert.Equal("amount:1500 cardNumber: kkmNumber:2 CheckNumber:3 AuthCode: RRN:rrn CardInputType:1", info.ToString());
        }
    }
}
