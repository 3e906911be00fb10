using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// Base class to handle the encryption setup of a product
    /// </summary>
    public class EncryptionFactoryBase
    {
        /// <summary>
        /// Change key generator for protocol V2
        /// </summary>
        protected IChangeKeyGenerator m_ChangeKeyGenerator;

        /// <summary>
        /// Pointer to object which returns encryption keys to use for transmission and reception
        /// </summary>
        protected IEncryptionKeySelector m_EncryptionKeySelecter;

        /// <summary>
        /// Pointer to encryption/decryption interface object
        /// </summary>
        protected IDataPacketCrypto m_DataPacketCrypto;
    }
}
