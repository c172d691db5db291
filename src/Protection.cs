/*
 * Encrypts and decrypts byte arrays with Windows DPAPI scoped to the current user, and converts
 * strings to and from UTF-8 bytes so text can round-trip through Protect and Unprotect.
 */
using System.Security.Cryptography;
using System.Text;

namespace CryptographyTest.Helpers
{
    public static class Protection
    {
        /// <summary>
        /// Unprotect succeeds only with the same entropy that Protect used.
        /// </summary>
        private static byte[] s_additionalEntropy = { 0, 0, 0, 0, 0 };
        public static byte[] Protect(byte[] data)
        {
            return ProtectedData.Protect(data, s_additionalEntropy, DataProtectionScope.CurrentUser);
        }
        public static byte[] Unprotect(byte[] data)
        {
            return ProtectedData.Unprotect(data, s_additionalEntropy, DataProtectionScope.CurrentUser);
        }

        public static string GetValueFromByte(byte[] myArr)
        {
            return Encoding.UTF8.GetString(myArr, 0, myArr.Length);
        }
        public static byte[] GetByteFromString(string myStr)
        {
            return Encoding.UTF8.GetBytes(myStr);
        }
    }
}
