/*
 * Tracks the encryption state reported by a protocol's response events and turns it into
 * communication statuses for the communication handler. Event handlers wired by HookEvents record
 * the latest EncryptionStatus, update the encryption fields of the handler's live data and set the
 * locality connection's busy flag. CheckForInvalidResponses later reads that status, and Handle
 * dispatches an invalid status to virtual hooks that subclasses override. The status persists
 * until a ValidEncryption event or ResetEncryptionStatus sets it back to OK.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class InvalidResponseHandler : IInvalidResponseHandler
    {
        /// <summary>
        /// Guards Handle against nested calls: while a hook runs, a reentrant Handle call returns
        /// without doing anything.
        /// </summary>
        private bool m_TransmitInProgress;
        protected ICommunicationHandler m_CommunicationHandler;

        /// <summary>
        /// Cast with as, so it is null unless the handler's live data implements
        /// IEncryptionUnitLiveData; the invalid-key, BCC and valid-encryption event handlers
        /// dereference it.
        /// </summary>
        private IEncryptionUnitLiveData LiveData => m_CommunicationHandler.LiveData as IEncryptionUnitLiveData;

        public InvalidResponseHandler(ICommunicationHandler communicationHandler)
        {
            m_CommunicationHandler = communicationHandler;
            EncryptionStatus = EncryptionStatus.OK;
            m_TransmitInProgress = false;
        }

        private EncryptionStatus EncryptionStatus { get; set; }
        /// <summary>
        /// Only InvalidTime, InvalidAccessKey and InvalidEncryptionKey reach a hook; any other
        /// status only sets and clears the guard flag.
        /// </summary>
        public void Handle(CommunicationStatus result)
        {
            if (m_TransmitInProgress)
                return;

            m_TransmitInProgress = true;

            switch (result)
            {
                case CommunicationStatus.InvalidTime:
                    DebugInfo.AddMethodInfo(result.ToString(), true);
                    HandleInvalidTimeFrame();
                    break;

                case CommunicationStatus.InvalidAccessKey:
                    DebugInfo.AddMethodInfo(result.ToString(), true);
                    HandleInvalidAccessKey();
                    break;

                case CommunicationStatus.InvalidEncryptionKey:
                    DebugInfo.AddMethodInfo(result.ToString(), true);
                    HandleInvalidEncryptionKey();
                    break;
            }

            m_TransmitInProgress = false;
        }

        /// <summary>
        /// Maps the stored status to a communication status: InvalidBCC to InvalidBcc,
        /// InvalidTimeframe to InvalidTime, the two key errors to their namesakes, and OK or any
        /// other value to Ready. It only reads the state and does not reset it.
        /// </summary>
        public CommunicationStatus CheckForInvalidResponses()
        {
            CommunicationStatus result;
            EncryptionStatus status = EncryptionStatus;
            DebugInfo.AddMethodInfoWithCaller(status.ToString(), true);

            result = CommunicationStatus.Ready;
            status = EncryptionStatus;
            switch (status)
            {
                case EncryptionStatus.InvalidBCC:
                    result = CommunicationStatus.InvalidBcc;
                    break;
                case EncryptionStatus.InvalidTimeframe:
                    result = CommunicationStatus.InvalidTime;
                    break;
                case EncryptionStatus.InvalidEncryptionKey:
                    result = CommunicationStatus.InvalidEncryptionKey;
                    break;
                case EncryptionStatus.InvalidAccessKey:
                    result = CommunicationStatus.InvalidAccessKey;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Callbacks stop only when UnhookEvents is called with the same protocol instance; both
        /// methods ignore a null protocol.
        /// </summary>
        public void HookEvents(IInvalidResponseReceiveProtocol protocol)
        {
            if (protocol == null)
                return;

            protocol.InvalidBCC += OnInvalidBCC;
            protocol.InvalidTimeframe += OnInvalidTimeframe;
            protocol.InvalidAccessKey += OnInvalidAccessKey;
            protocol.InvalidEncryptionKey += OnInvalidEncryptionKey;
            protocol.CV72Busy += Protocol_CV72Busy;
            protocol.ValidEncryption += OnValidEncryption;
            protocol.UnknownCommand += OnUnknownCommand;
        }

        public void UnhookEvents(IInvalidResponseReceiveProtocol protocol)
        {
            if (protocol == null)
                return;

            protocol.InvalidBCC -= OnInvalidBCC;
            protocol.InvalidTimeframe -= OnInvalidTimeframe;
            protocol.InvalidAccessKey -= OnInvalidAccessKey;
            protocol.InvalidEncryptionKey -= OnInvalidEncryptionKey;
            protocol.CV72Busy -= Protocol_CV72Busy;
            protocol.ValidEncryption -= OnValidEncryption;
            protocol.UnknownCommand -= OnUnknownCommand;
        }

        public void ResetEncryptionStatus()
        {
            EncryptionStatus = EncryptionStatus.OK;
        }

        protected void HandleTransmit(IDataPacketTransmit packet)
        {
            m_CommunicationHandler.HandleTransmit(packet);
        }

        private void OnInvalidTimeframe()
        {
            DebugInfo.AddMethodInfo("", true);
            EncryptionStatus = EncryptionStatus.InvalidTimeframe;
        }

        /// <summary>
        /// A BCC error is recorded in live data as an invalid encryption key, the same value
        /// OnInvalidEncryptionKey writes.
        /// </summary>
        private void OnInvalidBCC()
        {
            DebugInfo.AddMethodInfo("", true);
            EncryptionStatus = EncryptionStatus.InvalidBCC;
            LiveData.EncryptionKeyStatus = Types.DataContracts.EventObjects.EncryptionStatusValue.InvalidEncryptionKey;
            m_CommunicationHandler.GetFactory().GetLocalityConnection().IsConnectionBusy = false;
        }

        private void OnInvalidAccessKey()
        {
            DebugInfo.AddMethodInfo("", true);
            EncryptionStatus = EncryptionStatus.InvalidAccessKey;
            LiveData.AccessCodeStatus = Types.DataContracts.EventObjects.EncryptionStatusValue.InvalidEncryptionKey;
            m_CommunicationHandler.GetFactory().GetLocalityConnection().IsConnectionBusy = false;
        }

        private void OnInvalidEncryptionKey()
        {
            DebugInfo.AddMethodInfo("", true);
            EncryptionStatus = EncryptionStatus.InvalidEncryptionKey;
            LiveData.EncryptionKeyStatus = Types.DataContracts.EventObjects.EncryptionStatusValue.InvalidEncryptionKey;
            m_CommunicationHandler.GetFactory().GetLocalityConnection().IsConnectionBusy = false;
        }

        /// <summary>
        /// Stops sending and marks the connection busy while leaving status and live data
        /// unchanged; the BCC, key and valid-encryption events clear the busy flag again.
        /// </summary>
        private void Protocol_CV72Busy()
        {
            m_CommunicationHandler.StopSending();
            m_CommunicationHandler.GetFactory().GetLocalityConnection().IsConnectionBusy = true;
        }

        private void OnValidEncryption()
        {
            DebugInfo.AddMethodInfo("", true);
            EncryptionStatus = EncryptionStatus.OK;
            LiveData.UpdateValidEncryptionStatus();
            m_CommunicationHandler.GetFactory().GetLocalityConnection().IsConnectionBusy = false;
        }

        private void OnUnknownCommand()
        {
            DebugInfo.AddMethodInfo("", true);
        }

        /// <summary>
        /// Empty by default; Handle calls these hooks so that a subclass can react, and the
        /// subclass may use HandleTransmit to send a packet.
        /// </summary>
        protected virtual void HandleInvalidAccessKey()
        {
        }

        protected virtual void HandleInvalidTimeFrame()
        {
        }

        protected virtual void HandleInvalidEncryptionKey()
        {
        }

        /// <summary>
        /// Lets subclasses test whether the recorded status is OK, as it is initially and after a
        /// reset or a valid-encryption event.
        /// </summary>
        protected bool IsEncryptionStatusOK()
        {
            return EncryptionStatus == EncryptionStatus.OK;
        }
    }
}
