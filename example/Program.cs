/*
 * Runs a console demo of the crypto helpers on two arguments: the text is encrypted and decrypted
 * with the passphrase, then hashed and validated, then stored encrypted under the current user's
 * registry and read back, and last a built-in passphrase is printed.
 */
using System;
using Gartetix.GartetixX.Crypto;
using Microsoft.Win32;

namespace Gartetix.GartetixX.Example
{
    public static class Program
    {
        public static void Main(string[] aArgs)
        {
            if (aArgs.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe <text> <passphrase>");
                return;
            }

            string mText = aArgs[0];
            string mPassPhrase = aArgs[1];

            string mCipherText = StringCipher.Encrypt(mText, mPassPhrase);
            Console.WriteLine("Encrypted: " + mCipherText);
            Console.WriteLine("Decrypted: " + StringCipher.Decrypt(mCipherText, mPassPhrase));

            string mHash = PasswordHash.CreateHash(mText);
            Console.WriteLine("Hash: " + mHash);
            Console.WriteLine("ValidatePassword: " + PasswordHash.ValidatePassword(mText, mHash));

            // The value stays in the registry after the run, since nothing here deletes the key.
            SecuredRegistry mRegistry = new SecuredRegistry(Registry.CurrentUser, "Software\\GartetixX\\Example", mPassPhrase);
            mRegistry.WriteString("Text", mText);
            Console.WriteLine("Registry: " + mRegistry.ReadString("Text", ""));

            Console.WriteLine("Connection string passphrase: " + CryptoTools.GetConnectionStringPassPhrase());
        }
    }
}
