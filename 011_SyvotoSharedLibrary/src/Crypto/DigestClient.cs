using System;
using System.Security.Cryptography;

namespace Syvoto.SharedLibrary.Crypto
{
    /// <summary>
    /// What a client puts into its digest answer besides the server's challenge.
    /// </summary>
    public class ClientDigestValues
    {
        public ClientDigestValues(string username, string password, string method, string uri)
        {
            Username = username;
            Password = password;
            Method = method;
            Uri = uri;
        }

        public string Username { get; }
        public string Password { get; }
        public string Method { get; }
        public string Uri { get; }
    }

    /// <summary>
    /// Makes the nonces a digest uses.
    /// </summary>
    public interface INonceGenerator
    {
        string GenerateNonce();
    }

    /// <summary>
    /// Random nonces: 16 bytes from the cryptographic random generator, as hex.
    /// </summary>
    public class NonceGenerator : INonceGenerator
    {
        public string GenerateNonce()
        {
            var bytes = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }
    }
}
