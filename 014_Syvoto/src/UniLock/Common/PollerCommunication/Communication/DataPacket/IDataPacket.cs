using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// All Datapackets require an Data Field that conatains the Data
    /// of the Packets
    /// 
    /// </summary>
    public interface IDataPacket
    {
        /// <summary>
        /// Buffer that contains all the data for the Packet
        /// </summary>
        List<byte> Data { get; }

        /// <summary>
        /// Holds the encrypted form separately from Data, so the plain bytes stay available after
        /// encryption.
        /// </summary>
        List<byte> EncryptedData { get; set; }

        /// <summary>
        /// Bytes as they go on the wire.
        /// </summary>
        IEnumerable<byte> ToEnumerable();

        /// <summary>
        /// Is Encyption Required for this Packet
        /// </summary>
        /// <returns>True if Encryption is required , false if not</returns>
        bool IsEncryptable();
    }

    public interface IDataPacketControlUnit
    {
        /// <summary>
        /// 16-bit unit address of the control unit that receives the packet.
        /// </summary>
        ushort ReceiverUnitID { get; }
    }

    public interface IDataPacketReceiver : IDataPacket
    {
        /// <summary>
        /// 16-bit length, so a string can hold at most 65535 bytes.
        /// </summary>
        ushort StringLength { get; set; }
        /// <summary>
        /// Header bytes, kept apart from the payload held in Data.
        /// </summary>
        List<byte> HeaderData { get; set; }
    }

    public interface IDataPacketReceiverProtocolV2: IDataPacketReceiver, IDataPacket
    {
        /// <summary>
        /// Change-key bytes received with the packet.
        /// </summary>
        List<byte> ChangeKey { get; }

        CommVer2Addressing CommAddress { get; }

        ProtocolV2Command Command { get; }

        /// <summary>
        /// Replaces the command decoded from the packet.
        /// </summary>
        void SetCommand(ProtocolV2Command command);
    }
}
