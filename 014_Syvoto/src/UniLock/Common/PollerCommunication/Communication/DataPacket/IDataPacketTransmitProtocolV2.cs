/*
 * Adds a writable network ID, the change-key bytes and a check of whether a received
 * ProtocolV2Command answers the packet.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public interface IDataPacketTransmitProtocolV2 : IDataPacketTransmit, IDataPacket
    {
        ushort NetID { get; set; }
        List<byte> ChangeKeyBytes { get; }
        bool IsExpectedResponse(ProtocolV2Command command);
    }
}
