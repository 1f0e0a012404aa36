using System;

namespace Gartetix.GartetixX.Tools
{
    public static class StringExtension
    {
        /// <summary>
        /// Aggiunge il suffisso solo se il testo non termina già con esso
        /// </summary>
        /// <param name="aText"></param>
        /// <param name="aSuffix"></param>
        /// <returns></returns>
        public static string Append(this string aText, string aSuffix)
        {
            // The comparison is ordinal. An empty aText gives just the suffix, so "" becomes "\\";
            // an empty suffix returns the text unchanged.
            return aText.EndsWith(aSuffix, StringComparison.Ordinal) ? aText : aText + aSuffix;
        }

        /// <summary>
        /// Restituisce i caratteri del testo in ordine inverso
        /// </summary>
        /// <param name="aText"></param>
        /// <returns></returns>
        public static string Reverse(this string aText)
        {
            // Reverses UTF-16 chars one by one, so a surrogate pair comes out with its halves in
            // swapped order.
            char[] mChars = aText.ToCharArray();
            Array.Reverse(mChars);
            return new string(mChars);
        }

        /// <summary>
        /// Inverte maiuscole e minuscole; gli altri caratteri restano
        /// </summary>
        /// <param name="aText"></param>
        /// <returns></returns>
        public static string ChangeCase(this string aText)
        {
            char[] mChars = aText.ToCharArray();
            for (int i = 0; i < mChars.Length; i++)
            {
                // Invariant mapping keeps the result independent of the current culture. Digits,
                // '_' and '§' pass through unchanged.
                if (char.IsUpper(mChars[i]))
                {
                    mChars[i] = char.ToLowerInvariant(mChars[i]);
                }
                else if (char.IsLower(mChars[i]))
                {
                    mChars[i] = char.ToUpperInvariant(mChars[i]);
                }
            }
            return new string(mChars);
        }
    }
}
