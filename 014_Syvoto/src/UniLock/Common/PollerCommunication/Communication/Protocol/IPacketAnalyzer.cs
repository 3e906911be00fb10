/*
 * Declares yes/no checks on data packets. They test whether a received packet matches the
 * transmitted one, whether a packet is a relay, a NACK or a communication failure, and whether
 * packets use the current protocol.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol
{
  public interface IPacketAnalyzer
  {
    bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket);
    bool IsRelayPacket(IDataPacket packet);
    bool IsPacketNack(IDataPacket packet);
    bool IsPacketNackAndHandleAsExpected(IDataPacket packet);
    bool IsCommunicationFailed(IDataPacket packet);
    bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit packet, IDataPacketReceiver receivedPacket);
    bool IsPacketUsingCurrentProtocol(IDataPacket packet);
  }
}
