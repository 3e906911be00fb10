/*
 * Supplies one consistent set of crypto parts for the packet path: a change-key generator, a key
 * selector, the current encryption keys and the packet encryptor.
 */
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    public interface IEncryptionFactory
    {
        IChangeKeyGenerator GetChangeKeyGenerator();
        IEncryptionKeySelector GetEncryptionKeySelecter();
        IEncryptionKeys GetCurrentEncryptionKeys();
        IDataPacketCrypto GetDataPacketCrypto();
    }
}
