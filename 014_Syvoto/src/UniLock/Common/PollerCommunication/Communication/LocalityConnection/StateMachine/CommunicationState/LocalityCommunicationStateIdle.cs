using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    /// <summary>
    /// Class: LocalityCommunicationStateIdle
    /// Start state of a communication and must be always reached at end of
    /// a communication.
    /// </summary>
    public class LocalityCommunicationStateIdle : LocalityCommunicationStateBase, ILocalityCommunicationState
    {
        /// <summary>
        /// A new Idle state resets the attempt counter, so every exchange starts counting from
        /// zero.
        /// </summary>
        public LocalityCommunicationStateIdle(ICommunicationContext communicationContext) :
            base(communicationContext)
        {
            communicationContext.AttempNo = 0;
        }

        public override LocalityCommunicationStateEnum State
        {
            get { return LocalityCommunicationStateEnum.Idle; }
        }

        /// <summary>
        /// Idle is the only state shown that accepts Transmit; Receiving and EmptyBuffer throw.
        /// </summary>
        public override void Transmit(IDataPacketTransmit dataPacket)
        {
            base.Transmit(dataPacket);
            GoToTransmitting(dataPacket); 
        }
    }
}
