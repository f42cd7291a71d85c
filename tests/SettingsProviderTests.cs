/*
 * Exercises SettingsProvider against real files on disk. It covers round trips of settings and
 * payment types, the defaults returned when a file is missing or unparsable, how Get chooses
 * between its cache and the file, and the fixed list of modes. Each test that writes a file
 * deletes it in a finally block so that a later test starts from no file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WebMoneyPayManClient;
using Xunit;

namespace Tests
{
    // One class, so that xunit runs these cases one after another on the shared files and cache.
    public class SettingsProviderTests
    {
        // Utils.GetAssemblyDirectory gives "" on Linux, so the files land in the working directory.
        private static readonly string SettingsFile = Utils.GetAssemblyDirectory() + "\\WebMoneySettings.txt";
        /// <summary>
        /// The finally blocks only clean up if this path names the same file that SavePaymentTypes
        /// writes.
        /// </summary>
        private static readonly string PaymentTypesFile = Utils.GetAssemblyDirectory() + "\\WebMoneyPaymentTypes.txt";

        /// <summary>
        /// xunit builds a new class instance for each test, so every test gets a new provider here;
        /// the files on disk are what carry over between tests.
        /// </summary>
        private readonly ISettingsProvider _provider = new SettingsProvider();

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            var sett = new WebMoneyClientSettings
            {
                Mode = 4, ServerAddress = "server", ServiceAddress = "service", Timeout = 60,
                MaxFailGetOutInvoicesCountBeforeError = 3,
                Settings = new List<WebMoneyClientPosSettings> { new WebMoneyClientPosSettings { PosNum = "7" } }
            };
            try
            {
                _provider.Save(sett);
                // Passing true makes Get read the file instead of returning the cached object,
                // which is why the next assert expects a different instance from the one saved.
                var read = _provider.Get(true);

                Assert.NotSame(sett, read);
                Assert.Equal(4, read.Mode);
                Assert.Equal("server", read.ServerAddress);
                Assert.Equal("service", read.ServiceAddress);
                Assert.Equal(60, read.Timeout);
                Assert.Equal(3, read.MaxFailGetOutInvoicesCountBeforeError);
                Assert.Equal("7", Assert.Single(read.Settings).PosNum);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void GetFallsBackToDefaultsWithoutAValidFile()
        {
            try
            {
                // With the file deleted first, Get has nothing to read and must return defaults:
                // Timeout 300 and Mode 5.
                File.Delete(SettingsFile);
                var noFile = _provider.Get(true);
                Assert.Equal(300, noFile.Timeout);
                Assert.Equal(5, noFile.Mode);

                // Unparsable JSON gives the same defaults rather than an exception.
                File.WriteAllText(SettingsFile, "not json {");
                var broken = _provider.Get(true);
                Assert.Equal(300, broken.Timeout);
                Assert.Equal(5, broken.Mode);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void GetUsesTheCacheUnlessToldToReadTheFile()
        {
            try
            {
                // Save leaves Mode 1 in the cache, and the direct file write then puts Mode 4 on
                // disk without going through the provider.
                _provider.Save(new WebMoneyClientSettings { Mode = 1 });
                File.WriteAllText(SettingsFile, "{\"Mode\":4}");

                // Get(false) still returns the cached 1, while Get(true) reads the file and
                // returns 4.
                Assert.Equal(1, _provider.Get(false).Mode);
                Assert.Equal(4, _provider.Get(true).Mode);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void ModesAreNumberedOneFourFive()
        {
            // Assert.Equal on sequences also checks order, so the modes must come back as 1, 4, 5.
            Assert.Equal(new[] { 1, 4, 5 }, _provider.GetModesList().Select(m => m.Number));
        }

        [Fact]
        public void SavedPaymentTypesAreReadBack()
        {
            var types = new WebMoneyPaymentTypes();
            types.PaymentTypes.Add(new WebMoneyPaymentType { WebMoneyCode = "card", InternalNum = 9, Description = "Card" });
            try
            {
                _provider.SavePaymentTypes(types);
                // Assert.Single fails unless exactly one type was read back, and it returns that
                // element.
                var read = Assert.Single(_provider.GetPaymentTypes().PaymentTypes);

                Assert.Equal("card", read.WebMoneyCode);
                Assert.Equal(9, read.InternalNum);
                Assert.Equal("Card", read.Description);
            }
            finally
            {
                File.Delete(PaymentTypesFile);
            }
        }

        [Fact]
        public void PaymentTypesWithoutAFileAreTheFourDefaults()
        {
            // This deletion is not in a finally block because the test writes nothing, and it
            // ensures that the defaults come from code and not from a leftover file.
            File.Delete(PaymentTypesFile);

            var types = _provider.GetPaymentTypes().PaymentTypes;

            Assert.Equal(new[] { "sbp", "webmoney", "wechatpay", "alipay" }, types.Select(t => t.WebMoneyCode));
            Assert.Equal(new[] { 1, 2, 3, 4 }, types.Select(t => t.InternalNum));
        }
    }
}
