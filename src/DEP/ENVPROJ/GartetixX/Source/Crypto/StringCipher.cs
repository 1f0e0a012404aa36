/*
 * Encrypts and decrypts strings with AES-256 in CBC mode and carries the ciphertext as Base64.
 * Both directions derive the key from the passphrase with PasswordDeriveBytes and no salt, and
 * they share one fixed IV. Because of this, Decrypt can rebuild the exact key and IV from the
 * passphrase alone. Changing keysize, the IV or the derivation makes any existing ciphertext
 * unreadable.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Gartetix.GartetixX.Crypto
{
    public static class StringCipher
    {
        private const int keysize = 256;

        public static string Encrypt(string aPlainText, string aPassPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(aPlainText);

            //Create a 256-bit key out of the password
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(aPassPhrase, null))
            {
                // 256 / 8 gives a 32-byte key, which selects AES-256.
                byte[] keyBytes = password.GetBytes(keysize / 8);
                //Create an AES class to do the encrypting.
                using (AesCryptoServiceProvider symmetricKey = new AesCryptoServiceProvider())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // With the default PKCS7 padding, FlushFinalBlock writes the last
                                // padded block, and without it the ciphertext would be cut short.
                                // A 5-byte plaintext becomes 16 bytes, which is 24 Base64
                                // characters, and a 20-byte plaintext becomes 32 bytes, which is
                                // 44 characters.
                                cryptoStream.FlushFinalBlock();
                                byte[] cipherTextBytes = memoryStream.ToArray();
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string aCipherText, string aPassPhrase)
        {
            // Input that is not valid Base64 throws FormatException here, before any key work
            // starts.
            byte[] cipherTextBytes = Convert.FromBase64String(aCipherText);

            //Create a 256-bit key out of the password
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(aPassPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                //Create an AES class to do the decrypting.
                using (AesCryptoServiceProvider symmetricKey = new AesCryptoServiceProvider())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                    {
                        using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                string mPlainText = "";
                                
                                int mDecryptedByteCount = 0;
                                // Padding only removes bytes, so a buffer the size of the
                                // ciphertext always holds a full read.
                                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                                mDecryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                // Read can return fewer bytes than requested, so the loop keeps
                                // reading until it returns 0 at the end of the stream.
                                while (mDecryptedByteCount > 0)
                                {
                                    mPlainText += Encoding.UTF8.GetString(plainTextBytes, 0, mDecryptedByteCount);
                                    mDecryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                }
                                
                                return mPlainText;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The AES IV must be exactly one 16-byte block, so this literal has to stay 16 ASCII
        /// characters. Being a static field, it is initialized before either method first runs,
        /// wherever it is declared.
        /// </summary>
        static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("$5SEaT.>A8s#;J$k");
    }
}
