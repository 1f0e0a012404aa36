/*
 * Tests SecuredRegistry against a real key in the current user's hive: values must read back, be
 * stored only in encrypted form, fall back to the given default when absent, and be found whether
 * or not the key path ends in a backslash.
 */
using System;
using Gartetix.GartetixX.Crypto;
using Microsoft.Win32;
using Xunit;

namespace Gartetix.GartetixX.Tests
{
    public class SecuredRegistryTests : IDisposable
    {
        /// <summary>
        /// A new GUID in N form (32 hex digits, no hyphens) gives each test instance its own key,
        /// so tests do not share values.
        /// </summary>
        private readonly string _key = "Software\\GartetixX.Tests." + Guid.NewGuid().ToString("N");
        private readonly SecuredRegistry _registry;

        public SecuredRegistryTests()
        {
            _registry = new SecuredRegistry(Registry.CurrentUser, _key, "a passphrase");
        }

        public void Dispose()
        {
            // Passing false avoids an exception when the key was never created, as when a test
            // fails before writing.
            Registry.CurrentUser.DeleteSubKeyTree(_key, false);
        }

        [Fact]
        public void ReadStringGivesBackWhatWriteStringWrote()
        {
            _registry.WriteString("Name", "Mario Rossi");
            _registry.WriteString("Sub", "Name", "Luigi Verdi");

            Assert.Equal("Mario Rossi", _registry.ReadString("Name", "none"));
            Assert.Equal("Luigi Verdi", _registry.ReadString("Sub", "Name", "none"));
        }

        [Fact]
        public void TheRegistryHoldsTheEncryptedTextOnly()
        {
            _registry.WriteString("Name", "Mario Rossi");

            object mStored = Registry.GetValue("HKEY_CURRENT_USER\\" + _key, "Name", null);
            // Equality with a fresh EncryptString call holds only if encrypting the same text
            // always yields the same stored string.
            Assert.Equal(_registry.EncryptString("Mario Rossi"), mStored);
            Assert.NotEqual("Mario Rossi", mStored);
        }

        [Fact]
        public void ReadStringGivesTheDefaultForAValueNeverWritten()
        {
            _registry.WriteString("Name", "Mario Rossi");

            Assert.Equal("none", _registry.ReadString("Other", "none"));
            Assert.Equal("none", _registry.ReadString("Missing", "Name", "none"));
        }

        [Fact]
        public void KeyExistsForAnExistingKeyAndNotForAMissingKey()
        {
            // An empty value name targets the key's default value, yet the subkey must still count
            // as existing.
            _registry.WriteString("Sub", "", "value");
            _registry.WriteString("Other", "Name", "value");

            Assert.True(_registry.KeyExists("Sub"));
            Assert.True(_registry.KeyExists("Other"));
            Assert.False(_registry.KeyExists("Missing"));
        }

        [Fact]
        public void AKeyWithOrWithoutTrailingBackslashIsTheSameKey()
        {
            _registry.WriteString("Name", "Mario Rossi");
            // Same hive and passphrase, path plus a trailing backslash: this second instance must
            // find the value written through the first.
            SecuredRegistry mRegistry = new SecuredRegistry(Registry.CurrentUser, _key + "\\", "a passphrase");

            Assert.Equal("Mario Rossi", mRegistry.ReadString("Name", "none"));
        }
    }
}
