/*
 * Entry point to the connection state machine. Callers transmit packets and pass in received
 * packets and notices of handling done, aborts, the end of a data string and checksum errors. Stop
 * takes the caller's name.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine
{
    public interface ICommunicationStateMachine
    {
        CommunicationStatus Transmit(IDataPacketTransmit packet);
        void WaitForPackageHandling(IDataPacketReceiver dataPacket);
        void PackageReceived(IDataPacketReceiver dataPacket);
        void PackageHandlingDone(string text);
        void OnConnectionAborted();
        void Stop(string caller);

        void HandleDataStringEndReached();
        void HandlePacketWithChecksumErrorReceived();
    }
}
