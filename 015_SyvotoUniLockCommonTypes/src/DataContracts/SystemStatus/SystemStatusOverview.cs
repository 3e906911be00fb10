using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    /// <summary>
    /// Overview for the system.
    /// </summary>
    public class SystemStatusOverview : SystemStatusOverviewBase<SystemStatusInfo>
    {
        public SystemStatusOverview()
            : base(new SystemStatusInfo())
        {
        }
    }

    /// <summary>
    /// Overview for the system. Used in UniLock AE.
    /// Examples use ae.SystemStatusItems.
    /// </summary>
    /// <example>
    ///  // This example shows how to check if the polling system is ready.
    ///  var dd = new SystemStatusOverviewAE();
    ///  dd.Info = ae.SystemStatusItems;
    ///  bool isPollerServiceReady = dd.IsPollerServiceReady();
    /// </example>
    /// <example>
    /// // This examples shows how to check if there is an error
    /// bool hasError = dd.HasValue(SystemInfoItemStatus.Error);
    /// </example>
    public class SystemStatusOverviewAE : SystemStatusOverviewBase<SystemStatusInfoAE>
    {
        public SystemStatusOverviewAE()
            : base(new SystemStatusInfoAE())
        {
        }

        /// <returns>Returns true if the polling service is started and ready to excute polling commands</returns>
        public bool IsPollerServiceReady()
        {
            // Uses a non-short-circuit &, and == binds tighter, so this is three equality checks
            // combined; all three are always evaluated.
            return Info.PollerServiceReady
                == SystemInfoItemStatus.Okay & Info.EditorToPollerConnection
                == SystemInfoItemStatus.Okay & Info.PollerServiceState
                == PollerModuleState.Started;
        }

        /// <returns>Returns true if the polling service is started and data is ready to excute polling commands</returns>
        public bool IsSystemDataReady()
        {
            // Each step adds to the one before: poller ready, then database server ready, then the
            // data database attached.
            return IsPollerServiceReady() & IsDBServerReady() & Info.DataDBAttachment == SystemInfoItemStatus.Okay;
        }

        /// <returns>Returns true if system is ready (Data and Log DB is attached, and services operations is ready)</returns>
        public bool IsSystemReady()
        {
            return IsSystemDataReady() & Info.LogDBAttachment == SystemInfoItemStatus.Okay;
        }

        /// <summary>
        /// A missing Info or no editor-to-poller connection blocks the start before any database
        /// check is made.
        /// </summary>
        public bool IsClientAllowedToStart()
        {
            if (Info == null)
            {
                return false;
            }

            // If NOT connected to editor
            if (Info.EditorToPollerConnection != SystemInfoItemStatus.Okay)
            {
                return false;
            }

            // Both databases are attached, then its time to check if system is ready...
            if (IsBothDatabasesAttached())
            {
                // With both databases attached, the whole system must be ready.
                return IsSystemReady();
            }
            else
            {
                // ...but maybe our databases are detached
                return IsPollerServicePaused();
            }
        }

        public bool IsPollerServiceStarting()
        {
            return Info.PollerServiceState == PollerModuleState.Starting;
        }

        public bool IsPollerServiceStarted()
        {
            return Info.PollerServiceState == PollerModuleState.Started;
        }

        public bool IsPollerServiceStopped()
        {
            return Info.PollerServiceState == PollerModuleState.Stopped;
        }

        public bool IsPollerServicePausing()
        {
            return Info.PollerServiceState == PollerModuleState.Pausing;
        }

        public bool IsPollerServicePaused()
        {
            return Info.PollerServiceState == PollerModuleState.Paused;
        }

        /// <summary>
        /// Starting and Pausing are passing states; only Paused, Started and Stopped count as
        /// final.
        /// </summary>
        public bool IsPollerStateFinal()
        {
            return Info.PollerServiceState == PollerModuleState.Paused ||
                   Info.PollerServiceState == PollerModuleState.Started ||
                   Info.PollerServiceState == PollerModuleState.Stopped;
        }

        public bool IsOneDatabaseAttached()
        {
            return Info.DataDBAttachment == SystemInfoItemStatus.Okay || Info.LogDBAttachment == SystemInfoItemStatus.Okay;
        }

        public bool IsBothDatabasesDetached()
        {
            // True only when neither database is attached, so it is not the opposite of
            // IsBothDatabasesAttached.
            return Info.DataDBAttachment != SystemInfoItemStatus.Okay && Info.LogDBAttachment != SystemInfoItemStatus.Okay;
        }

        /// <summary>
        /// Info.StartingProgress is compared with UtcNow, so it must be stored in UTC or the
        /// 5-second window will be off.
        /// </summary>
        public bool IsStartingProgressing()
        {
            // has been in progress the last 5 seconds or so?
            return (DateTime.UtcNow - Info.StartingProgress).TotalSeconds < 5;
        }

        /// <summary>
        /// Returns true if any checked item equals the status; hardware polling is checked only
        /// when asked, and EditorToPollerConnection is never checked.
        /// </summary>
        public bool HasValue(SystemInfoItemStatus status, bool includeHwPollingStatus = false)
        {
            if (Info.PollerServiceReady == status)
            {
                return true;
            }
            if (Info.PollerToDBServerConnection == status)
            {
                return true;
            }
            if (Info.DBServerStatus == status)
            {
                return true;
            }
            if (Info.DataDBAttachment == status)
            {
                return true;
            }
            if (Info.LogDBAttachment == status)
            {
                return true;
            }
            if (Info.DataDBFileExisting == status)
            {
                return true;
            }
            if (Info.LogDBFileExisting == status)
            {
                return true;
            }
            if (includeHwPollingStatus && Info.HWPollingStatus == status)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Base class for both UniLock AE and the UniLock Windows stuff.
    /// </summary>
    public abstract class SystemStatusOverviewBase<TItems> where TItems : ISystemStatusItems
    {
        public TItems Info { get; private set; }

        protected SystemStatusOverviewBase(TItems info)
        {
            // Checking here means every later use of Info can skip its own null check.
            if (info == null)
                throw new ArgumentNullException();
            Info = info;
        }

        /// <summary>
        /// Check if the polling system is ready and has a connection to the database server, and databases are ready (attached, exists etc.)
        /// </summary>
        public bool IsDatabasesReady()
        {
            // Short-circuits, so the attachment check runs only when the database server is ready.
            return IsDBServerReady() && IsBothDatabasesAttached();
        }

        public bool IsDBServerReady()
        {
            return Info.PollerToDBServerConnection
                == SystemInfoItemStatus.Okay & Info.DBServerStatus
                == SystemInfoItemStatus.Okay;
        }

        public bool IsBothDatabasesAttached()
        {
            return Info.DataDBAttachment == SystemInfoItemStatus.Okay & Info.LogDBAttachment == SystemInfoItemStatus.Okay;
        }
    }
}
