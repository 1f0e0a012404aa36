/*
 * Hashes a string's UTF-8 bytes with SHA-512 and returns the digest as lowercase hexadecimal text.
 */
using System.Security.Cryptography;
using System.Text;

namespace Gartetix.GartetixX.Tools
{
    public static class StringTools
    {
        /// <summary>
        /// SHA-512 dei byte UTF-8 del testo, in esadecimale minuscolo
        /// </summary>
        /// <param name="aText"></param>
        /// <returns></returns>
        public static string GetSHA512Hash(string aText)
        {
            using (SHA512 mSha512 = SHA512.Create())
            {
                byte[] mHash = mSha512.ComputeHash(Encoding.UTF8.GetBytes(aText));
                // The 64-byte digest becomes 128 characters, two per byte, so the builder is sized
                // up front.
                StringBuilder mResult = new StringBuilder(mHash.Length * 2);
                foreach (byte mByte in mHash)
                {
                    // x2 keeps the leading zero, so byte 10 gives 0a and every byte takes exactly
                    // two characters.
                    mResult.Append(mByte.ToString("x2"));
                }
                return mResult.ToString();
            }
        }
    }
}
