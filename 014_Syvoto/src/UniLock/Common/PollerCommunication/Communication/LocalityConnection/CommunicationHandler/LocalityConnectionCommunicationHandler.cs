/*
 * Connects to a locality by first opening a dialup unit and then a remote unit, sending packets
 * through a communication state machine and queueing the bytes the driver receives. Open prepares
 * the connection setup, opens and verifies the dialup unit (retrying verification once after a
 * close and reopen), checks encryption, and then transmits the protocol's remote-unit connect
 * steps. If any of this fails, it closes everything and rethrows. Every packet goes through
 * HandleTransmit, which hands it to the state machine and, on Ready, lets the invalid-response
 * handler recheck the result. Driver data and end-of-string markers are enqueued and a lazily
 * created queue reader is notified, but the flow back into the state machine only works after
 * HookEvents has wired it; UnhookEvents reverses that wiring.
 */
using System;
using System.Collections.Generic;
using PollerCommunication.Communication.Locality.Protocol;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler
{
    /// <summary>
    /// Subclasses can override dialup and remote-unit opening and closing, per-packet
    /// initialisation, polling-result handling and the firmware methods.
    /// </summary>
    public class LocalityConnectionCommunicationHandler : ILocalityConnectionCommunicationHandler, ICommunicationHandlerFirmware, ICommunicationHandler
    {
        /// <summary>
        /// Raised by RaiseDataStringEndReached when the queue reader reports the end of a data
        /// string. HookEvents subscribes this handler itself, so the event is routed on to the
        /// state machine.
        /// </summary>
        public event Action DataStringEndReached;
        /// <summary>
        /// Raised with the live data once the dialup unit is open and every verification step,
        /// including a retry, has returned a valid status.
        /// </summary>
        public event Action<ILocalityConnectionLiveData> DialupUnitOpenAndVerified;
        /// <summary>
        /// Raised with the local time whenever opening or verifying the dialup unit throws anything
        /// except CloseConnectionFailedException. The exception is rethrown afterwards.
        /// </summary>
        public event Action<DateTime, ILocalityConnectionLiveData> FailedOpeningAndVerifyingDialupUnit;

        private readonly string m_Name;
        /// <summary>
        /// Cleared only by Stop. While it is false, HandleTransmit returns UnInitialized without
        /// transmitting anything.
        /// </summary>
        private bool m_Running;

        /// <summary>
        /// Null until StartReader or the ReceivedDataQueueReader property creates it, and set back
        /// to null by StopReader.
        /// </summary>
        private IReceivedDataQueueReader m_ReceivedDataQueueReader;
        /// <summary>
        /// These statuses count as a reply in verification, connect and disconnect steps.
        /// InvalidAccessKey, InvalidBcc, InvalidEncryptionKey and InvalidTime therefore let a step
        /// pass just as Ready does.
        /// </summary>
        private List<CommunicationStatus> m_ValidResponses;

        protected readonly IPollerDriverFactory m_Factory;
        protected readonly ILocalityConnectionLiveData m_LiveData;
        protected readonly ICommunicationStateMachine CommunicationStateMachine;
        /// <summary>
        /// Built with this handler. Its encryption status is reset before every transmit, and it
        /// rechecks and handles each Ready result.
        /// </summary>
        protected IInvalidResponseHandler m_InvalidResponsHandler;

        /// <summary>
        /// If liveData does not implement ILocalityConnectionLiveData, m_LiveData is null and every
        /// HandleTransmit returns UnInitialized. An empty name falls back to liveData.Name. A null
        /// name throws, because its Length is read.
        /// </summary>
        public LocalityConnectionCommunicationHandler(IPollerDriverFactory factory, ILiveData liveData, string name = "")
        {
            m_Factory = factory;
            m_LiveData = liveData as ILocalityConnectionLiveData;
            m_Running = true;
            m_Name = name;
            if (m_Name.Length == 0 && liveData != null)
            {
                m_Name = liveData.Name;
            }

            // The queue is fetched before the state machine is built, because the state machine is
            // constructed with it.
            ReceivedDataQueue = factory.GetReceivedDataQueue();

            CommunicationStateMachine = new CommunicationStateMachine(m_Factory, m_Name, ReceivedDataQueue);
            m_InvalidResponsHandler = new InvalidResponseHandler(this);
            SetValidResponses();
        }

        private void SetValidResponses()
        {
            m_ValidResponses = new List<CommunicationStatus>
                                   {
                                       CommunicationStatus.Ready,
                                       CommunicationStatus.InvalidAccessKey,
                                       CommunicationStatus.InvalidBcc,
                                       CommunicationStatus.InvalidEncryptionKey,
                                       CommunicationStatus.InvalidTime
                                   };
        }


        ILiveData ICommunicationHandler.LiveData
        {
            get
            {
                return LiveData;
            }
        }

        /// <summary>
        /// Reads the live data's name, not the m_Name given to or derived in the constructor.
        /// </summary>
        public string Name
        {
            get
            {
                return m_LiveData.Name;
            }
        }

        public ILocalityConnectionLiveData LiveData
        {
            get
            {
                return m_LiveData;
            }
        }

        public IReceivedDataQueue ReceivedDataQueue { get; private set; }

        public ControlUnitCommunicationLogger ComLogger { get; private set; }

        /// <summary>
        /// Asks the factory's locality connection on every read, so the value is never cached here.
        /// </summary>
        public ConnectStatus ConnectionStatus
        {
            get
            {
                return m_Factory.GetLocalityConnection().ConnectionStatus;
            }
        }

        public long OID { get { return m_LiveData.OID; } }

        /// <summary>
        /// Any exception from the open sequence triggers Close (remote unit, then dialup unit)
        /// before the original exception is rethrown with its stack. If Close itself throws, that
        /// exception propagates instead.
        /// </summary>
        public void Open(ILocality remoteUnit)
        {
            try
            {
                Open_exe(remoteUnit);
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>
        /// The base implementation does nothing and reports success; derived handlers supply real
        /// firmware work.
        /// </summary>
        public virtual bool InstallFirmware()
        {
            return true;
        }

        public virtual bool InstallFirmwareOnInitialConnection()
        {
            return true;
        }

        public virtual bool UploadFirmware()
        {
            return true;
        }

        public virtual bool UploadFirmwareQuickly()
        {
            return true;
        }

        /// <summary>
        /// Remote-unit disconnect steps run first. The dialup close sits in finally, so it is still
        /// attempted when the remote steps throw. If both throw, the dialup exception is the one
        /// that escapes.
        /// </summary>
        public void Close()
        {
            try
            {
                CloseConnectionRemoteUnit();
            }
            finally
            {
                CloseConnectionDialupUnit();
            }
        }

        /// <summary>
        /// Idempotent. The reader is created once, and its end-of-string event is forwarded through
        /// RaiseDataStringEndReached.
        /// </summary>
        public void StartReader()
        {
            if (m_ReceivedDataQueueReader == null)
            {
                m_ReceivedDataQueueReader = new ReceivedDataQueueReader(m_Factory, m_Name);
                m_ReceivedDataQueueReader.DataStringEndReached += RaiseDataStringEndReached;
            }
        }

        /// <summary>
        /// Unsubscribes before releasing, so the reader cannot raise this handler's event during or
        /// after Release. Any exception is swallowed.
        /// </summary>
        public void StopReader()
        {
            try
            {
                if (m_ReceivedDataQueueReader != null)
                {
                    m_ReceivedDataQueueReader.DataStringEndReached -= RaiseDataStringEndReached;
                    m_ReceivedDataQueueReader.Release();
                    m_ReceivedDataQueueReader = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order: release the factory, cancel the connection, clear m_Running, then stop the state
        /// machine. From then on, transmits return UnInitialized.
        /// </summary>
        public void Stop(string info = "")
        {
            m_Factory.Release();
            m_Factory.GetLocalityConnection().CancelConnection();
            m_Running = false;
            CommunicationStateMachine.Stop(DebugInfo.GetMethodInfo(info));
        }

        /// <summary>
        /// Stops the reader and removes every event subscription, but leaves the connection state
        /// alone; Close or Stop handle that.
        /// </summary>
        public void Release()
        {
            StopReader();
            UnhookEvents();
        }

        /// <summary>
        /// Driver callback wired by HookPollerConnectionEvents. Data is enqueued first and the
        /// reader notified second; the property getter creates the reader if needed. Exceptions are
        /// traced, not passed back to the driver.
        /// </summary>
        public void HandleReceivedData(byte[] data, int length, ushort elapsedMilliseconds)
        {
            try
            {
                ReceivedDataQueue.Enqueue(new ReceivedData(data, length, elapsedMilliseconds));

                ReceivedDataQueueReader.DataReceived();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
        }

        public bool IsConnectionOpen()
        {
            return ConnectionStatus == ConnectStatus.Open;
        }

        /// <summary>
        /// Closing counts as closed, so CloseConnectionDialupUnit does not stop and close a
        /// connection that is already going down.
        /// </summary>
        public bool IsConnectionClosed()
        {
            return ConnectionStatus == ConnectStatus.Closed || ConnectionStatus == ConnectStatus.Closing;
        }

        /// <summary>
        /// A null packet counts as Ready, so a step with no packet passes verification. A stopped
        /// handler or missing live data gives UnInitialized. Any exception gives Error, which is
        /// not in m_ValidResponses and so fails the calling step.
        /// </summary>
        public CommunicationStatus HandleTransmit(IDataPacketTransmit sendPacket)
        {
            if (sendPacket == null)
            {
                return CommunicationStatus.Ready;
            }
            CommunicationStatus transmitStatus = CommunicationStatus.UnInitialized;
            if (!m_Running)
            {
                return transmitStatus;
            }
            if (m_LiveData == null)
            {
                return transmitStatus;
            }
            try
            {
                transmitStatus = HandleTransmit_exe(sendPacket);
            }
            catch (Exception ex)
            {
                transmitStatus = CommunicationStatus.Error;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Unable to transmit packet, Exception: {0}", ex));
            }
            return transmitStatus;
        }

        /// <summary>
        /// The protocol wraps the packet into a relay packet, which is then sent like any other.
        /// </summary>
        public CommunicationStatus RelayPacket(IDataPacketTransmit sendPacket)
        {
            return HandleTransmit(GetLocalityConnectionProtocol().GetRelayPacket(sendPacket));
        }

        public CommunicationStatus SendCheckUnit()
        {
            return HandleTransmit(GetLocalityConnectionProtocol().GetCheckUnitPacket());
        }

        /// <summary>
        /// Reached through this handler's own DataStringEndReached event once HookEvents has run.
        /// It passes the end marker to the state machine after the queued data has been read.
        /// </summary>
        public void HandleDataStringEndReachedFromInbuffer()
        {
            CommunicationStateMachine.HandleDataStringEndReached();
        }

        /// <summary>
        /// The end marker is queued behind any data already received, so the reader handles it in
        /// arrival order before raising DataStringEndReached.
        /// </summary>
        public void HandleDataStringEndReachedFromDriver()
        {
            try
            {
                ReceivedDataQueue.Enqueue(new DataStringEndReached());

                ReceivedDataQueueReader.DataReceived();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
        }

        public IProtocolFirmware GetFirmwareProtocol()
        {
            return m_Factory.GetLocalityConnectionFirmwareProtocol();
        }

        public IPollerDriverFactory GetFactory()
        {
            return m_Factory;
        }

        /// <summary>
        /// The getter starts the reader on demand, so the first received data creates it even if
        /// StartReader was never called.
        /// </summary>
        private IReceivedDataQueueReader ReceivedDataQueueReader
        {
            get
            {
                StartReader();
                return m_ReceivedDataQueueReader;
            }
        }

        /// <summary>
        /// The encryption check runs only after the dialup unit is verified. A failure throws
        /// EncryptionWrongException, which Open catches to close both connections.
        /// </summary>
        private void Open_exe(ILocality remoteUnit)
        {
            PrepareConnect();
            OpenAndVerifyDialupUnit();

            if (!m_LiveData.IsEncryptionValid())
            {
                throw new EncryptionWrongException("Failed connectiong to locality, due to wrong encryption in connection");
            }
            OpenConnectionRemoteUnit(remoteUnit);
        }

        /// <summary>
        /// The connection setup is prepared before it is passed to the driver's Init, which happens
        /// before any open.
        /// </summary>
        private void PrepareConnect()
        {
            m_LiveData.ConnectionSetup.PrepareConnect();
            m_Factory.GetLocalityConnection().Init(m_LiveData.ConnectionSetup);
        }

        /// <summary>
        /// CloseConnectionFailedException is rethrown without raising
        /// FailedOpeningAndVerifyingDialupUnit. Any other failure raises that event first.
        /// </summary>
        private void OpenAndVerifyDialupUnit()
        {
            try
            {
                OpenConnectionDialupUnit();
                VerifyConnectionDialupUnit();
                OnDialupUnitOpenAndVerified();
            }
            catch (CloseConnectionFailedException)
            {
                throw;
            }
            catch (Exception)
            {
                OnFailedOpeningAndVerifyingDialupUnit();
                throw;
            }
        }

        private void OnFailedOpeningAndVerifyingDialupUnit()
        {
            if (FailedOpeningAndVerifyingDialupUnit != null)
                FailedOpeningAndVerifyingDialupUnit(DateTime.Now, m_LiveData);
        }

        private void OnDialupUnitOpenAndVerified()
        {
            if (DialupUnitOpenAndVerified != null)
                DialupUnitOpenAndVerified(m_LiveData);
        }

        /// <summary>
        /// Opens only when the status is not already Open. Any failure is rethrown as
        /// OpenConnectionFailedException carrying only the message.
        /// </summary>
        protected virtual void OpenConnectionDialupUnit()
        {
            try
            {
                if (!IsConnectionOpen())
                {
                    DebugInfo.AddMethodInfoWithCaller("Opening");
                    m_Factory.GetLocalityConnection().Open();
                }
            }
            catch (Exception exception)
            {
                throw new OpenConnectionFailedException(exception.Message);
            }
        }

        /// <summary>
        /// The state machine is stopped before the driver closes, and only if the status is neither
        /// Closed nor Closing.
        /// </summary>
        protected virtual void CloseConnectionDialupUnit()
        {
            try
            {
                if (!IsConnectionClosed())
                {
                    CommunicationStateMachine.Stop("CloseConnection");
                    m_Factory.GetLocalityConnection().Close();
                }
            }
            catch (Exception exception)
            {
                throw new CloseConnectionFailedException(exception.Message);
            }
        }

        /// <summary>
        /// Called for every packet just before it is sent; a no-op here, for derived handlers to
        /// fill in.
        /// </summary>
        protected virtual void InitPacket(IDataPacketTransmit dataPacket)
        {
        }

        /// <summary>
        /// A null remote unit is skipped. Otherwise, each connect step is sent in turn and the
        /// modem response is copied after each one. A status outside m_ValidResponses aborts the
        /// process, and every exception, that one included, surfaces as
        /// OpenConnectionFailedException. Only a full pass reports success to the connection.
        /// </summary>
        protected virtual void OpenConnectionRemoteUnit(ILocality remoteUnit)
        {
            if (remoteUnit == null)
            {
                return;
            }
            try
            {
                ClearModemResponse();
                m_Factory.GetLocalityConnection().InitRemoteUnit(remoteUnit);
                m_Factory.GetLocalityConnection().ConnectRemoteUnit(remoteUnit);
                foreach (IDataPacketTransmit verificationStep in m_Factory.GetLocalityConnectionProtocol().GetConnectRemoteUnitSteps(remoteUnit))
                {
                    DebugInfo.AddMethodInfo("Trying to verify step " + verificationStep + " for " + m_Factory.GetLocalityConnectionProtocol().GetType());
                    CommunicationStatus transmitStatus = HandleTransmit(verificationStep);
                    UpdateLocalityLastModemResponse();
                    if (!m_ValidResponses.Contains(transmitStatus))
                    {
                        throw new OpenConnectionFailedException("Remote unit connection verification process failed to get a response in step: " + verificationStep + ". Status was " + transmitStatus);
                    }
                }
                m_Factory.GetLocalityConnection().RemoteUnitInitalizedSuccessfully();
            }
            catch (Exception exception)
            {
                throw new OpenConnectionFailedException(exception.Message);
            }
        }

        /// <summary>
        /// Both live-data copies are reset, so a response left over from an earlier connection is
        /// not mirrored by UpdateLocalityLastModemResponse.
        /// </summary>
        private void ClearModemResponse()
        {
            m_Factory.GetLocalityCommunicationHandler().LiveData.LastModemResponse = ModemResponse.None;
            m_LiveData.LastModemResponse = ModemResponse.None;
        }

        /// <summary>
        /// OnModemResponseReceived stores responses on this handler's live data; this copies the
        /// latest one onto the locality handler's live data.
        /// </summary>
        private void UpdateLocalityLastModemResponse()
        {
            m_Factory.GetLocalityCommunicationHandler().LiveData.LastModemResponse =
                           m_LiveData.LastModemResponse;
        }

        /// <summary>
        /// The protocol picks the disconnect steps from the current connection status. Each step
        /// runs its pre-command, transmit and post-command in order. Example: a step whose packet
        /// accepts no response and returns Offline passes, while one returning Error throws. Every
        /// failure is wrapped with the inner exception kept.
        /// </summary>
        protected virtual void CloseConnectionRemoteUnit()
        {
            try
            {
                foreach (ICommunicationStep communicationStep in m_Factory.GetLocalityConnectionProtocol().GetDisconnectRemoteUnitSteps(m_Factory.GetLocalityConnection().ConnectionStatus))
                {
                    DebugInfo.AddMethodInfo("Trying to verify disconnect step " + communicationStep + " for " + m_Factory.GetLocalityConnectionProtocol().GetType());
                    communicationStep.PreTransmitCommand.Execute();
                    CommunicationStatus transmitStatus = HandleTransmit(communicationStep.Packet);
                    communicationStep.PostTransmitCommand.Execute();
                    if (!m_ValidResponses.Contains(transmitStatus) && !IsNoResponseReceivedAndAllowed(communicationStep, transmitStatus))
                    {
                        throw new CloseConnectionFailedException("Remote unit disconnection verification process failed to get a response in step: " + communicationStep + ". Status was " + transmitStatus);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new CloseConnectionFailedException("Failed Closing Connection to Remote Unit: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// True only when the packet tolerates silence and the transmit actually ended Offline; any
        /// other non-valid status still fails.
        /// </summary>
        private static bool IsNoResponseReceivedAndAllowed(ICommunicationStep step, CommunicationStatus status)
        {
            return step.Packet.AcceptNoResponse() && status == CommunicationStatus.Offline;
        }

        /// <summary>
        /// Every verification step from the protocol must return a status in m_ValidResponses. On
        /// the first failure or exception, the state machine is stopped, the failure traced and a
        /// VerifyConnectionFailedException thrown.
        /// </summary>
        private void RunVerificationSteps()
        {
            try
            {
                foreach (IDataPacketTransmit verificationStep in m_Factory.GetLocalityConnectionProtocol().GetVerificationSteps())
                {
                    DebugInfo.AddMethodInfo(string.Format("Trying to verify step {0} for {1}", verificationStep, m_Factory.GetLocalityConnectionProtocol().GetType()));
                    CommunicationStatus transmitStatus = HandleTransmit(verificationStep);
                    if (!m_ValidResponses.Contains(transmitStatus))
                    {
                        throw new VerifyConnectionFailedException(string.Format("Connection verification process failed to get a response in step: {0}. Status was {1}", verificationStep, transmitStatus));
                    }
                }
            }
            catch (Exception exception)
            {
                DebugInfo.GetMethodInfo(exception.Message);
                CommunicationStateMachine.Stop("VerifyConnection exception: " + exception.Message);
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo("Failed: " + exception.Message);
                throw new VerifyConnectionFailedException(exception.Message);
            }
        }

        /// <summary>
        /// Verification gets one retry. After a first failure, the connection is closed, the dialup
        /// unit reopened and the steps run again. A second failure propagates to
        /// OpenAndVerifyDialupUnit.
        /// </summary>
        private void VerifyConnectionDialupUnit()
        {
            try
            {
                RunVerificationSteps();
                DebugInfo.AddMethodInfo("Verify Connection successful");
            }
            catch (VerifyConnectionFailedException ex)
            {
                DebugInfo.AddMethodInfo("Verify Connection Failed Exception first time: " + ex.Message);
                HandleDialupVerificationFailed();
                Close();
                OpenConnectionDialupUnit();
                RunVerificationSteps();
            }
        }

        /// <summary>
        /// Throws if the factory has no connection, and resets the encryption status so an earlier
        /// packet's result is not carried over. It then returns whatever the state machine's
        /// Transmit reports.
        /// </summary>
        protected virtual CommunicationStatus SendPacketAndWaitForResponse(IDataPacketTransmit packet)
        {
            InitLocalityConnection();
            m_InvalidResponsHandler.ResetEncryptionStatus();
            return CommunicationStateMachine.Transmit(packet);
        }

        /// <summary>
        /// Treats a caller's stop request as an aborted connection in the state machine, the same
        /// path used by the driver's ConnectionAborted event.
        /// </summary>
        public void StopSending()
        {
            CommunicationStateMachine.OnConnectionAborted();
        }

        /// <summary>
        /// Throws ArgumentNullException when the factory yields no locality connection.
        /// </summary>
        protected void InitLocalityConnection()
        {
            if (m_Factory.GetLocalityConnection() == null)
            {
                DebugInfo.AddMethodInfo("Pollerdriver is null");
                throw new ArgumentNullException(DebugInfo.GetMethodInfo("Unable to initalize driver. Driver was null"));
            }
        }

        private void LocalityConnectionProtocol_WaitingForPacketHandling(IDataPacketReceiver packet)
        {
            CommunicationStateMachine.WaitForPackageHandling(packet);
        }

        private void HandlePackageReceived(IDataPacketReceiver packet)
        {
            DebugInfo.AddMethodInfoWithCaller(packet.ToString());
            CommunicationStateMachine.PackageReceived(packet);
        }

        private void HandlePacketWithChecksumErrorReceived()
        {
            CommunicationStateMachine.HandlePacketWithChecksumErrorReceived();
        }

        protected ILocalityConnectionProtocol GetLocalityConnectionProtocol()
        {
            return m_Factory.GetLocalityConnectionProtocol();
        }

        /// <summary>
        /// Only a Ready status is rechecked. The invalid-response handler may swap it for another
        /// status, which is both handled and returned. Any non-Ready status is returned unchanged.
        /// </summary>
        private CommunicationStatus HandleTransmit_exe(IDataPacketTransmit sendPacket)
        {
            InitPacket(sendPacket);
            CommunicationStatus transmitStatus = SendPacketAndWaitForResponse(sendPacket);
            if (transmitStatus == CommunicationStatus.Ready)
            {
                transmitStatus = m_InvalidResponsHandler.CheckForInvalidResponses();
                m_InvalidResponsHandler.Handle(transmitStatus);
            }
            return transmitStatus;
        }

        #region Event handlers
        
        private void HandleDialupVerificationFailed()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// The delegate is copied to a local, so an unsubscribe between the null check and the call
        /// cannot lead to invoking null.
        /// </summary>
        private void RaiseDataStringEndReached()
        {
            var dataStringEndReached = DataStringEndReached;
            if (dataStringEndReached != null)
            {
                dataStringEndReached();
            }
        }

        /// <summary>
        /// The text is prefixed with this object's ToString before the state machine is told that
        /// packet handling has finished.
        /// </summary>
        private void OnReceiveDataFinished(string text)
        {
            CommunicationStateMachine.PackageHandlingDone(ToString() + ": " + text);
        }

        #region IControlUnitProtocol event handlers

        /// <summary>
        /// Acts only when the live data is the encrypted variant and the result is a
        /// ResultDataIPUnit. Then it copies the encryption-key and access-code statuses; any other
        /// combination is ignored.
        /// </summary>
        protected virtual void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            ILocalityConnectionLiveDataEncrypted liveDataEncrypted = m_LiveData as ILocalityConnectionLiveDataEncrypted;
            ResultDataIPUnit resultData = pollingResult as ResultDataIPUnit;
            if (resultData != null && liveDataEncrypted != null)
            {
                liveDataEncrypted.EncryptionKeyStatus = resultData.EncryptionStatus;
                liveDataEncrypted.AccessCodeStatus = resultData.AccessCodeStatus;
            }
        }

        /// <summary>
        /// Stores the latest modem response for this connection; UpdateLocalityLastModemResponse
        /// mirrors it onto the locality handler.
        /// </summary>
        private void OnModemResponseReceived(ModemResponse response)
        {
            {
                if (m_LiveData != null)
                {
                    m_LiveData.LastModemResponse = response;
                }
            }
        }

        #endregion

        #region Hook/Unhook events

        /// <summary>
        /// Must run before data or protocol events can reach the state machine. Calling it twice
        /// subscribes each handler twice, and each event then runs it twice. Null control-unit and
        /// connection protocols are skipped, but the firmware protocols and the connection are used
        /// without a null check.
        /// </summary>
        public void HookEvents()
        {
            HookControlUnitProtocolEvents();
            HookLocalityConnectionProtocolEvents();
            HookFirmwareProtocolEvents();
            HookPollerConnectionEvents();
            HookLocalityCommunicationHandlerEvents();
            m_InvalidResponsHandler.HookEvents(m_Factory.GetLocalityConnectionProtocol());
        }

        /// <summary>
        /// Removes exactly the subscriptions HookEvents adds, in the same order, including the
        /// invalid-response handler's hooks on the connection protocol.
        /// </summary>
        public void UnhookEvents()
        {
            UnhookControlUnitProtocolEvents();
            UnhookLocalityConnectionProtocolEvents();
            UnhookFirmwareProtocolEvents();
            UnhookPollerConnectionEvents();
            UnhookLocalityCommunicationHandlerEvents();
            m_InvalidResponsHandler.UnhookEvents(m_Factory.GetLocalityConnectionProtocol());
        }

        private void HookControlUnitProtocolEvents()
        {
            IControlUnitProtocol controlUnitProtocol = m_Factory.GetControlUnitProtocol();
            if (controlUnitProtocol == null)
            {
                return;
            }
            controlUnitProtocol.PacketWithChecksumErrorReceived += HandlePacketWithChecksumErrorReceived;
        }

        private void UnhookControlUnitProtocolEvents()
        {
            IControlUnitProtocol controlUnitProtocol = m_Factory.GetControlUnitProtocol();
            if (controlUnitProtocol == null)
            {
                return;
            }
            controlUnitProtocol.PacketWithChecksumErrorReceived -= HandlePacketWithChecksumErrorReceived;
        }

        /// <summary>
        /// Wires driver data and end-of-string markers into the queue, and a connection abort
        /// straight into the state machine.
        /// </summary>
        private void HookPollerConnectionEvents()
        {
            if (m_Factory == null)
            {
                return;
            }
            var locConnection = m_Factory.GetLocalityConnection();
            locConnection.DataReceived += HandleReceivedData;
            locConnection.DataStringEndReached += HandleDataStringEndReachedFromDriver;
            locConnection.ConnectionAborted += CommunicationStateMachine.OnConnectionAborted;
        }

        private void UnhookPollerConnectionEvents()
        {
            if (m_Factory == null)
            {
                return;
            }
            ILocalityConnection localityConnection = m_Factory.GetLocalityConnection();
            localityConnection.DataReceived -= HandleReceivedData;
            localityConnection.DataStringEndReached -= HandleDataStringEndReachedFromDriver;
            localityConnection.ConnectionAborted -= CommunicationStateMachine.OnConnectionAborted;
        }

        /// <summary>
        /// This self-subscription links the reader's end-of-string signal, raised through this
        /// handler's event, to the state machine.
        /// </summary>
        private void HookLocalityCommunicationHandlerEvents()
        {
            DataStringEndReached += HandleDataStringEndReachedFromInbuffer;
        }

        private void UnhookLocalityCommunicationHandlerEvents()
        {
            DataStringEndReached -= HandleDataStringEndReachedFromInbuffer;
        }

        /// <summary>
        /// Both firmware protocols report packets and finished receives to the same handlers as the
        /// connection protocol, so all of them reach one state machine.
        /// </summary>
        private void HookFirmwareProtocolEvents()
        {
            m_Factory.GetLocalityFirmwareProtocol().PacketReceived += HandlePackageReceived;
            m_Factory.GetLocalityFirmwareProtocol().ReceiveDataFinished += OnReceiveDataFinished;
            m_Factory.GetLocalityConnectionFirmwareProtocol().PacketReceived += HandlePackageReceived;
            m_Factory.GetLocalityConnectionFirmwareProtocol().ReceiveDataFinished += OnReceiveDataFinished;
        }

        private void UnhookFirmwareProtocolEvents()
        {
            m_Factory.GetLocalityFirmwareProtocol().PacketReceived -= HandlePackageReceived;
            m_Factory.GetLocalityFirmwareProtocol().ReceiveDataFinished -= OnReceiveDataFinished;
            m_Factory.GetLocalityConnectionFirmwareProtocol().PacketReceived -= HandlePackageReceived;
            m_Factory.GetLocalityConnectionFirmwareProtocol().ReceiveDataFinished -= OnReceiveDataFinished;
        }

        /// <summary>
        /// Connection protocol events feed packet waits, received packets, finished receives,
        /// polling results, modem responses and checksum errors into this handler.
        /// </summary>
        private void HookLocalityConnectionProtocolEvents()
        {
            ILocalityConnectionProtocol agprotocol = m_Factory.GetLocalityConnectionProtocol();
            if (agprotocol == null)
            {
                return;
            }
            agprotocol.WaitingForPacketHandling += LocalityConnectionProtocol_WaitingForPacketHandling;
            agprotocol.PacketReceived += HandlePackageReceived;
            agprotocol.ReceiveDataFinished += OnReceiveDataFinished;
            agprotocol.PollingResult += OnPollingResult;
            agprotocol.ModemResponseReceived += OnModemResponseReceived;
            agprotocol.PacketWithChecksumErrorReceived += HandlePacketWithChecksumErrorReceived;
        }

        private void UnhookLocalityConnectionProtocolEvents()
        {
            ILocalityConnectionProtocol agprotocol = m_Factory.GetLocalityConnectionProtocol();
            if (agprotocol == null)
            {
                return;
            }
            agprotocol.WaitingForPacketHandling -= LocalityConnectionProtocol_WaitingForPacketHandling;
            agprotocol.PacketReceived -= HandlePackageReceived;
            agprotocol.ReceiveDataFinished -= OnReceiveDataFinished;
            agprotocol.PollingResult -= OnPollingResult;
            agprotocol.ModemResponseReceived -= OnModemResponseReceived;
            agprotocol.PacketWithChecksumErrorReceived -= HandlePacketWithChecksumErrorReceived;
        }

        #endregion
    }
}
