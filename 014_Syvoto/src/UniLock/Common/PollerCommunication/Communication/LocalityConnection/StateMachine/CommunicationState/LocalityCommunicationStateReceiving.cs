using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    public class LocalityCommunicationStateReceiving : LocalityCommunicationStateBase, ILocalityCommunicationState
    {
        public LocalityCommunicationStateReceiving(ICommunicationContext communicationContext) :
            base(communicationContext)
        {
            m_CommunicationContext = communicationContext;
        }

        public override LocalityCommunicationStateEnum State
        {
            get { return LocalityCommunicationStateEnum.Receiving; }
        }

        /// <summary>
        /// Sending is refused while a reply is still being received.
        /// </summary>
        public override void Transmit(IDataPacketTransmit dataPacket)
        {
            base.Transmit(dataPacket);
            // If somebody is trying it should fail !!!
            throw new System.InvalidOperationException("Transmit is not allowed, when transmit is in progress: " + ToString() + ", " + GetTransmitPacketInfo(dataPacket));
        }

        /// <summary>
        /// Only one receive may be handled at a time; a second package before PackageHandlingDone
        /// is treated as an error.
        /// </summary>
        public override void PackageReceived(IDataPacketReceiver dataPacket)
        {
            base.PackageReceived(dataPacket);

            // How did we get here?
            // Possibilities:
            // programming error or a received package that was not handled
            throw new System.InvalidOperationException("Receive package is not allowed, while another receive is in progress." + ToString());
        }

        public override void PackageHandlingDone(string text = "")
        {
            base.PackageHandlingDone(text);

            // We are either done with the last expected package or there was some unexpected data 
            // in the inbuffer that has been handled, or just discarded
            ExpectedPackageHandlingDone();
        }

        /// <summary>
        /// Ends the exchange with Ready and passes through EmptyBuffer when leftover data is in the
        /// inbuffer.
        /// </summary>
        private void ExpectedPackageHandlingDone()
        {
            // Nothing more should be done
            // Empty the inbuffer to allow the COM events again
            // If inbuffer is empty goto the idle state
            GoToEmptyInbufferOrIdle(CommunicationStatus.Ready);
        }
    }
}
