using System;
using System.Linq;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter
{
    /// <summary>
    /// Protocol version 2 key selector. It keeps what the unit last reported (public key, time
    /// code, key IDs) beside the server's security data: packets are encrypted with the server's
    /// key while the unit holds that key (or has not reported yet), else with the empty key,
    /// which leaves them unencrypted.
    /// </summary>
    public class EncryptionKeySelectorV2 : IEncryptionKeySelectorV2
    {
        private readonly object m_Lock = new object();
        private byte[] m_PublicKey;
        private DateTime? m_TimeCode;
        private DateTime m_TimeCodeReceived;
        private byte[] m_EncryptionKeyIDFromUnit;
        private byte[] m_AccessKeyIDFromUnit;

        public EncryptionKeySelectorV2(ISecurityV2Data securityData, ISecurityV2IDs keyIDsFromUnit)
        {
            SecurityData = securityData;
            if (keyIDsFromUnit != null)
            {
                SetKeyIDsFromUnit(keyIDsFromUnit);
            }
        }

        public ISecurityV2Data SecurityData { get; set; }

        /// <summary>
        /// The public key the unit last reported (empty before it has reported).
        /// </summary>
        public byte[] PublicKey
        {
            get { lock (m_Lock) { return (byte[])(m_PublicKey ?? new byte[0]).Clone(); } }
        }

        public void SetPublicKey(byte[] publicKey)
        {
            lock (m_Lock)
            {
                m_PublicKey = (byte[])publicKey?.Clone();
            }
        }

        /// <summary>
        /// The unit's time code: 4 bytes, big-endian seconds since 1970.
        /// </summary>
        public void SetTimeCode(byte[] timeCode)
        {
            lock (m_Lock)
            {
                m_TimeCode = (timeCode != null && timeCode.Length == 4) ? DatetimeExtensions.UnixTimeToDateTime(ArrayExtensions.FromBigEndian(timeCode)) : null;
                m_TimeCodeReceived = DateTime.UtcNow;
            }
        }

        public void SetKeyIDsFromUnit(ISecurityV2IDs keyIDs)
        {
            lock (m_Lock)
            {
                m_EncryptionKeyIDFromUnit = (byte[])keyIDs?.EncryptionKeyID?.Clone();
                m_AccessKeyIDFromUnit = (byte[])keyIDs?.AccessKeyID?.Clone();
            }
        }

        /// <summary>
        /// The unit's clock now: its last time code moved on by the time passed since it came.
        /// Null before the unit has sent one.
        /// </summary>
        public DateTime? GetTimeCodeWithOffset()
        {
            lock (m_Lock)
            {
                return m_TimeCode?.Add(DateTime.UtcNow - m_TimeCodeReceived);
            }
        }

        public bool HasEncryptionKey()
        {
            lock (m_Lock)
            {
                return HasValue(m_EncryptionKeyIDFromUnit);
            }
        }

        public bool IsEncryptionKeyWrong()
        {
            lock (m_Lock)
            {
                return HasValue(m_EncryptionKeyIDFromUnit) && !m_EncryptionKeyIDFromUnit.SequenceEqual(SecurityData?.EncryptionKey?.ID ?? new byte[0]);
            }
        }

        public bool HasAccessCode()
        {
            lock (m_Lock)
            {
                return HasValue(m_AccessKeyIDFromUnit);
            }
        }

        public bool IsAccessCodeWrong()
        {
            lock (m_Lock)
            {
                return HasValue(m_AccessKeyIDFromUnit) && !m_AccessKeyIDFromUnit.SequenceEqual(SecurityData?.AccessCode?.ID ?? new byte[0]);
            }
        }

        public IEncryptionKeys GetCurrentEncryptionKeys()
        {
            var encryptionKey = SecurityData?.EncryptionKey;
            lock (m_Lock)
            {
                // Before the unit has reported its key ID the server's key is used; afterwards only
                // while the unit holds that same key.
                bool unitHoldsKey = (m_EncryptionKeyIDFromUnit == null) || (encryptionKey != null && m_EncryptionKeyIDFromUnit.SequenceEqual(encryptionKey.ID));
                if (encryptionKey != null && encryptionKey.HasValue() && unitHoldsKey)
                {
                    return encryptionKey;
                }
            }
            return new EncryptionKey();
        }

        private static bool HasValue(byte[] id)
        {
            return id != null && id.Any(b => b != 0);
        }
    }
}
