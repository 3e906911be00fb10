/*
 * Opens, verifies and talks to a locality through the objects its factory returns: the
 * locality-connection handler opens and closes the link and relays packets, and the locality
 * protocol supplies the packets. The verification steps are sent one by one and checked against a
 * set of accepted statuses, with one retry after a failure. The class chains events from the
 * control-unit protocol to the locality protocol, and from the locality protocol to the
 * locality-connection protocol and to this handler. When the verification handler reports a
 * locality change, the factory is replaced and these links are rebuilt on the new factory's
 * objects. Every call reads m_Factory at call time, so after a swap all calls reach the new
 * factory's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public abstract class LocalityCommunicationHandlerBase : ICommunicationHandlerFirmware
    {
        /// <summary>
        /// Statuses that count as an answer during verification. The invalid key, BCC and time
        /// statuses are in the list, so a step that gets one of them still passes. Any other
        /// status, such as Error or UnInitialized, fails the step.
        /// </summary>
        private List<CommunicationStatus> m_ValidResponses;
        protected IPollerDriverFactory m_Factory;
        protected ILocalityLiveData m_LocalityLiveData;
        protected IInvalidResponseHandler m_InvalidResponsHandler;

        protected LocalityCommunicationHandlerBase(IPollerDriverFactory factory, ILocalityLiveData liveData)
        {
            m_Factory = factory;
            m_LocalityLiveData = liveData;
            SetValidResponses();
            // Must exist before the hooking below, because HookEvents calls this handler's
            // HookEvents.
            m_InvalidResponsHandler = new InvalidResponseHandler(this);

            // Removing the same delegates before adding them keeps each protocol-to-protocol link
            // at one subscription, even when a handler sharing this factory has already hooked
            // them.
            UnhookEvents(true);
            HookEvents(true);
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

        public event Action<ILocalityLiveData> LocalityOpenAndVerified;
        public event Action<DateTime, ILocalityLiveData> FailedOpeningAndVerifyingLocality;

        public ControlUnitCommunicationLogger ComLogger { get; private set; }

        public ILocalityLiveData LiveData => m_LocalityLiveData;

        ILiveData ICommunicationHandler.LiveData => LiveData;

        public ILocality Locality => LiveData?.Locality;

        public List<LDControlPoint> ControlUnits
        {
            get
            {
                // Without a locality, a new empty list is returned each time, so items added to it
                // are not kept.
                return Locality != null ? this.Locality.ControlPoints : new List<LDControlPoint>();
            }
        }

        /// <summary>
        /// Returns 0 when there is no live data. Name below has no such check, so it needs live
        /// data to be set.
        /// </summary>
        public long OID => LiveData == null ? 0 : LiveData.OID;

        public string Name => LiveData.Name;

        public int MaxTimeout => m_Factory.GetLocalityConnection().MaxTimeout;

        public IPollerDriverFactory Factory => m_Factory;

        public void Open()
        {
            try
            {
                // Order matters: the locality is prepared, then the link is opened, then verified,
                // and only after a successful verification is it reported to the verification
                // handler.
                PrepareConnect();
                GetLocalityConnectionComHandler().Open(this.Locality);

                VerifyConnectionToLocality(this.Locality);
                m_Factory.GetLocalityVerificationHandler().VerificationSuccess(this.Locality);
                // The base version returns true. Derived handlers may update the device here,
                // before listeners hear that the locality is open.
                InstallFirmwareOnInitialConnection();

                OnLocalityOpenAndVerified();
            }
            catch (VerifyConnectionFailedException)
            {
                OnFailedOpeningAndVerifyingLocality();
                throw;
            }
            catch (OpenConnectionFailedException)
            {
                OnFailedOpeningAndVerifyingLocality();
                throw;
            }
        }

        public void OpenWithoutFirmwareUpdate()
        {
            try
            {
                PrepareConnect();
                GetLocalityConnectionComHandler().Open(this.Locality);

                VerifyConnectionToLocality(this.Locality);
                m_Factory.GetLocalityVerificationHandler().VerificationSuccess(this.Locality);
            }
            catch
            {
                OnFailedOpeningAndVerifyingLocality();
                throw;
            }
        }

        public void Close()
        {
            GetLocalityConnectionComHandler().Close();
        }

        public void Release()
        {
            // Removes only the protocol-to-protocol links. The verification handler and
            // invalid-response subscriptions stay in place.
            UnhookControlUnitProtocolEvents();
            UnhookLocalityProtocolEvents();
        }

        public CommunicationStatus HandleTransmit(IDataPacketTransmit sendPacket)
        {
            CommunicationStatus status = CommunicationStatus.UnInitialized;
            // Without live data nothing is sent and UnInitialized is returned.
            if (m_LocalityLiveData == null)
            {
                return status;
            }

            try
            {
                status = HandleTransmit_exe(sendPacket);
            }
            catch (Exception ex)
            {
                status = CommunicationStatus.Error;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("LocalityCommunicationHandlerBase::HandleTransmit - Unable to transmit packet, Exception: " + ex.Message);
            }

            return status;
        }

        public CommunicationStatus RelayPacket(IDataPacketTransmit sendPacket)
        {
            // The packet is wrapped in the locality protocol's relay packet and then goes through
            // the normal transmit path, including the invalid-response check.
            return this.HandleTransmit(this.GetLocalityProtocol().GetRelayPacket(sendPacket));
        }

        public IPollerDriverFactory GetFactory()
        {
            return m_Factory;
        }

        public void HandleLocalityVerificationFailed()
        {
            // The link is closed first. The verification handler may then raise
            // LocalityChanging/LocalityChanged, which swap m_Factory.
            Close();
            m_Factory.GetLocalityVerificationHandler().VerificationFailed(this.Locality);
        }

        public void RunLocalityVerificationSteps()
        {
            // The steps come from the current factory, so after a swap the new protocol's steps
            // are run.
            RunVerificationSteps(m_Factory.GetLocalityProtocol().GetVerificationSteps());
        }

        public void Stop(string info = "")
        {
            // CloseSafe swallows close errors, so the connection handler's Stop is still reached.
            CloseSafe();
            GetLocalityConnectionComHandler().Stop(info);
        }

        public virtual bool IsLocalityCheckable()
        {
            return true;
        }

        public IProtocolFirmware GetFirmwareProtocol()
        {
            return m_Factory.GetLocalityFirmwareProtocol();
        }

        private void HookVerificationHandler()
        {
            ILocalityVerificationHandler verificationHandler = m_Factory.GetLocalityVerificationHandler();
            // A factory without a verification handler is allowed, and then nothing is hooked.
            if (verificationHandler == null)
            {
                return;
            }

            verificationHandler.LocalityChanging += OnLocalityChanging;
            verificationHandler.LocalityChanged += OnLocalityChanghed;
        }

        private void UnhookVerificationHandler()
        {
            ILocalityVerificationHandler verificationHandler = m_Factory.GetLocalityVerificationHandler();
            if (verificationHandler == null)
            {
                return;
            }

            verificationHandler.LocalityChanging -= OnLocalityChanging;
            verificationHandler.LocalityChanged -= OnLocalityChanghed;
        }

        /// <summary>
        /// Hooks the protocol links on the new factory. The verification handler is left alone
        /// (false) because this instance is still subscribed to it, and hooking it again would
        /// deliver each change twice.
        /// </summary>
        private void OnLocalityChanghed(IPollerDriverFactory factory)
        {
            m_Factory = factory;

            HookEvents(false);
        }

        /// <summary>
        /// The factory from the event is stored before unhooking, so the links are removed from the
        /// objects that factory returns. The verification subscription is kept so that the later
        /// LocalityChanged still reaches this instance.
        /// </summary>
        private void OnLocalityChanging(IPollerDriverFactory factory)
        {
            m_Factory = factory;

            UnhookEvents(false);
        }

        public void HookEvents(bool hookVerificationHandler = true)
        {
            HookControlUnitProtocolEvents();
            HookLocalityProtocolEvents();
            m_InvalidResponsHandler.HookEvents(m_Factory.GetLocalityProtocol());

            if (hookVerificationHandler)
            {
                HookVerificationHandler();
            }
        }

        public void UnhookEvents(bool unhookVerificationHandler = true)
        {
            UnhookControlUnitProtocolEvents();
            UnhookLocalityProtocolEvents();
            m_InvalidResponsHandler.UnhookEvents(m_Factory.GetLocalityProtocol());

            if (unhookVerificationHandler)
            {
                UnhookVerificationHandler();
            }
        }

        /// <summary>
        /// The default sends nothing and reports Ready.
        /// </summary>
        public virtual CommunicationStatus SendTimeLocality(DateTime? newTime = null) { return CommunicationStatus.Ready; }

        public CommunicationStatus SendCheckUnit()
        {
            return HandleTransmit(this.GetLocalityProtocol().GetCheckUnitPacket());
        }

        public CommunicationStatus SendProductNameRequest()
        {
            return HandleTransmit(this.GetLocalityProtocol().GetProductNameRequest());
        }

        /// <summary>
        /// Firmware hooks default to success without doing anything. Derived handlers override the
        /// ones they support.
        /// </summary>
        public virtual bool InstallFirmware() { return true; }
        public virtual bool UploadFirmware() { return true; }
        public virtual bool UploadFirmwareQuickly() { return true; }
        public virtual bool InstallFirmwareOnInitialConnection() { return true; }

        /// <summary>
        /// Runs for each PollingResult of the locality protocol. Only results that carry encryption
        /// status change the live data.
        /// </summary>
        public virtual void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            if (pollingResult is IEncryptionStatus)
            {
                var encryptionStatus = pollingResult as IEncryptionStatus;
                m_LocalityLiveData.EncryptionKeyStatus = encryptionStatus.EncryptionStatus;
                m_LocalityLiveData.AccessCodeStatus = encryptionStatus.AccessCodeStatus;
            }
        }

        public void OnSecurityInfoReceived()
        {
        }

        /// <summary>
        /// True while either the locality or the control-unit protocol is in the middle of
        /// receiving a packet.
        /// </summary>
        public bool IsReceivingPackage()
        {
            return (m_Factory.GetLocalityProtocol().IsReceivingPackage()
                || m_Factory.GetControlUnitProtocol().IsReceivingPackage());
        }

        public override string ToString()
        {
            // Returns an empty string when there is no live data, so ToString does not throw.
            return m_LocalityLiveData != null ? m_LocalityLiveData.Name : string.Empty;
        }

        public IControlUnitCommunicationHandler GetControlUnitComHandler()
        {
            return m_Factory.GetControlUnitCommunicationHandler();
        }

        public ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler()
        {
            return m_Factory.GetLocalityConnectionCommunicationHandler();
        }

        public bool IsConnectionOpen()
        {
            return GetLocalityConnectionComHandler().IsConnectionOpen();
        }

        public bool IsConnectionClosed()
        {
            return GetLocalityConnectionComHandler().IsConnectionClosed();
        }

        private void PrepareConnect()
        {
            this.Locality.PrepareConnect();
        }

        private void OnFailedOpeningAndVerifyingLocality()
        {
            this.FailedOpeningAndVerifyingLocality?.Invoke(DateTime.Now, m_LocalityLiveData);
        }

        private void OnLocalityOpenAndVerified()
        {
            this.LocalityOpenAndVerified?.Invoke(m_LocalityLiveData);
        }

        private ILocalityConnectionCommunicationHandler GetLocalityConnectionComHandler()
        {
            return m_Factory.GetLocalityConnectionCommunicationHandler();
        }

        private void CloseSafe()
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }

        private void AddDebugInfo(IDataPacketTransmit step)
        {
            DebugInfo.AddMethodInfo("Trying to initalize step " + step + " for " + m_Factory.GetLocalityProtocol().GetType());
        }

        /// <summary>
        /// Sends each step in order and stops at the first status that is not accepted. Any
        /// exception, including the one thrown here, closes the link and is rethrown as
        /// VerifyConnectionFailedException with only the message kept. For example, a step that
        /// returns Error throws, is caught, closes the link and throws again.
        /// </summary>
        private void RunVerificationSteps(IEnumerable<IDataPacketTransmit> verificationsSteps)
        {
            try
            {
                foreach (IDataPacketTransmit step in verificationsSteps)
                {
                    AddDebugInfo(step);
                    CommunicationStatus status = HandleTransmit(step);
                    if (!m_ValidResponses.Contains(status))
                    {
                        throw new VerifyConnectionFailedException("Locality verification process failed to get a response in step: " + step + ". Status was " + status.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                DebugInfo.GetMethodInfo(ex.Message, false);
                CloseSafe();
                throw new VerifyConnectionFailedException(ex.Message);
            }
        }

        protected virtual void OpenConnection(ILocality locality)
        {
            GetLocalityConnectionComHandler().Open(locality);
        }

        /// <summary>
        /// Only a Ready transfer is checked for invalid responses, and the handler's result
        /// replaces the status, so Ready can come back as another status.
        /// </summary>
        private CommunicationStatus HandleTransmit_exe(IDataPacketTransmit sendPacket)
        {
            InitPacket(sendPacket);
            CommunicationStatus status = SendPacketAndWaitForResponse(sendPacket);
            if (status == CommunicationStatus.Ready)
            {
                status = m_InvalidResponsHandler.CheckForInvalidResponses();
                m_InvalidResponsHandler.Handle(status);
            }

            return status;
        }

        public void StopSending()
        {
            m_Factory.GetLocalityConnectionCommunicationHandler().StopSending();
        }

        /// <summary>
        /// On a first verification failure the link is closed, the verification handler is told (it
        /// may swap the factory), the connection is reopened for the same locality, and the steps
        /// are run once more. A second failure propagates to the caller.
        /// </summary>
        private void VerifyConnectionToLocality(ILocality remoteUnit)
        {
            try
            {
                RunLocalityVerificationSteps();
            }
            catch (VerifyConnectionFailedException)
            {
                HandleLocalityVerificationFailed();
                OpenConnection(remoteUnit);
                RunLocalityVerificationSteps();
            }
        }

        protected virtual CommunicationStatus SendPacketAndWaitForResponse(IDataPacketTransmit packet)
        {
            // Resets the encryption status before each send, so the invalid-response check only
            // sees the result of this packet.
            m_InvalidResponsHandler.ResetEncryptionStatus();
            return m_Factory.GetLocalityConnectionCommunicationHandler().RelayPacket(packet);
        }

        /// <summary>
        /// Called before every transmit. The base version leaves the packet unchanged.
        /// </summary>
        protected virtual void InitPacket(IDataPacketTransmit dataPacket)
        {
        }

        protected ILocalityProtocol GetLocalityProtocol()
        {
            return this.m_Factory.GetLocalityProtocol();
        }

        private void HookControlUnitProtocolEvents()
        {
            IControlUnitProtocol cuProtocol = m_Factory.GetControlUnitProtocol();
            ILocalityProtocol localityProtocol = this.m_Factory.GetLocalityProtocol();
            // Nothing is linked unless both protocols exist.
            if (cuProtocol == null ||
                localityProtocol == null)
            {
                return;
            }

            cuProtocol.PacketReceived += localityProtocol.OnPacketReceivedControlUnit;
            cuProtocol.ReceiveDataFinished += localityProtocol.OnReceiveDataFinishedControlUnit;
            cuProtocol.WaitingForPacketHandling += localityProtocol.OnWaitingForPacketHandling;
        }

        private void UnhookControlUnitProtocolEvents()
        {
            IControlUnitProtocol cuProtocol = m_Factory.GetControlUnitProtocol();
            ILocalityProtocol localityProtocol = this.m_Factory.GetLocalityProtocol();
            if (cuProtocol == null ||
                localityProtocol == null)
            {
                return;
            }

            cuProtocol.PacketReceived -= localityProtocol.OnPacketReceivedControlUnit;
            cuProtocol.ReceiveDataFinished -= localityProtocol.OnReceiveDataFinishedControlUnit;
            cuProtocol.WaitingForPacketHandling -= localityProtocol.OnWaitingForPacketHandling;
        }

        /// <summary>
        /// Links the locality protocol to the locality-connection protocol and to this handler's
        /// polling and security callbacks.
        /// </summary>
        private void HookLocalityProtocolEvents()
        {
            ILocalityProtocol localityProtocol = this.m_Factory.GetLocalityProtocol();
            ILocalityConnectionProtocol localityConnectionProtocol = m_Factory.GetLocalityConnectionProtocol();
            if (localityProtocol == null)
            {
                return;
            }

            localityProtocol.WaitingForPacketHandling += localityConnectionProtocol.OnWaitingForPacketHandling;
            localityProtocol.PacketReceived += localityConnectionProtocol.OnPacketReceivedLocality;
            localityProtocol.ReceiveDataFinished += localityConnectionProtocol.OnReceiveDataFinishedLocality;
            localityProtocol.PollingResult += OnPollingResult;
            localityProtocol.SecurityInfoReceived += OnSecurityInfoReceived;
        }

        private void UnhookLocalityProtocolEvents()
        {
            DebugInfo.AddMethodInfo("");
            ILocalityConnectionProtocol localityConnectionProtocol = m_Factory.GetLocalityConnectionProtocol();

            ILocalityProtocol localityProtocol = this.m_Factory.GetLocalityProtocol();
            if (localityProtocol == null)
            {
                return;
            }

            localityProtocol.WaitingForPacketHandling -= localityConnectionProtocol.OnWaitingForPacketHandling;
            localityProtocol.PacketReceived -= localityConnectionProtocol.OnPacketReceivedLocality;
            localityProtocol.ReceiveDataFinished -= localityConnectionProtocol.OnReceiveDataFinishedLocality;
            localityProtocol.PollingResult -= OnPollingResult;
            localityProtocol.SecurityInfoReceived -= OnSecurityInfoReceived;
        }
    }
}
