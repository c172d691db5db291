using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
namespace CryptographyTest.Helpers
{
    public static class EncryptingHelper
    {
        //https://learn.microsoft.com/en-us/previous-versions/dotnet/netframework-4.0/ms133889(v=vs.100)
        /// <summary>
        /// Encrypt string data with the specified scope
        /// </summary>
        /// <param name="input">The input secure string to encrypt</param>
        /// <param name="mode">The data protection scope</param>
        public static string EncryptString(
            SecureString input, 
            DataProtectionScope mode)
        {
            // Protect takes the data first and the entropy second, so the user's text is what gets
            // protected and this constant string is the entropy.
            byte[] entropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
            byte[] dataToEncrypt = Encoding.Unicode.GetBytes(ToInsecureString(input));
            // The Unicode bytes of the constant and the same scope must be given again in
            // DecryptString, or Unprotect throws CryptographicException.
            byte[] encryptedData = ProtectedData.Protect(
                dataToEncrypt,
                entropy,
                mode);
            // Base64 makes the binary blob storable as text; DecryptString expects exactly this
            // encoding.
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Gets the decrypted string scoped for the specified user mode
        /// </summary>
        public static SecureString DecryptString(
            string encryptedData, 
            DataProtectionScope mode)
        {
            byte[] entropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
            byte[] decryptedData = ProtectedData.Unprotect(
                Convert.FromBase64String(encryptedData),
                entropy,
                mode);
            // The bytes are decoded as Unicode because EncryptString encoded the plain text that
            // way.
            return ToSecureString(Encoding.Unicode.GetString(decryptedData));
        }

        /// <summary>
        /// Converts a string to secure string
        /// </summary>
        public static SecureString ToSecureString(string input)
        {
            SecureString secureString = new SecureString();
            foreach (char c in input)
            {
                secureString.AppendChar(c);
            }
            // The result is read-only, so callers cannot append to or clear it.
            secureString.MakeReadOnly();
            return secureString;
        }

        /// <summary>
        /// Converts the string back from secure string
        /// </summary>
        public static string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                // Zeroes the unmanaged copy even if the conversion throws; the returned managed
                // string still holds the plain text.
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }

    }
}
