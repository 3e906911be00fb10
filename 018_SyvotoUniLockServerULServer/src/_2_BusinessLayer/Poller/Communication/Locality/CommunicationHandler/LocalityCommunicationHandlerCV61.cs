/*
 * Handles CV61 localities by writing polling results for this handler's OID into CV61 live data.
 * Modem info and data counters come from two result kinds, and the access-code status comes from
 * those and from encryption-status results. Outgoing packets get a retry delay of at least 3000
 * ms. A NotOperational result of a modem, GSM-module or internet-module unlock is turned into
 * Operational. Whether the locality is checkable is left to the locality protocol.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using System;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public class LocalityCommunicationHandlerCV61 : LocalityCommunicationHandlerBase, ILocalityCommunicationHandler
    {
        /// <summary>
        /// Floor in milliseconds that InitPacket applies to each packet's retry delay.
        /// </summary>
        private const int MIN_RETRY_DELAY = 3000;

        public LocalityCommunicationHandlerCV61(IPollerDriverFactory factory, ILocalityLiveData liveData) : base(factory, liveData)
        {
        }

        public override bool IsLocalityCheckable()
        {
            // Delegates to the locality protocol, where the CV10 handler always answers false.
            return GetLocalityProtocol().IsLocalityCheckable();
        }

        public override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);

            IPollerObjectEventData objectEvent = pollingResult as IPollerObjectEventData;
            if (objectEvent != null && OID == objectEvent.OID)
            {
                ILDLocalityCV61 locality = Locality as ILDLocalityCV61;

                if (locality != null)
                {
                    // Besides the handler's OID, the live data's own OID must match the event;
                    // otherwise the result is ignored.
                    if (locality.OID != objectEvent.OID)
                    {
                        return;
                    }

                    // These checks do not exclude each other: each matching handler runs, in this
                    // order.
                    if (objectEvent is ResultDataModem resultDataModemDevice)
                    {
                        HandleResultDataModem(resultDataModemDevice);
                    }

                    if (objectEvent is ResultDataModemDataCounters resultDataCounters)
                    {
                        HandleResultDataModemDataCounters(resultDataCounters);
                    }

                    if (objectEvent is ResultDataEncryptionStatus resultDataEncryptionStatus)
                    {
                        HandleResultDataEncryptionStatus(resultDataEncryptionStatus);
                    }
                }
            }
        }

        protected override void InitPacket(IDataPacketTransmit dataPacket)
        {
            base.InitPacket(dataPacket);
            // Example: a base delay of 1000 ms is raised to 3000 ms, while 5000 ms is left as is.
            if (dataPacket.RetryDelay < MIN_RETRY_DELAY)
            {
                dataPacket.RetryDelay = MIN_RETRY_DELAY;
            }
        }

        protected override CommunicationStatus SendPacketAndWaitForResponse(IDataPacketTransmit packet)
        {
            var status = base.SendPacketAndWaitForResponse(packet);
            if (status == CommunicationStatus.NotOperational)
            {
                // Handling for unlock modem request failure  - treat as if still operational but need to recheck 
                // Modem will lock regardless of result,will check if still unlocked 
                // Must have a separate handling just for response never arrived , PollerWorker.ExecuteTransactionFailFollow has checks that we don't want
                if (packet is DataPacketTransmitCV61 pCV61)
                {
                    // Only these three commands become Operational; other CV61 commands and other
                    // packet types keep NotOperational, and other statuses pass through unchanged.
                    switch (pCV61.Command)
                    {
                        case CV61Command.ModemUnlock:
                        case CV61Command.GsmModuleUnlock:
                        case CV61Command.InternetModuleUnlock:
                            status = CommunicationStatus.Operational;
                            break;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Takes only the access-code status from the result; nothing changes when the live data is
        /// not CV61.
        /// </summary>
        private void HandleResultDataEncryptionStatus(IEncryptionStatus encryptionStatus)
        {
            ILDLocalityCV61 locality = Locality as ILDLocalityCV61;
            if (locality != null)
            {
                locality.AccessCodeStatus = encryptionStatus.AccessCodeStatus;
            }
        }

        /// <summary>
        /// Copies uptime, startup count, code, GSM module info, data counters, jumpers and ping
        /// time, and stamps LastUpdate with local time. ModemDeviceInfo, GsmModuleInfo and
        /// DataCounters are filled in place, so they must already exist.
        /// </summary>
        private void HandleResultDataModemDataCounters(ResultDataModemDataCounters dataCounters)
        {
            ILDLocalityCV61 locality = Locality as ILDLocalityCV61;
            if (locality != null)
            {
                locality.AccessCodeStatus = dataCounters.AccessCodeStatus;
                locality.ModemDeviceInfo.LastUpdate = System.DateTime.Now;
                locality.ModemDeviceInfo.UpTime = dataCounters.UpTime;
                locality.ModemDeviceInfo.StartupsCount = dataCounters.StartupsCount;
                locality.ModemDeviceInfo.Code = dataCounters.CodeValue;
                locality.GsmModuleInfo.CopyFrom(dataCounters.GsmModuleInfo);
                locality.DataCounters.CopyFrom(dataCounters.DataCounters);
                locality.Jumpers.Update(dataCounters.JumperValue);
                locality.PingTimes.Update(dataCounters.PingTimeMS);

                locality.RemoteModemType = ModemType.CV61;
            }
        }

        /// <summary>
        /// Stores the modem's identity: the processor ID as text and a software version built from
        /// number, version and revision, plus code, jumpers and ping time. Unlike the data-counter
        /// path, it leaves uptime and counters alone.
        /// </summary>
        private void HandleResultDataModem(ResultDataModem info)
        {
            ILDLocalityCV61 locality = Locality as ILDLocalityCV61;
            if (locality != null)
            {
                locality.AccessCodeStatus = info.AccessCodeStatus;
                locality.ModemDeviceInfo.LastUpdate = System.DateTime.Now;
                locality.ModemDeviceInfo.ProcessorID = info.ProcessorID.ToString();
                locality.ModemDeviceInfo.Software = ULSoftwareVersion.CreateForCV61GsmV2(info.SoftwareNumber, info.SoftwareVersion,info.SoftwareRevision);
                locality.ModemDeviceInfo.Code = info.CodeValue;
                locality.Jumpers.Update(info.JumperValue);
                locality.PingTimes.Update(info.PingTimeMS);
                locality.RemoteModemType = ModemType.CV61;
            }
        }
    }
}
