/*
 * Pins the exact strings that the four CryptoTools passphrase getters return, so any change in how
 * a passphrase is built makes this test fail.
 */
using Gartetix.GartetixX.Crypto;
using Xunit;

namespace Gartetix.GartetixX.Tests
{
    public class CryptoToolsTests
    {
        [Fact]
        public void EachPassPhraseIsItsPlaceholderReversedWithItsCaseChanged()
        {
            Assert.Equal("redlohecalp_esarhpssap_ecnecil", CryptoTools.GetLicencePassPhrase());
            Assert.Equal("<§redlohecalp_esarhpssap_gnirts_noitcennoc§>", CryptoTools.GetConnectionStringPassPhrase());
            Assert.Equal("<§redlohecalp_esarhpssap_etad_trats§>", CryptoTools.GetAppStartDatePassPhrase());
            Assert.Equal("<§redlohecalp_esarhpssap_ecnecil_lanretni§>", CryptoTools.GetInternalLicencePassPhrase());
        }
    }
}
