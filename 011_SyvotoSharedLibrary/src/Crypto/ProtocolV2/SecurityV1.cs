/*
 * Holds the single protocol-V1 security value, the key string IPKrypteringsnoegle, which
 * EncryptionKeyString exposes read-only. Equality, presence checks and copying all act on that one
 * string.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.SharedLibrary.Crypto.ProtocolV2
{
    public class SecurityV1 : ISecurityV1
    {
        public SecurityV1()
        {
            IPKrypteringsnoegle = string.Empty;
        }

        private SecurityV1(SecurityV1 source)
        {
            Fill(source);
        }

        #region ISecurity

        public bool Equals(ISecurity other)
        {
            // Any ISecurity that is not an ISecurityV1 compares unequal; otherwise only the key
            // strings are compared.
            if (other as ISecurityV1 == null)
            {
                return false;
            }

            return IPKrypteringsnoegle == (other as ISecurityV1).IPKrypteringsnoegle;
        }

        public ISecurity Clone()
        {
            return new SecurityV1(this);
        }

        /// <summary>
        /// Copies only from a SecurityV1; any other ISecurity, including another ISecurityV1 type,
        /// leaves this object unchanged.
        /// </summary>
        public void Fill(ISecurity security)
        {
            var source = security as SecurityV1;

            if (source == null)
            {
                return;
            }

            IPKrypteringsnoegle = source.IPKrypteringsnoegle;
        }

        public bool HasEncryptionCode()
        {
            // A null or empty key counts as having no encryption code.
            return !string.IsNullOrEmpty(IPKrypteringsnoegle);
        }

        public bool HasAccessCode()
        {
            // V1 carries no access code, so this is false for every instance.
            return false;
        }

        #endregion

        #region ISecurityV1

        public string IPKrypteringsnoegle { get; set; }

        #endregion

        #region ISecurityV1Data

        public string EncryptionKeyString
        {
            get { return IPKrypteringsnoegle; }
        }
        #endregion
    }
}
