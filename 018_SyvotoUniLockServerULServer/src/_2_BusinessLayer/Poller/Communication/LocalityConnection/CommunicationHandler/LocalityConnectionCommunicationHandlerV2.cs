/*
 * Extends the locality-connection communication handler for the second protocol. The constructor
 * replaces the invalid-response handler and builds a firmware update handler, and the three
 * firmware operations are passed straight to that handler. Each polling result is first given to
 * the base handling. If the result carries this handler's OID, fields from IP-unit results and
 * IP-modem results are copied into whichever live-data interfaces the live data object implements.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.LocalityConnection.CommunicationHandler
{
    public class LocalityConnectionCommunicationHandlerV2 : LocalityConnectionCommunicationHandler
    {
        private readonly FirmwareUpdateHandlerProtocolV2 m_FirmwareUpdateHandler;

        public LocalityConnectionCommunicationHandlerV2(IPollerDriverFactory factory, ILiveData liveData)
            : base(factory, liveData, "")
        {
            // This replaces the invalid-response handler that the base constructor set up. The new
            // one is built on the locality-connection protocol taken from the factory.
            m_InvalidResponsHandler = new InvalidResponseHandlerProtocolV2(m_Factory.GetLocalityConnectionProtocol(), this);
            // The live data is cast with `as`, so a live data object that does not implement
            // IProtocol2FirmwareUnit reaches the firmware handler as null.
            m_FirmwareUpdateHandler = new FirmwareUpdateHandlerCV17(liveData as IProtocol2FirmwareUnit, factory, this);
        }

        /// <summary>
        /// Upload, install and quick upload each forward to the firmware handler and return its
        /// result unchanged.
        /// </summary>
        public override bool UploadFirmware()
        {
            return m_FirmwareUpdateHandler.UploadFirmware();
        }

        public override bool InstallFirmware()
        {
            return m_FirmwareUpdateHandler.InstallFirmware();
        }

        public override bool UploadFirmwareQuickly()
        {
            return m_FirmwareUpdateHandler.UploadFirmwareQuickly();
        }

        protected override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            // The base handling runs first, so the values written below are applied after anything
            // the base does with the same result.
            base.OnPollingResult(pollingResult);

            // The null-conditional yields null when the result is not an IPollerObjectEventData,
            // and null never equals OID. So such results, and results for other objects, are
            // ignored below.
            if (this.OID == (pollingResult as IPollerObjectEventData)?.OID)
            {
                // One result object can match both type checks in this block. The two blocks are
                // independent and neither returns early.
                var temp = pollingResult as ResultDataIPUnit;
                if (temp != null)
                {
                    // Each live-data interface is tested on its own, so a live data object that
                    // implements several of them receives every matching group of fields.
                    if (m_LiveData is IProtocol2FirmwareUnit)
                    {
                        IProtocol2FirmwareUnit firmware = (IProtocol2FirmwareUnit) m_LiveData;
                        firmware.CurrentFirmware = temp.CurrentFirmware;
                        firmware.LastReceivedFirmwareFromDevice = temp.FirmwareFromDevice;
                    }
                    if (m_LiveData is IProtocol2IPUnit)
                    {
                        IProtocol2IPUnit ipUnit = (IProtocol2IPUnit) m_LiveData;
                        ipUnit.DataCounters.CopyFrom(temp.DataCounters);
                        ipUnit.IPDeviceInfo.CopyFrom(temp);
                        // The latest ping time is handed to the ping-time record's Update rather
                        // than copied like the counters above.
                        ipUnit.PingTimes.Update(temp.PingTimeMS);
                    }
                }

                var packedResult = pollingResult as ResultDataLocalityConnectionIPModem;
                if (packedResult != null)
                {
                    // The uptime arrives in seconds and is converted to a TimeSpan; for example,
                    // 90 becomes 1 minute 30 seconds.
                    if (m_LiveData is IProtocol2GsmUnit)
                    {
                        ((IProtocol2GsmUnit)m_LiveData).GSMModuleNetStatistics.CopyFrom(packedResult.GSMModuleStatus,
                                               packedResult.GSMModuleStartups,
                                               TimeSpan.FromSeconds(packedResult.GSMModuleUptime),
                                               packedResult.GSMModuleNetOutages,
                                               packedResult.GSMModuleCurrentSignalLevel, packedResult.GSMModuleMeanSignalLevel);
                    }
                    // The access-code and encryption-key statuses are only stored when the live
                    // data object implements the encryption interface.
                    if (m_LiveData is IEncryptionUnitLiveData)
                    {
                        IEncryptionUnitLiveData encKeyUnit = (IEncryptionUnitLiveData)m_LiveData;
                        encKeyUnit.AccessCodeStatus = packedResult.AccessCodeStatus;
                        encKeyUnit.EncryptionKeyStatus = packedResult.EncryptionStatus;
                    }
                }

            }

        }
    }
}
