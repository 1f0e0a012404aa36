/*
 * Round-trips a text through StringCipher and checks that a wrong passphrase does not recover it.
 */
using System.Security.Cryptography;
using Gartetix.GartetixX.Crypto;
using Xunit;

namespace Gartetix.GartetixX.Tests
{
    public class StringCipherTests
    {
        /// <summary>
        /// Accented letters, non-Latin script and a dash test the encoding of multi-byte
        /// characters, and the length spans more than one cipher block.
        /// </summary>
        private const string Text = "Perché è così? Größe, naïve, 日本語 — a text longer than one AES block.";

        [Fact]
        public void DecryptGivesBackWhatEncryptWrote()
        {
            string mCipherText = StringCipher.Encrypt(Text, "a passphrase");

            Assert.NotEqual(Text, mCipherText);
            Assert.Equal(Text, StringCipher.Decrypt(mCipherText, "a passphrase"));
        }

        [Fact]
        public void WrongPassPhraseDoesNotGiveTheTextBack()
        {
            string mCipherText = StringCipher.Encrypt(Text, "a passphrase");
            string mPlainText = null;
            // A wrong passphrase may throw CryptographicException or return other text; either
            // outcome passes, and on the exception mPlainText stays null.
            try
            {
                mPlainText = StringCipher.Decrypt(mCipherText, "another passphrase");
            }
            catch (CryptographicException)
            {
            }

            Assert.NotEqual(Text, mPlainText);
        }
    }
}
