/*
 * Supplies the protocol V2 pieces: a change key generator, an EncryptionKeySelectorV2 and
 * DataPacketCryptoProtocolV2. Each is created lazily once and kept in EncryptionFactoryBase
 * fields. Unlike the CV72 v1 factory, the selector receives the security data object itself rather
 * than a string read from it.
 */
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto
{
    public class EncryptionFactoryV2:EncryptionFactoryBase, IEncryptionFactory
    {
        private readonly ISecurityV2Data m_SecurityData;

        public EncryptionFactoryV2(ISecurityV2Data securityData)
            : base()
        {
            m_SecurityData = securityData;
        }


        public IChangeKeyGenerator GetChangeKeyGenerator()
        {
            if(m_ChangeKeyGenerator==null)
            { m_ChangeKeyGenerator = new ChangeKeyGenerator(); }
            return m_ChangeKeyGenerator;
        }

        public IEncryptionKeySelector GetEncryptionKeySelecter()
        {
            if (m_EncryptionKeySelecter == null)
            {
                m_EncryptionKeySelecter = new EncryptionKeySelectorV2(m_SecurityData, null);
            }
            return m_EncryptionKeySelecter;
        }

        /// <summary>
        /// Virtual, so a subclass can change which keys DataPacketCryptoProtocolV2 sees; that class
        /// asks for them on every packet.
        /// </summary>
        public virtual IEncryptionKeys GetCurrentEncryptionKeys()
        {
            return GetEncryptionKeySelecter().GetCurrentEncryptionKeys();
        }

        public IDataPacketCrypto GetDataPacketCrypto()
        {
            if (m_DataPacketCrypto == null)
            {
                // Passing this ties the crypto object's key lookups to this factory, including any
                // override of GetCurrentEncryptionKeys.
                m_DataPacketCrypto = new DataPacketCryptoProtocolV2(this);
            }
            return m_DataPacketCrypto;
        }
    }
}
