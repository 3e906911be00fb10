using System;
using System.Security.Cryptography;
using System.Text;

namespace Syvoto.SharedLibrary.Crypto
{
    /// <summary>
    /// The fields of a client's HTTP Digest Authorization header (RFC 2617).
    /// </summary>
    public class ClientDigestHeader
    {
        public string Method { get; set; }

        public string Username { get; set; }

        public string Realm { get; set; }

        public string Nonce { get; set; }

        public string DigestUrl { get; set; }

        public string Qop { get; set; }

        public string NC { get; set; }

        public string CNonce { get; set; }

        public string Response { get; set; }

        /// <summary>
        /// The header as a client sends it: Authorization: Digest username="...", ...
        /// </summary>
        public override string ToString()
        {
            return $"Digest username=\"{Username}\", realm=\"{Realm}\", nonce=\"{Nonce}\", uri=\"{DigestUrl}\", qop={Qop}, nc={NC}, cnonce=\"{CNonce}\", response=\"{Response}\", algorithm=MD5";
        }
    }

    /// <summary>
    /// The server's Digest challenge (WWW-Authenticate): realm, a nonce, qop "auth", MD5.
    /// </summary>
    public class ServerDigestHeader
    {
        public ServerDigestHeader(string realm, string nonce)
        {
            Realm = realm;
            Nonce = nonce;
        }

        public string Realm { get; }

        public string Nonce { get; }

        public string Qop
        {
            get { return "auth"; }
        }

        public string AlgorithmDirective
        {
            get { return "MD5"; }
        }
    }

    /// <summary>
    /// Checks an HTTP Digest response (RFC 2617, MD5) against the password, in this realm.
    /// </summary>
    public class Digest
    {
        private readonly string m_Realm;

        public Digest(string realm)
        {
            m_Realm = realm;
        }

        private readonly INonceGenerator m_NonceGenerator;
        private string m_ClientRealm;
        private string m_LastNonce;
        private int m_NonceCount;

        /// <summary>
        /// A client's digest: the client nonces come from the generator.
        /// </summary>
        public Digest(string realm, INonceGenerator nonceGenerator)
            : this(realm)
        {
            m_NonceGenerator = nonceGenerator;
        }

        /// <summary>
        /// The realm a client answers in (the one of the server's last challenge).
        /// </summary>
        public string Realm
        {
            get { return m_ClientRealm ?? m_Realm; }
            set { m_ClientRealm = value; }
        }

        /// <summary>
        /// The client's answer to the server's challenge: the nonce count goes up with each answer
        /// to the same nonce, and each answer has a new client nonce.
        /// </summary>
        public ClientDigestHeader Encrypt(ServerDigestHeader serverHeader, ClientDigestValues clientValues)
        {
            if (serverHeader.Nonce != m_LastNonce)
            {
                m_LastNonce = serverHeader.Nonce;
                m_NonceCount = 0;
            }
            m_NonceCount++;

            var header = new ClientDigestHeader
            {
                Method = clientValues.Method,
                Username = clientValues.Username,
                Realm = serverHeader.Realm,
                Nonce = serverHeader.Nonce,
                DigestUrl = clientValues.Uri,
                Qop = serverHeader.Qop,
                NC = m_NonceCount.ToString("x8"),
                CNonce = (m_NonceGenerator ?? new NonceGenerator()).GenerateNonce()
            };
            header.Response = new Digest(serverHeader.Realm).GetResponse(header, clientValues.Password);
            return header;
        }

        public bool Check(ClientDigestHeader header, string password)
        {
            if (header == null || string.IsNullOrEmpty(header.Response))
            {
                return false;
            }

            return string.Equals(GetResponse(header, password), header.Response, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The response a client that knows the password sends for the header's other fields.
        /// </summary>
        public string GetResponse(ClientDigestHeader header, string password)
        {
            string ha1 = Md5Hex(header.Username + ":" + m_Realm + ":" + password);
            string ha2 = Md5Hex(header.Method + ":" + header.DigestUrl);

            return string.IsNullOrEmpty(header.Qop)
                ? Md5Hex(ha1 + ":" + header.Nonce + ":" + ha2)
                : Md5Hex(ha1 + ":" + header.Nonce + ":" + header.NC + ":" + header.CNonce + ":" + header.Qop + ":" + ha2);
        }

        private static string Md5Hex(string text)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// Encrypts text with a key made from a password.
    /// </summary>
    public interface IEncryptionProvider
    {
        /// <summary>
        /// The initialization vector the text is encrypted with.
        /// </summary>
        byte[] IV { get; }

        /// <summary>
        /// The text encrypted, as Base64. Null text throws ArgumentNullException.
        /// </summary>
        string Encrypt(string text);
    }

    public static class Encryption
    {
        /// <summary>
        /// AES (CBC, PKCS7) with the SHA-256 of the password as key and a new random IV.
        /// </summary>
        public static IEncryptionProvider CreateAES(string password)
        {
            return new AesEncryptionProvider(password);
        }

        private sealed class AesEncryptionProvider : IEncryptionProvider
        {
            private readonly byte[] m_Key;

            public AesEncryptionProvider(string password)
            {
                using (var sha256 = SHA256.Create())
                {
                    m_Key = sha256.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                }

                using (var aes = Aes.Create())
                {
                    IV = aes.IV;
                }
            }

            public byte[] IV { get; }

            public string Encrypt(string text)
            {
                if (text == null)
                {
                    throw new ArgumentNullException(nameof(text));
                }

                using (var aes = Aes.Create())
                using (ICryptoTransform encryptor = aes.CreateEncryptor(m_Key, IV))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
