/*
 * Stores and reads string values under one registry path, encrypting each value with StringCipher
 * and a passphrase fixed at construction. Writes and reads go through the static Registry methods
 * with a full path made of the root key's name, the configured key and an optional subkey, while
 * KeyExists opens a subkey relative to the RegistryKey object instead. A value written by
 * WriteString can be read back only with the same passphrase.
 */
using Microsoft.Win32;
using Gartetix.GartetixX.Tools;

namespace Gartetix.GartetixX.Crypto
{
    public class SecuredRegistry
    {
        #region Private Properties

        private RegistryKey _rootRegistryKey;
        private string _rootKey;
        private string _key;
        private string _passPhrase;

        #endregion

        #region Constructor

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="aRootKey"></param>
        /// <param name="aKey"></param>
        /// <param name="aPassPhrase"></param>
        public SecuredRegistry(RegistryKey aRootKey, string aKey, string aPassPhrase)
        {
            _rootRegistryKey = aRootKey;
            // Registry.SetValue and Registry.GetValue need a full path that starts with a hive
            // name, so the root key's Name is kept as text rather than as the object.
            _rootKey = StringExtension.Append(aRootKey.Name, "\\");
            _key = StringExtension.Append(aKey, "\\");
            _passPhrase = aPassPhrase;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Metodo per verificare l'esistenza di una determinata chiave
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public bool KeyExists(string aKey)
        {
            // OpenSubKey takes a path relative to the root object, so _rootKey is not prefixed
            // here, and it returns null when the subkey is missing.
            using (RegistryKey mKey = _rootRegistryKey.OpenSubKey(_key + aKey))
            {
                return (mKey != null);
            }
        }

        //Metodi da utilizzare per recuperare/scrivere nel registro
        public void WriteString(string aSubKey, string aValueName, string aValue)
        {
            string mEncStr = StringCipher.Encrypt(aValue, _passPhrase);
            // Registry.SetValue creates any missing keys along the path, so the first write needs
            // no setup.
            Registry.SetValue(_rootKey + _key + aSubKey, aValueName, mEncStr);
        }

        public void WriteString(string aValueName, string aValue)
        {
            WriteString("", aValueName, aValue);
        }

        public string ReadString(string aSubKey, string aValueName, string aDefaultValue)
        {
            string mDecStr;
            // GetValue returns null when the key is missing and "" when the value is missing, so
            // both cases take the default branch. A stored value that is not a string makes the
            // cast throw.
            string mStrRead = (string)Registry.GetValue(_rootKey + this._key + aSubKey, aValueName, "");

            if (!string.IsNullOrEmpty(mStrRead))
            {
                // Text that is not valid Base64, or that was encrypted under a different
                // passphrase, can make Decrypt throw instead of returning the default.
                mDecStr = StringCipher.Decrypt(mStrRead, _passPhrase);
            }
            else
            {
                mDecStr = aDefaultValue;
            }

            return mDecStr;
        }

        public string ReadString(string aValueName, string aDefaultValue)
        {
            return ReadString("", aValueName, aDefaultValue);
        }

        public string EncryptString(string aValue)
        {
            // This produces the same ciphertext format that WriteString stores, so a value can be
            // prepared here and written by other means.
            return StringCipher.Encrypt(aValue, _passPhrase);
        }
        #endregion
    }
}
