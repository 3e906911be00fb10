/*
 * Supplies the CV72 v1 protocol pieces: a change key generator, a V1 key selector and
 * DataPacketCryptoCV72v1. Each is created on its first request and then reused from fields of
 * EncryptionFactoryBase. The selector is built from the security data's key string, which is read
 * once on that first request. Current keys always go through the selector.
 */
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto
{
    public class EncryptionFactoryCV72v1:EncryptionFactoryBase, IEncryptionFactory
    {
        /// <summary>
        /// May be null; GetEncryptionKeySelecter then builds its keys from an empty string.
        /// </summary>
        private ISecurityV1Data m_SecurityData;

        public EncryptionFactoryCV72v1(ISecurityV1Data securityData)
        {
            m_SecurityData = securityData;
        }

        public IChangeKeyGenerator GetChangeKeyGenerator()
        {
            if (m_ChangeKeyGenerator == null)
            {
                m_ChangeKeyGenerator = new ChangeKeyGenerator();
            }
            return m_ChangeKeyGenerator;
        }

        public IEncryptionKeySelector GetEncryptionKeySelecter()
        {
            if (m_EncryptionKeySelecter == null)
            {
                string encryptionKeyString = string.Empty;
                if (m_SecurityData != null)
                {
                    encryptionKeyString = m_SecurityData.EncryptionKeyString;
                }
                // Later changes to EncryptionKeyString are not seen, since the selector is cached
                // from here on.
                m_EncryptionKeySelecter = new EncryptionKeySelectorV1(new EncryptionKeysV1(encryptionKeyString));
            }
            return m_EncryptionKeySelecter;
        }

        public IEncryptionKeys GetCurrentEncryptionKeys()
        {
            return GetEncryptionKeySelecter().GetCurrentEncryptionKeys();
        }

        public IDataPacketCrypto GetDataPacketCrypto()
        {
            if (m_DataPacketCrypto == null)
            {
                // Passing this lets the crypto object read keys back through
                // GetCurrentEncryptionKeys.
                m_DataPacketCrypto = new DataPacketCryptoCV72v1(this);
            }
            return m_DataPacketCrypto;
        }
    }
}
