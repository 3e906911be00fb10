/*
 * Holds two 16-byte keys, one for encryption and one for checksums, plus a mode that starts as
 * Unknown. Both setters silently ignore arrays of any other length, and both getters return the
 * stored array itself, so writes through it change the key.
 */
namespace Syvoto.SharedLibrary.Crypto.EncryptionKeys
{
    public class EncryptionKeysV2 : IEncryptionKeysV2, IEncryptionKeys
    {
        private byte[] m_EncryptionHi;
        private byte[] m_EncryptionLo;

        public EncryptionKeysV2()
        {
            this.Mode = EncryptionModeV2.Unknown;
            this.m_EncryptionHi = new byte[16];
            this.m_EncryptionLo = new byte[16];
        }

        public EncryptionModeV2 Mode { get; set; }

        public byte[] KeyForEncryption
        {
            get => this.m_EncryptionHi;
            set
            {
                if (value.Length != 16)
                    return;
                this.m_EncryptionHi = value;
            }
        }

        public byte[] KeyForChecksum
        {
            get => this.m_EncryptionLo;
            set
            {
                if (value.Length != 16)
                    return;
                this.m_EncryptionLo = value;
            }
        }
    }
}
