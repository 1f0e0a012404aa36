/*
 * Returns four passphrase strings built at run time from literals: each literal has every '@'
 * replaced by '§', is optionally wrapped in '>' and '<', and then goes through the Reverse and
 * ChangeCase extensions from the Tools namespace.
 */
using Gartetix.GartetixX.Tools;

namespace Gartetix.GartetixX.Crypto
{
    public static class CryptoTools
    {
        public static string GetConnectionStringPassPhrase()
        {
            // The replacement runs before the wrapping, so "@X@<" becomes "§X§<" and then ">§X§<",
            // and only after that are Reverse and ChangeCase applied.
            return $">{"@CONNECTION_STRING_PASSPHRASE_PLACEHOLDER@<".Replace('@', '§')}".Reverse().ChangeCase();
        }

        public static string GetLicencePassPhrase()
        {
            // Unlike the other three methods, no '>' or '<' is added around the literal before
            // Reverse and ChangeCase.
            string value = "LICENCE_PASSPHRASE_PLACEHOLDER".Replace('@', '§');
            return $"{value}".Reverse().ChangeCase();
        }

        public static string GetAppStartDatePassPhrase()
        {
            return $">{"@START_DATE_PASSPHRASE_PLACEHOLDER@<".Replace('@', '§')}".Reverse().ChangeCase();
        }

        public static string GetInternalLicencePassPhrase()
        {
            return $">{"@INTERNAL_LICENCE_PASSPHRASE_PLACEHOLDER@<".Replace('@', '§')}".Reverse().ChangeCase();
        }

    }
}
