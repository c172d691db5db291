using System;
using System.Security.Cryptography;
using CryptographyTest.Helpers;

namespace CryptographyTest
{
    /// <summary>
    /// Shows the library's calls on the text given as the first argument.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Prints the Base64 text of EncryptingHelper, then the text got back through
        /// EncryptingHelper and through Protection.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example <text>");
                return 1;
            }
            string text = args[0];

            string encrypted = EncryptingHelper.EncryptString(
                EncryptingHelper.ToSecureString(text),
                DataProtectionScope.CurrentUser);
            Console.WriteLine(encrypted);
            Console.WriteLine(EncryptingHelper.ToInsecureString(
                EncryptingHelper.DecryptString(encrypted, DataProtectionScope.CurrentUser)));

            byte[] protectedBytes = Protection.Protect(Protection.GetByteFromString(text));
            Console.WriteLine(Protection.GetValueFromByte(Protection.Unprotect(protectedBytes)));
            return 0;
        }
    }
}
