/*
 * Shared base for CV72 locality handlers: it sends time packets through the locality protocol,
 * copies IP unit polling results into CV72 locality live data, and opens connections only for IP
 * localities after refreshing their address. Each resolved address is reported through the status
 * sender before the base class connects. Connection errors of any kind surface as
 * OpenConnectionFailedException.
 */
using System;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public abstract class LocalityCommunicationHandlerCV72Base : LocalityCommunicationHandlerBase
    {

        /// <summary>
        /// Protected and not readonly, so a subclass may put its own generator in place of the
        /// default one created for each instance.
        /// </summary>
        protected IChangeKeyGenerator m_ChangeKeyGenerator = new ChangeKeyGenerator();


        private readonly IStatusSender m_StatusSender;

        protected LocalityCommunicationHandlerCV72Base(IPollerDriverFactory factory, ILocalityLiveData liveData, IStatusSender statusSender) : base(factory, liveData)
        {
            m_StatusSender = statusSender;
        }

        public override Common.PollerCommunication.Communication.DataPacket.CommunicationStatus SendTimeLocality(DateTime? newTime = null)
        {
            // A null newTime goes to GetSetTimePacket unchanged; the returned status is whatever
            // HandleTransmit reports for that packet.
            return HandleTransmit(GetLocalityProtocol().GetSetTimePacket(newTime));
        }

        public override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);
            // The base handling always runs first; the CV72 fields are updated only for event data
            // whose OID matches this handler, on a CV72 locality, from a ResultDataIPUnit.
            if (pollingResult is IPollerObjectEventData iPollerObjectEventData && OID == iPollerObjectEventData.OID)
            {
                if (Locality is ILDLocalityCV72 locality)
                {
                    if (iPollerObjectEventData is ResultDataIPUnit ipUnit)
                    {
                        locality.DataCounters.CopyFrom(ipUnit.DataCounters);
                        locality.PingTimes.Update(ipUnit.PingTimeMS);
                        locality.IPDeviceInfo.CopyFrom(ipUnit);
                        locality.IPDeviceInfo.SetFirmwareUpdateState(ipUnit.FirmwareFromDevice);
                        // The status number is taken from the same firmware object that was passed
                        // to SetFirmwareUpdateState just above.
                        locality.IPDeviceInfo.FirmwareUpdateStatus = ipUnit.FirmwareFromDevice.StatusNumber;
                    }
                }
            }
        }

        protected override void OpenConnection(ILocality locality)
        {
            try
            {
                DebugInfo.AddMethodInfo(excludeParameterValues: true);
                if (m_LocalityLiveData.Locality is LDLocalityIP ip)
                {
                    // The host name is resolved again; if no address is obtained the connection is
                    // skipped silently.
                    if (ip.SetIPAddressFromHostname(false))
                    {
                        m_StatusSender.SendLocalityIPInfo(m_LocalityLiveData);
                        base.OpenConnection(ip);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the base connect, is rewrapped keeping
                // only its message, so callers catch a single type.
                throw new OpenConnectionFailedException(ex.Message);
            }
        }
    }
}
