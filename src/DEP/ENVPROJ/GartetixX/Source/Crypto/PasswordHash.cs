/*
 * Hashes passwords with StringTools.GetSHA512Hash and checks them by exact string comparison
 * against a stored hash.
 */
using Gartetix.GartetixX.Tools;

namespace Gartetix.GartetixX.Crypto
{
    public static class PasswordHash
    {
        public static string CreateHash(string aPassword) { return StringTools.GetSHA512Hash(aPassword); }

        public static bool ValidatePassword(string aPassword, string aCorrectHash)
        {
            // The match is case-sensitive and ordinal, so the stored hash must come from the same
            // GetSHA512Hash formatting.
            return aCorrectHash == CreateHash(aPassword);
        }

        public static bool ValidatePasswordHash(string aPasswordHash, string aCorrectHash)
        {
            // Use this when the caller already holds a hash, because here nothing is hashed again.
            return aCorrectHash == aPasswordHash;
        }
    }
}
