using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Interface that the DataPacket is Derived For
    /// </summary>
    public interface IDeciferResponsePacket
    {
        /// <summary>
        /// Turns a received packet into a response object.
        /// </summary>
        IResponsePacket Decipher(IDataPacketReceiver packet);
    }
}
