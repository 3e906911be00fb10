/*
 * Drains leftover input after a call, then returns the context to Idle. While in this state,
 * transmits are refused with an InvalidOperationException and received packets are only logged.
 * Each finished packet handling moves to a fresh EmptyBuffer state or to Idle, depending on
 * whether input remains. End-of-data and checksum-error events switch to Idle only once the input
 * buffer is empty. Every such switch keeps the CallStatus already on the context.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState
{
    /// <summary>
    /// Class: LocalityCommunicationStateEmptyInbuffer
    /// State is used when the input buffer is read to clear.
    /// State is updated to "Idle" when the input buffer has reported that it is empty
    /// </summary>
    public class LocalityCommunicationStateEmptyInbuffer : LocalityCommunicationStateBase, ILocalityCommunicationState
    {
        /// <summary>
        /// The input count is logged only when the context is the concrete
        /// CommunicationStateMachine, because GetInBufferCount is reached through that type.
        /// </summary>
        public LocalityCommunicationStateEmptyInbuffer(ICommunicationContext communicationContext) :
            base(communicationContext)
        {
            if (m_CommunicationContext is CommunicationStateMachine)
            {
                var text = GetLocalityName() + ": Inbuffer count is " + ((CommunicationStateMachine)m_CommunicationContext).GetInBufferCount() + ". ";
                DebugInfo.AddMethodInfo(text);
                AddTextToTimeLogger(text);
            }
        }

        public override LocalityCommunicationStateEnum State
        {
            get { return LocalityCommunicationStateEnum.EmptyBuffer; }
        }

        public override void Transmit(IDataPacketTransmit dataPacket)
        {
            base.Transmit(dataPacket);
            // If somebody is trying it should fail !!!
            throw new System.InvalidOperationException("Transmit is not allowed, when Emptying Inbuffer: " + ToString() + ", " + GetTransmitPacketInfo(dataPacket));
        }

        /// <summary>
        /// Stamps the receive time through the base, then only logs. The packet is neither checked
        /// nor passed on.
        /// </summary>
        public override void PackageReceived(IDataPacketReceiver dataPacket)
        {
            base.PackageReceived(dataPacket);

            // Just log, because we are clearing the buffer/inbuffer
            var text = GetLocalityName() + ": Package received when emptying inbuffer: " + dataPacket + ". " +
                       "Inbuffer count is " + ((CommunicationStateMachine)m_CommunicationContext).GetInBufferCount() + ". ";

            AddTextToTimeLogger(text);
            DebugInfo.AddMethodInfo(text);
        }

        /// <summary>
        /// Passes the context's current CallStatus back in, so the status stored on entering this
        /// state carries over.
        /// </summary>
        public override void PackageHandlingDone(string text = "")
        {
            base.PackageHandlingDone(text);

            if (m_CommunicationContext is CommunicationStateMachine)
            {
                var infoText = GetLocalityName() + ": Package Handling Done when emptying inbuffer: " + text +
                               ". Inbuffer count is " + ((CommunicationStateMachine)m_CommunicationContext).GetInBufferCount() + ". ";
                AddTextToTimeLogger(infoText);
                DebugInfo.AddMethodInfo(infoText);
            }

            // While input remains, a new EmptyInbuffer object replaces this one. This object may
            // change state only once, and the new one can handle the next packet.
            GoToEmptyInbufferOrIdle(m_CommunicationContext.CallStatus);
        }

        public override void HandleDataStringEndReached()
        {
            base.HandleDataStringEndReached();

            GotoIdleIfInbufferIsEmpty();
        }

        public override void HandlePacketWithChecksumErrorReceived()
        {
            base.HandlePacketWithChecksumErrorReceived();

            GotoIdleIfInbufferIsEmpty();
        }

        /// <summary>
        /// When data remains, the state is left as it is and only logs the count. A later event
        /// repeats the check.
        /// </summary>
        private void GotoIdleIfInbufferIsEmpty()
        {
            if (!m_CommunicationContext.HasInbufferData())
            {
                DebugInfo.AddMethodInfo(GetLocalityName() + ": Empty Inbuffer aborted. Goto Idle");
                GoToIdle(m_CommunicationContext.CallStatus);
            }
            else
            {
                var text = GetLocalityName() + ": Inbuffer not empty. " +
                           "Inbuffer count is " + ((CommunicationStateMachine)m_CommunicationContext).GetInBufferCount() + ". ";
                DebugInfo.AddMethodInfo(text);
                AddTextToTimeLogger(text);
            }
        }
    }
}
