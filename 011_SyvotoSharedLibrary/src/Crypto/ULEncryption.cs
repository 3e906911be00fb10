using System;
using System.Security.Cryptography;
using System.Text;

namespace Syvoto.SharedLibrary.Crypto
{
    /// <summary>
    /// Encrypts the secrets UniLock stores (passwords, user codes) with the application's own key
    /// (TripleDES, ECB, Base64 text). The same text always gives the same cipher text, so stored
    /// values can be compared encrypted.
    /// </summary>
    public static class ULEncryption
    {
        // 24 characters: a full TripleDES key when used without hashing.
        private const string UniLockKey = "UniLock.SharedLibrary.K1";

        public static string EncryptWithUniLockKey(string toEncrypt, bool useHashing = true)
        {
            if (toEncrypt == null)
            {
                return null;
            }

            byte[] data = Encoding.UTF8.GetBytes(toEncrypt);
            using (var tdes = CreateAlgorithm(useHashing))
            using (ICryptoTransform transform = tdes.CreateEncryptor())
            {
                byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string DecryptWithUniLockKey(string cipherString, bool useHashing = true)
        {
            if (cipherString == null)
            {
                return null;
            }

            byte[] data = Convert.FromBase64String(cipherString);
            using (var tdes = CreateAlgorithm(useHashing))
            using (ICryptoTransform transform = tdes.CreateDecryptor())
            {
                byte[] result = transform.TransformFinalBlock(data, 0, data.Length);
                return Encoding.UTF8.GetString(result);
            }
        }

        private static TripleDES CreateAlgorithm(bool useHashing)
        {
            byte[] key;
            if (useHashing)
            {
                using (var md5 = MD5.Create())
                {
                    key = md5.ComputeHash(Encoding.UTF8.GetBytes(UniLockKey));
                }
            }
            else
            {
                key = Encoding.UTF8.GetBytes(UniLockKey);
            }

            var tdes = TripleDES.Create();
            tdes.Key = key;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            return tdes;
        }
    }
}
