/*
 * Checks that PasswordHash gives a fixed hash for a given text and that validation compares the
 * text exactly.
 */
using Gartetix.GartetixX.Crypto;
using Xunit;

namespace Gartetix.GartetixX.Tests
{
    public class PasswordHashTests
    {
        [Fact]
        public void CreateHashIsTheSha512OfTheText()
        {
            // The expected value is SHA-512 of abc as 128 lowercase hex digits, so CreateHash must
            // add no salt and must give the same hash on every call.
            Assert.Equal("ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f",
                PasswordHash.CreateHash("abc"));
        }

        [Fact]
        public void ValidatePasswordAcceptsOnlyTheRightPassword()
        {
            string mHash = PasswordHash.CreateHash("secret");

            Assert.True(PasswordHash.ValidatePassword("secret", mHash));
            // A change of case alone must fail validation.
            Assert.False(PasswordHash.ValidatePassword("Secret", mHash));
            Assert.True(PasswordHash.ValidatePasswordHash(mHash, mHash));
        }
    }
}
