/*
 * Builds outgoing locality packets: check unit, product name request and a relay packet that wraps
 * a control-unit packet.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface ILocalityTransmitProtocol:IInvalidResponseTransmitProtocol
    {
        IDataPacketTransmit GetCheckUnitPacket();
        IDataPacketTransmit GetRelayPacket(IDataPacketTransmit controlUnitPacket);
        IDataPacketTransmit GetProductNameRequest();
    }
}
