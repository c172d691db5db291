using System;
using System.Security;
using System.Security.Cryptography;
using CryptographyTest.Helpers;
using Xunit;

namespace CryptographyTest.Helpers.Tests
{
    /// <summary>
    /// Runs the library's jobs through Mono's real ProtectedData.
    /// </summary>
    public class HelpersTests
    {
        private const string Text = "café ünï";

        /// <summary>
        /// Text goes through GetByteFromString, Protect, Unprotect and GetValueFromByte unchanged.
        /// </summary>
        [Fact]
        public void ProtectionRoundTripKeepsNonAsciiText()
        {
            byte[] plain = Protection.GetByteFromString(Text);
            byte[] protectedBytes = Protection.Protect(plain);

            Assert.NotEqual(plain, protectedBytes);
            Assert.Equal(Text, Protection.GetValueFromByte(Protection.Unprotect(protectedBytes)));
        }

        /// <summary>
        /// DecryptString gives back the text that EncryptString was given.
        /// </summary>
        [Fact]
        public void EncryptStringRoundTrip()
        {
            string encrypted = EncryptingHelper.EncryptString(
                EncryptingHelper.ToSecureString(Text),
                DataProtectionScope.CurrentUser);

            SecureString decrypted = EncryptingHelper.DecryptString(encrypted, DataProtectionScope.CurrentUser);

            Assert.Equal(Text, EncryptingHelper.ToInsecureString(decrypted));
        }

        /// <summary>
        /// ToSecureString gives a read-only SecureString that ToInsecureString turns back into the text.
        /// </summary>
        [Fact]
        public void ToSecureStringIsReadOnlyAndTurnsBack()
        {
            SecureString secure = EncryptingHelper.ToSecureString(Text);

            Assert.True(secure.IsReadOnly());
            Assert.Throws<InvalidOperationException>(() => secure.AppendChar('x'));
            Assert.Equal(Text, EncryptingHelper.ToInsecureString(secure));
        }

        /// <summary>
        /// Data protected under one scope or entropy cannot be unprotected under another.
        /// </summary>
        [Fact]
        public void UnprotectUnderOtherScopeOrEntropyThrows()
        {
            string encrypted = EncryptingHelper.EncryptString(
                EncryptingHelper.ToSecureString(Text),
                DataProtectionScope.CurrentUser);

            Assert.Throws<CryptographicException>(
                () => EncryptingHelper.DecryptString(encrypted, DataProtectionScope.LocalMachine));
            Assert.Throws<CryptographicException>(
                () => Protection.Unprotect(Convert.FromBase64String(encrypted)));
        }
    }
}
