/*
 * Protocol contract for the connection device. It analyses packets, parses received data, and
 * builds the recovery packets, verification steps, check-unit and relay packets. It also returns
 * the packets that connect a given remote unit. Disconnect steps carry pre and post commands and
 * depend on the current ConnectStatus.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol
{
    public interface ILocalityConnectionProtocol : IPacketAnalyzer, IDataReceiveProtocol, IInvalidResponseTransmitProtocol, IInvalidResponseReceiveProtocol
    {
        IEnumerable<DataPacket.IDataPacketTransmit> GetVerificationSteps();
        DataPacket.IDataPacketTransmit GetRelayPacket(DataPacket.IDataPacketTransmit localityPacket);
        DataPacket.IDataPacketTransmit GetCheckUnitPacket();
        IEnumerable<DataPacket.IDataPacketTransmit> GetConnectRemoteUnitSteps(ILocality remoteUnit);
        IEnumerable<ICommunicationStep> GetDisconnectRemoteUnitSteps(DataPacket.ConnectStatus connectionStatus);

        void OnWaitingForPacketHandling(DataPacket.IDataPacketReceiver packet);
        void OnPacketReceivedLocality(DataPacket.IDataPacketReceiver packet);
        void OnReceiveDataFinishedLocality(string info);
    }
}
