/*
 * Supplies no key handling for a product without encryption. The key generator, key selector and
 * current keys are all null, and packet crypto is a pass-through object.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// Dummy class for a product that does not handle encryption
    /// </summary>
    public class EncryptionFactoryDummy : EncryptionFactoryBase, IEncryptionFactory
    {
        public IChangeKeyGenerator GetChangeKeyGenerator()
        {
            // Callers must check for null here and in the other two key getters before using the
            // result.
            return null;
        }


        public IEncryptionKeySelector GetEncryptionKeySelecter()
        {
            return null;
        }

        public IEncryptionKeys GetCurrentEncryptionKeys()
        {
            return null;
        }

        public IDataPacketCrypto GetDataPacketCrypto()
        {
            // Returns a new pass-through object on each call; its Encrypt and Decrypt report
            // success without touching the packet.
            return new DataPacketCryptoDummy();
        }
    }
}
