using System;
using System.Collections.ObjectModel;
using System.IdentityModel.Tokens;
using System.Security.Cryptography;
using System.Text;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// A WS-Security user name token with a digest password: the password travels as
    /// Base64(SHA1(nonce + created + password)), with a new nonce and the creation time
    /// (this machine's UTC time plus the offset of the receiver's clock) per token.
    /// </summary>
    public class UsernameToken : SecurityToken
    {
        public const string TokenType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#UsernameToken";

        private readonly string m_Id = "uuid-" + Guid.NewGuid();
        private readonly DateTime m_EffectiveTime = DateTime.UtcNow;

        public UsernameToken(UsernameInfo usernameInfo)
        {
            if (usernameInfo == null)
                throw new ArgumentNullException("usernameInfo");

            UsernameInfo = usernameInfo;
            Nonce = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(Nonce);
            }
            Created = (DateTime.UtcNow + usernameInfo.Offset).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }

        /// <summary>
        /// A token as received: its digest is the one sent, to be checked against the password.
        /// </summary>
        internal UsernameToken(string id, string username, string passwordDigest, byte[] nonce, string created)
        {
            m_Id = id ?? m_Id;
            UsernameInfo = new UsernameInfo(username, null);
            m_ReceivedDigest = passwordDigest;
            Nonce = nonce;
            Created = created;
        }

        private readonly string m_ReceivedDigest;

        public UsernameInfo UsernameInfo { get; private set; }

        public byte[] Nonce { get; private set; }

        /// <summary>
        /// The creation time as the token carries it (UTC, xsd:dateTime).
        /// </summary>
        public string Created { get; private set; }

        public string PasswordDigest
        {
            get { return m_ReceivedDigest ?? GetPasswordDigest(UsernameInfo.Password); }
        }

        /// <summary>
        /// The digest this token's nonce and creation time give with the password.
        /// </summary>
        public string GetPasswordDigest(string passwordText)
        {
            byte[] created = Encoding.UTF8.GetBytes(Created);
            byte[] password = Encoding.UTF8.GetBytes(passwordText ?? string.Empty);
            byte[] input = new byte[Nonce.Length + created.Length + password.Length];
            Buffer.BlockCopy(Nonce, 0, input, 0, Nonce.Length);
            Buffer.BlockCopy(created, 0, input, Nonce.Length, created.Length);
            Buffer.BlockCopy(password, 0, input, Nonce.Length + created.Length, password.Length);
            using (var sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(input));
            }
        }

        public override string Id => m_Id;

        public override ReadOnlyCollection<SecurityKey> SecurityKeys => new ReadOnlyCollection<SecurityKey>(new SecurityKey[0]);

        public override DateTime ValidFrom => m_EffectiveTime;

        public override DateTime ValidTo => DateTime.MaxValue;
    }
}
