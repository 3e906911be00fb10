/*
 * Concrete CV72 handler that adds firmware updates and recovery from rejected replies. Firmware
 * calls are delegated to a FirmwareUpdateHandlerCV72v2 built with this handler, so its transmits
 * run through this object. Rejected replies go to an InvalidResponseHandlerProtocolV2 hooked to
 * the factory's locality protocol, which is rebuilt whenever SetFactory brings a new factory.
 * Polling results refresh the encryption and access code status and the firmware fields of the
 * live data.
 */
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public class LocalityCommunicationHandlerCV72v2 : LocalityCommunicationHandlerCV72Base, ILocalityCommunicationHandler,ICommunicationHandlerFirmware
    {
        private readonly IFirmwareUpdateHandler m_FirmwareUpdateHandler;
        private IInvalidResponseReceiveProtocol m_HookedProtocol;

        public LocalityCommunicationHandlerCV72v2(IPollerDriverFactory factory,ILocalityLiveData liveData,
            IStatusSender statusSender, IProtocol2FirmwareUnit firmwareProtocol) 
            : base(factory, liveData, statusSender)
        {
            // SetInvalidResponseHandler reads m_Factory rather than the factory argument, so it
            // relies on the base constructor having already set that field.
            SetInvalidResponseHandler();
            m_FirmwareUpdateHandler = new FirmwareUpdateHandlerCV72v2(firmwareProtocol,
                factory, this);
        }

        public void SetFactory(IPollerDriverFactory factory)
        {
            // The factory must be replaced before rewiring, because SetInvalidResponseHandler
            // takes the new locality protocol from m_Factory.
            m_Factory = factory;
            SetInvalidResponseHandler();
        }

        public override bool UploadFirmware()
        {
           return m_FirmwareUpdateHandler.UploadFirmware();
        }

        public override bool UploadFirmwareQuickly()
        {
            return m_FirmwareUpdateHandler.UploadFirmwareQuickly();
        }

        public override bool InstallFirmware()
        {
            return m_FirmwareUpdateHandler.InstallFirmware();
        }

        public override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);
            // Encryption and access code status are taken from any result that carries them,
            // without the OID check that the firmware fields below go through.
            if (pollingResult is IEncryptionStatus status)
            {
                m_LocalityLiveData.EncryptionKeyStatus = status.EncryptionStatus;
                m_LocalityLiveData.AccessCodeStatus = status.AccessCodeStatus;
            }
            if (pollingResult is ResultDataIPUnit ipUnit && OID == ipUnit.OID)
            {
                // Firmware fields are copied only when the live data object also implements
                // IProtocol2FirmwareUnit; otherwise the IP unit result changes nothing further
                // here.
                if(m_LocalityLiveData is IProtocol2FirmwareUnit firmwareUnit)
                {
                    firmwareUnit.CurrentFirmware = ipUnit.CurrentFirmware;
                    firmwareUnit.LastReceivedFirmwareFromDevice = ipUnit.FirmwareFromDevice;
                }
            }
        }

        /// <summary>
        /// The old handler is unhooked first, from the protocol it was hooked to (the factory may
        /// already hold a new one), so a rejected reply is not handled twice by stale and new
        /// handlers; the cast throws if the protocol lacks the receive interface.
        /// </summary>
        private void SetInvalidResponseHandler()
        {
            m_InvalidResponsHandler?.UnhookEvents(m_HookedProtocol);
            m_HookedProtocol = m_Factory.GetLocalityProtocol();
            m_InvalidResponsHandler = new InvalidResponseHandlerProtocolV2(m_Factory.GetLocalityProtocol(), this);
            m_InvalidResponsHandler.HookEvents(m_HookedProtocol);
        }
    }
}
