using System.Security.Cryptography;
using System.Text;
using Syvoto.SharedLibrary.Conversion;

namespace Syvoto.SharedLibrary.Helper
{
    /// <summary>
    /// SHA-1 of an access code: the first 16 bytes of the hash are the access key, the last 4 bytes
    /// the access key ID (both as hex strings).
    /// </summary>
    public class UnilockSHA1
    {
        public string AccessKeyString { get; private set; } = string.Empty;

        public string AccessKeyIDString { get; private set; } = string.Empty;

        public void HashString(string text)
        {
            byte[] hash;
            using (var sha1 = SHA1.Create())
            {
                hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
            }

            byte[] accessKey = new byte[16];
            byte[] accessKeyID = new byte[4];
            System.Array.Copy(hash, 0, accessKey, 0, 16);
            System.Array.Copy(hash, 16, accessKeyID, 0, 4);

            AccessKeyString = HexStringConverter.ToHexString(accessKey);
            AccessKeyIDString = HexStringConverter.ToHexString(accessKeyID);
        }
    }
}
