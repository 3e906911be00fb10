using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter
{
    /// <summary>
    /// Chooses the keys that the next packet to a unit is encrypted with.
    /// </summary>
    public interface IEncryptionKeySelector
    {
        IEncryptionKeys GetCurrentEncryptionKeys();
    }

    /// <summary>
    /// The IDs of the keys a unit reports that it holds.
    /// </summary>
    public interface ISecurityV2IDs
    {
        byte[] AccessKeyID { get; set; }

        byte[] EncryptionKeyID { get; set; }
    }

    /// <summary>
    /// Selector for units without encryption: always the empty key.
    /// </summary>
    public class EncryptionKeySelectorDummy : IEncryptionKeySelector
    {
        public IEncryptionKeys GetCurrentEncryptionKeys()
        {
            return new EncryptionKey();
        }
    }

    /// <summary>
    /// Protocol version 1 has one fixed key set per unit.
    /// </summary>
    public class EncryptionKeySelectorV1 : IEncryptionKeySelector
    {
        private readonly IEncryptionKeys m_EncryptionKeys;

        public EncryptionKeySelectorV1(IEncryptionKeys encryptionKeys)
        {
            m_EncryptionKeys = encryptionKeys;
        }

        public IEncryptionKeys GetCurrentEncryptionKeys()
        {
            return m_EncryptionKeys;
        }
    }
}
