/*
 * Handles CV72 version 1 localities. After the base handling, an IP-unit result for this handler's
 * OID copies the current firmware and the device's firmware status into the live data. This
 * happens only when that live data is also a protocol-2 firmware unit. That status is the
 * LastReceivedFirmwareFromDevice the protocol-2 upload loops read.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    internal class LocalityCommunicationHandlerCV72v1 : LocalityCommunicationHandlerCV72Base, ILocalityCommunicationHandler
    {
        public LocalityCommunicationHandlerCV72v1(IPollerDriverFactory factory, ILocalityLiveData locality
            , IStatusSender statusSender)
            : base(factory, locality, statusSender)
        {
        }

        public override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);
            ResultDataIPUnit ipUnitResult = pollingResult as ResultDataIPUnit;
            // The pattern match binds only when the live data implements IProtocol2FirmwareUnit;
            // otherwise the IP-unit result changes nothing here.
            if (ipUnitResult != null && OID == ipUnitResult.OID && m_LocalityLiveData is IProtocol2FirmwareUnit protocolFirmwareUnit)
            {
                protocolFirmwareUnit.CurrentFirmware = ipUnitResult.CurrentFirmware;
                protocolFirmwareUnit.LastReceivedFirmwareFromDevice = ipUnitResult.FirmwareFromDevice;
            }
        }
    }
}
