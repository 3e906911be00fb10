/*
 * Consists only of events that carry poller data to subscribers. They cover the poller's online
 * status, polling events and timing updates, locality call status, results per connection kind, IP
 * unit setup info, firmware update state and encryption status.
 */
using System;

using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IPollerDataProvider
    {
        event Action<ObjectOnlineStatus> PollerStatusChanged;
        event Action<PLPollingEvent> PollingEvent;
        event Action<PLTimingUpdate> PollingTimeUpdated;

        event Action<LocalityCallStatus> ResultLocalityCallStatus;

        /// <summary>
        /// These six events share the IPollerObjectEventData payload, so one handler method can be
        /// attached to any of them.
        /// </summary>
        event Action<IPollerObjectEventData> ResultControlpoint;
        event Action<IPollerObjectEventData> ResultLocalityCOM;
        event Action<IPollerObjectEventData> ResultLocalityIP;
        event Action<IPollerObjectEventData> ResultLocalityUSB;
        event Action<IPollerObjectEventData> ResultLocalityModem;
        event Action<IPollerObjectEventData> ResultLocalityConnectionModem;

        /// <summary>
        /// The locality event and the locality-connection event both carry ResultDataIPUnitSetup.
        /// </summary>
        event Action<ResultDataIPUnitSetup> ResultLocalityIPInfo;
        event Action<ResultDataIPUnitSetup> ResultLocalityConnectionIPInfo;


        event Action<FirmwareUpdateState> FirmwareUpdateStateChanged;

        event Action<ResultDataEncryptionStatus> ResultLocalityEncryptionStatus;
    }
}
