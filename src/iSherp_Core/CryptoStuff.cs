using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace iSherp_Core
{
    /// <summary>
    /// File encryption used by the licence check: the file is encrypted with AES, the key and IV
    /// derived from the password.
    /// </summary>
    public static class CryptoStuff
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("iSherp_Core.Salt");

        public static void EncryptFile(string password, string inputFile, string outputFile)
        {
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, Salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                using (FileStream output = new FileStream(outputFile, FileMode.Create))
                using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = File.ReadAllBytes(inputFile);
                    crypto.Write(data, 0, data.Length);
                }
            }
        }
    }

    /// <summary>
    /// Byte array helpers.
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        /// The bytes as upper-case hex pairs joined by the separator.
        /// </summary>
        public static string ToHex(this byte[] bytes, char separator)
        {
            StringBuilder sb = new StringBuilder(bytes.Length * 3);
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0) sb.Append(separator);
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
