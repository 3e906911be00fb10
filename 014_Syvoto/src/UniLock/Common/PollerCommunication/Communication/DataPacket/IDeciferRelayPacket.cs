using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Interface that the DataPacket is Derived For
    /// </summary>
    public interface IDeciferRelayPacket
    {
        /// <summary>
        /// Decrypts a relayed packet with the given keys and returns the payload.
        /// </summary>
        IEnumerable<byte> Decifer(IDataPacketReceiver packet, IEncryptionKeys encryptionKeys);
    }
}
