/*
 * Receive-side locality contract. It adds entry points for packets and end-of-receive notices from
 * the control unit, a SecurityInfoReceived event, and Release.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface ILocalityReceiveProtocol : IDataReceiveProtocol, IInvalidResponseReceiveProtocol
    {
        void OnWaitingForPacketHandling(IDataPacketReceiver packet);
        void OnPacketReceivedControlUnit(IDataPacketReceiver packet);
        void OnReceiveDataFinishedControlUnit(string text);
        event Action SecurityInfoReceived;
        void Release();
    }
}
