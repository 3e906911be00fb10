/*
 * Shared data the states work on: the settable current state, the packet in flight with its
 * attempt number, the call status, the locality name and whether data came from the expected unit.
 * It also answers whether a transmit is in progress, whether the inbuffer has data and whether the
 * state is idle.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine
{
    /// <summary>
    /// Context for the communication commands.
    /// 
    /// </summary>
    public interface ICommunicationContext
    {
        IPollerDriverFactory Factory { get; }

        ILocalityCommunicationState State { get; set; }

        IDataPacketTransmit TransmittedPacket { get; set; }

        int AttempNo { get; set; }

        bool IsTransmitInProgress { get; }

        CommunicationStatus CallStatus { get; set; }

        string LocalityName { get; }

        bool DataReceivedFromExpectedUnit { get; set; }

        bool HasInbufferData();

        void ClearTransmittedPacket();

        bool IsStateIdle();
    }
}
