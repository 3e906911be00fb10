using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Every DataPacket for the Serial Protocol can require to response
    /// from the cintrol unit
    /// 
    /// </summary>
    public interface IDataPacketTransmit : IDataPacket
    {
        /// <summary>
        /// ushort delay between retries.
        /// </summary>
        ushort RetryDelay { get; set; }
        /// <summary>
        /// Retries allowed before the unit is treated as offline. Being a byte, this is at most
        /// 255.
        /// </summary>
        byte RetriesBeforeOffline { get; set; }
        IDataPacketTransmit Packet { get; set; }

        /// <summary>
        /// Keys used to encrypt this packet.
        /// </summary>
        IEncryptionKeys EncryptionKeys { get; }

        /// <summary>
        /// Single-byte form of the command code. 16-bit V2 codes cannot fit in one byte.
        /// </summary>
        byte CommandAsByte { get; }

        /// <summary>
        /// Is the Data Packet expecting an response
        /// </summary>
        /// <returns></returns>
        bool HasExpectedResponse();

        /// <summary>
        /// Is there delay required on sequencer/dialoguePare, even when there is not expected resonse
        /// 
        /// </summary>
        /// <returns></returns>
        bool RequiresDelayOnNoResponse { get; }

        /// <summary>
        /// Returns the Data Length of the unencrypted data
        /// </summary>
        /// <returns></returns>
        int GetUnencryptedDataLength();

        /// <summary>
        /// Whether a missing reply still counts as a completed exchange.
        /// </summary>
        bool AcceptNoResponse();
    }
}
