namespace Syvoto.SharedLibrary.Crypto.EncryptionKeys
{
    /// <summary>
    /// The two keys a data packet is encrypted and checksummed with.
    /// </summary>
    public interface IEncryptionKeys
    {
        byte[] KeyForEncryption { get; }

        byte[] KeyForChecksum { get; }
    }

    /// <summary>
    /// Protocol version 2 keys, which also carry the encryption mode sent with a packet.
    /// </summary>
    public interface IEncryptionKeysV2 : IEncryptionKeys
    {
        EncryptionModeV2 Mode { get; set; }
    }

    public enum EncryptionModeV2 : byte
    {
        Unknown = 0
    }

    /// <summary>
    /// A stored protocol version 2 encryption key: encryption key, checksum key and key ID.
    /// </summary>
    public interface IEncryptionKey : IEncryptionKeys
    {
        byte[] ID { get; }

        bool HasValue();

        IEncryptionKey Clone();

        /// <summary>
        /// Encryption key, checksum key and ID as one hex string (72 characters).
        /// </summary>
        string ToHexString();
    }
}
