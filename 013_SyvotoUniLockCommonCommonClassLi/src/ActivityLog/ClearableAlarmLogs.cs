using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// The alarm logs that a later log clears: the door closed again, the gateway back online, mains power back, the
    /// database attached again, the web server or Web API started. Each key is an alarm log number, its value the log
    /// number that clears it (the map the activity log checker and comparer take).
    /// </summary>
    public static class ClearableAlarmLogs
    {
        public static SortedList<PollingLogNumber, PollingLogNumber> GetDefault()
        {
            return new SortedList<PollingLogNumber, PollingLogNumber>
            {
                { PollingLogNumber.DoorNotClosed, PollingLogNumber.DoorClosedAfterAlarm },
                { PollingLogNumber.DoorForcedOpen, PollingLogNumber.DoorClosedAfterAlarm },
                { PollingLogNumber.DoorLockAlarmSetForcedDoorOpen, PollingLogNumber.DoorLockAlarmResetForcedOpenDoor },
                { PollingLogNumber.ChangedToBatteryOperation, PollingLogNumber.ChangedToPowerOperation },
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
        public static IEnumerable<PollingLogNumber> GetClearingLogs()
        {
            return GetDefault().Values.Distinct().ToList();
        }
    }
}
