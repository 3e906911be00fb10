using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// Which alarm logs a later log clears: a door left open or forced is cleared when it is closed,
    /// battery operation when power returns, an offline control point or locality when it comes
    /// online again, a detached database when it is attached again, a failed web server or Web API start when it starts.
    /// </summary>
    public static class ClearableAlarmLogs
    {
        /// <summary>
        /// Keyed by alarm log number; the value is the log number that clears it.
        /// </summary>
        public static SortedList<PollingLogNumber, PollingLogNumber> GetDefault()
        {
            return new SortedList<PollingLogNumber, PollingLogNumber>
            {
                { PollingLogNumber.DoorNotClosed, PollingLogNumber.DoorClosedAfterAlarm },
                { PollingLogNumber.DoorForcedOpen, PollingLogNumber.DoorClosedAfterAlarm },
                { PollingLogNumber.ChangedToBatteryOperation, PollingLogNumber.ChangedToPowerOperation },
                { PollingLogNumber.ControlPointOffline, PollingLogNumber.ControlPointOnline },
                { PollingLogNumber.ControlPointOfflinePollingStart, PollingLogNumber.ControlPointOnline },
                { PollingLogNumber.ConnectionError, PollingLogNumber.LocalityOnline },
                { PollingLogNumber.LocalityOffline, PollingLogNumber.LocalityOnline },
                { PollingLogNumber.LocalityOfflinePollerStart, PollingLogNumber.LocalityOnline },
                { PollingLogNumber.LocalityOfflineInTime, PollingLogNumber.LocalityOnline },
                { PollingLogNumber.LocalityOfflineAtStartupInTime, PollingLogNumber.LocalityOnline },
                { PollingLogNumber.DatabaseDetached, PollingLogNumber.DatabaseAttached },
                { PollingLogNumber.LogDetached, PollingLogNumber.LogAttached },
                { PollingLogNumber.WebserverFailedToOpen, PollingLogNumber.WebserverStartedSuccessfully },
                { PollingLogNumber.WebAPIStartupFailed, PollingLogNumber.WebAPIStartedSuccessfully },
                { PollingLogNumber.WebAPIPortAlreadyInUse, PollingLogNumber.WebAPIStartedSuccessfully },
            };
        }

        /// <summary>
        /// The log numbers that clear an alarm, each once.
        /// </summary>
        public static List<PollingLogNumber> GetClearingLogs()
        {
            return GetDefault().Values.Distinct().ToList();
        }
    }
}
