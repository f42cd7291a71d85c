/*
 * Checks how WebMoneyClientSettings deals with its POS entries.
 */
using System.Collections.Generic;
using WebMoneyPayManClient;
using Xunit;

namespace Tests
{
    public class WebMoneyClientSettingsTests
    {
        [Fact]
        public void PosEntriesAreFoundAndLogged()
        {
            var sett = new WebMoneyClientSettings { Mode = 5, ServerAddress = "server" };
            // IsEmpty looks at the Settings entries and not at fields such as Mode or
            // ServerAddress.
            Assert.True(sett.IsEmpty());

            sett.Settings = new List<WebMoneyClientPosSettings>
            {
                new WebMoneyClientPosSettings { PosNum = "7" },
                new WebMoneyClientPosSettings { PosNum = "8" }
            };

            Assert.False(sett.IsEmpty());
            // GetByPosId returns the stored instance itself, and null for an unknown PosNum.
            Assert.Same(sett.Settings[1], sett.GetByPosId("8"));
            Assert.Null(sett.GetByPosId("9"));
            // Unset ServiceAddress prints as empty, and every POS entry is followed by a space,
            // which leaves a trailing space.
            Assert.Equal("Mode:5 ServerAddress:server ServiceAddress: Settings:PosNum:7 PosNum:8 ", sett.ToLogString());
        }
    }
}
