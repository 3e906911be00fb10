/*
 * One state of the connection state machine. Each state answers transmits, received packets,
 * handling done, aborts, the end of a data string, checksum errors and Stop, and it reports its
 * LocalityCommunicationStateEnum value and whether it is stopped.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    public interface ILocalityCommunicationState
    {
        LocalityCommunicationStateEnum State { get; }

        void Transmit(IDataPacketTransmit dataPacket);

        void PackageReceived(IDataPacketReceiver dataPacket);

        void Start();

        void Wait();
        void PackageHandlingDone(string text="");
        void OnConnectionAborted();

        void Stop();
        bool IsStopped { get; }
        void HandleDataStringEndReached();

        void HandlePacketWithChecksumErrorReceived();
        void StateIsChanged();
    }
}
