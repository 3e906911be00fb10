/*
 * Observable copy of system status. It stores the same SystemStatusItems values as
 * SystemStatusInfo plus an EditorToPollerConnection status of its own, and it raises events
 * instead of stamping a change time. A property setter raises SystemInfoChanged through
 * SendUpdatedEvent only when the stored value actually changes. The four database-related setters
 * also pass the previous value, so a change from Ok to Failed raises DBConnectionLost. SetOnNewer
 * copies a received SystemStatusInfo through these setters, so one update fires one event per
 * changed item.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    public class SystemStatusInfoAE : ISystemStatusInfoAe
    {
        /// <summary>
        /// Holds every status except EditorToPollerConnection, so m_Items.StateEquals and the
        /// appended m_Items text do not include that one.
        /// </summary>
        private readonly SystemStatusItems m_Items;
        private SystemInfoItemStatus m_EditorToPollerConnection;

        public SystemStatusInfoAE()
        {
            m_Items = new SystemStatusItems();
            // No handler can be attached yet inside the constructor, so the events raised by
            // Clear's setters reach no one here.
            Clear();
        }

        /// <summary>
        /// Raised for each changed value with the item, the new value and true. Handlers run
        /// synchronously inside the setter, after the value is stored.
        /// </summary>
        public event EventHandler<SystemInfoEventArgs> SystemInfoChanged;

        /// <summary>
        /// Raised after SystemInfoChanged when a database-related status goes from Ok to Failed,
        /// with the new value and false in the event arguments.
        /// </summary>
        public event EventHandler<SystemInfoEventArgs> DBConnectionLost;

        /// <summary>
        /// Both timestamps are set only by Clear and SetOnNewer, and neither raises an event.
        /// </summary>
        public DateTime ReadUtcTime { get; private set; }

        public DateTime ChangedUtcTime { get; private set; }

        public SystemInfoItemStatus PollerServiceReady
        {
            get { return m_Items.PollerServiceReady; }
            set
            {
                if (m_Items.PollerServiceReady != (m_Items.PollerServiceReady = value))
                {
                    // No old value is passed, so this item can never trigger DBConnectionLost.
                    SendUpdatedEvent(UniLockSystemItem.PollerServiceStatus, m_Items.PollerServiceReady);
                }
            }
        }

        public SystemInfoItemStatus PollerToDBServerConnection
        {
            get { return m_Items.PollerToDBServerConnection; }
            set
            {
                // The old value must be captured before the assignment inside the condition,
                // because afterwards only the new value remains. SendUpdatedEvent needs both
                // values to detect Ok to Failed.
                var oldValue = m_Items.PollerToDBServerConnection;
                if (m_Items.PollerToDBServerConnection != (m_Items.PollerToDBServerConnection = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.PollerToDBServerConnection, m_Items.PollerToDBServerConnection, oldValue);
                }
            }
        }

        public SystemInfoItemStatus DBServerStatus
        {
            get { return m_Items.DBServerStatus; }
            set
            {
                var oldValue = m_Items.DBServerStatus;
                if (m_Items.DBServerStatus != (m_Items.DBServerStatus = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.DBServerStatus, m_Items.DBServerStatus, oldValue);
                }
            }
        }

        public SystemInfoItemStatus DataDBAttachment
        {
            get { return m_Items.DataDBAttachment; }
            set
            {
                var oldValue = m_Items.DataDBAttachment;
                if (m_Items.DataDBAttachment != (m_Items.DataDBAttachment = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.DataDBAttachment, m_Items.DataDBAttachment, oldValue);
                }
            }
        }

        public SystemInfoItemStatus LogDBAttachment
        {
            get { return m_Items.LogDBAttachment; }
            set
            {
                var oldValue = m_Items.LogDBAttachment;
                if (m_Items.LogDBAttachment != (m_Items.LogDBAttachment = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.LogDBAttachment, m_Items.LogDBAttachment, oldValue);
                }
            }
        }

        public SystemInfoItemStatus DataDBFileExisting
        {
            get { return m_Items.DataDBFileExisting; }
            set
            {
                if (m_Items.DataDBFileExisting != (m_Items.DataDBFileExisting = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.DataDBFileExisting, m_Items.DataDBFileExisting);
                }
            }
        }

        public SystemInfoItemStatus LogDBFileExisting
        {
            get { return m_Items.LogDBFileExisting; }
            set
            {
                if (m_Items.LogDBFileExisting != (m_Items.LogDBFileExisting = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.LogDBFileExisting, m_Items.LogDBFileExisting);
                }
            }
        }

        public SystemInfoItemStatus HWPollingStatus
        {
            get { return m_Items.HWPollingStatus; }
            set
            {
                if (m_Items.HWPollingStatus != (m_Items.HWPollingStatus = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.HWPollingStatus, m_Items.HWPollingStatus);
                }
            }
        }

        public SystemInfoItemStatus SystemResourcesStatus
        {
            get { return m_Items.SystemResourcesStatus; }
            set
            {
                if (m_Items.SystemResourcesStatus != (m_Items.SystemResourcesStatus = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.SystemResources, m_Items.SystemResourcesStatus);
                }
            }
        }

        public string DataDBFileName
        {
            get { return m_Items.DataDBFileName; }
            set
            {
                if (m_Items.DataDBFileName != (m_Items.DataDBFileName = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.DataDBFileName, m_Items.DataDBFileName);
                }
            }
        }

        public string LogDBFileName
        {
            get { return m_Items.LogDBFileName; }
            set
            {
                if (m_Items.LogDBFileName != (m_Items.LogDBFileName = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.LogDBFileName, m_Items.LogDBFileName);
                }
            }
        }

        public string DBServerInstanceName
        {
            get { return m_Items.DBServerInstanceName; }
            set
            {
                if (m_Items.DBServerInstanceName != (m_Items.DBServerInstanceName = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.DBServerInstanceName, m_Items.DBServerInstanceName);
                }
            }
        }

        public string PictureFolder
        {
            get { return m_Items.PictureFolder; }
            set
            {
                if (m_Items.PictureFolder != (m_Items.PictureFolder = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.PictureFolder, m_Items.PictureFolder);
                }
            }
        }

        public PollerModuleState PollerServiceState
        {
            get { return m_Items.PollerServiceState; }
            set
            {
                if (m_Items.PollerServiceState != (m_Items.PollerServiceState = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.PollerServiceState, m_Items.PollerServiceState);
                }
            }
        }

        public DateTime StartingProgress
        {
            get { return m_Items.StartingProgress; }
            set
            {
                // Stored as UTC before comparing, as in SystemStatusInfo, so the same instant
                // given as local time raises no event.
                if (m_Items.StartingProgress != (m_Items.StartingProgress = value.ToUniversalTime()))
                {
                    SendUpdatedEvent(UniLockSystemItem.StartingProgress, m_Items.StartingProgress);
                }
            }
        }

        public SystemInfoItemStatus EditorToPollerConnection
        {
            get { return m_EditorToPollerConnection; }
            set
            {
                // Compares the old value with the assigned one and raises an event only when they
                // differ. SetOnNewer never sets this property.
                if (m_EditorToPollerConnection != (m_EditorToPollerConnection = value))
                {
                    SendUpdatedEvent(UniLockSystemItem.EditorToPollerConnection, m_EditorToPollerConnection);
                }
            }
        }

        public bool StateEquals(SystemStatusInfo info)
        {
            // Compares only the m_Items values with info. EditorToPollerConnection is held outside
            // m_Items and does not take part.
            return m_Items.StateEquals(info);
        }

        public void Clear()
        {
            // The timestamps are reset directly, without events, while every other field goes
            // through its setter. After construction, each value not already at its reset value
            // raises SystemInfoChanged. Example: DBServerStatus going from Ok to Unknown raises
            // SystemInfoChanged but not DBConnectionLost, since the new value is not Failed.
            ReadUtcTime = DateTime.MinValue;
            ChangedUtcTime = DateTime.MinValue;
            PollerServiceReady = SystemInfoItemStatus.Unknown;
            PollerToDBServerConnection = SystemInfoItemStatus.Unknown;
            DBServerStatus = SystemInfoItemStatus.Unknown;
            DataDBAttachment = SystemInfoItemStatus.Unknown;
            LogDBAttachment = SystemInfoItemStatus.Unknown;
            DataDBFileExisting = SystemInfoItemStatus.Unknown;
            LogDBFileExisting = SystemInfoItemStatus.Unknown;
            HWPollingStatus = SystemInfoItemStatus.Unknown;
            SystemResourcesStatus = SystemInfoItemStatus.Unknown;
            DataDBFileName = string.Empty;
            LogDBFileName = string.Empty;
            DBServerInstanceName = string.Empty;
            PictureFolder = string.Empty;
            PollerServiceState = PollerModuleState.Unknown;
            StartingProgress = DateTime.MinValue;
            EditorToPollerConnection = SystemInfoItemStatus.Unknown;
        }

        /// <summary>
        /// SetOnNewer uses to replace the member structures with the supplied new structure if
        /// the member structure ReadUtcTime is older that the new one
        /// </summary>
        /// <param name="info">SystemStatusInfo structure containing new values.</param>
        /// <returns>
        /// Returns true if the structure is correctly updated.
        /// </returns>
        public bool SetOnNewer(SystemStatusInfo info)
        {
            // The >= accepts a snapshot read at the same moment as the current one, and the
            // initial DateTime.MinValue lets any first snapshot through. Example: if this
            // instance's ReadUtcTime is 10:00 and the incoming one is 09:59, the method returns
            // false and changes nothing.
            if (info != null && info.ReadUtcTime >= ReadUtcTime)
            {
                // Timestamps are copied as they are, without events. EditorToPollerConnection is
                // not touched, because SystemStatusInfo has no such value.
                ReadUtcTime = info.ReadUtcTime;
                ChangedUtcTime = info.ChangedUtcTime;
                // Assignment order sets event order: handlers see items in this sequence, with
                // SystemResourcesStatus after PictureFolder. Each handler sees the earlier items
                // already updated.
                PollerServiceReady = info.PollerServiceReady;
                PollerToDBServerConnection = info.PollerToDBServerConnection;
                DBServerStatus = info.DBServerStatus;
                DataDBAttachment = info.DataDBAttachment;
                LogDBAttachment = info.LogDBAttachment;
                DataDBFileExisting = info.DataDBFileExisting;
                LogDBFileExisting = info.LogDBFileExisting;
                HWPollingStatus = info.HWPollingStatus;
                DataDBFileName = info.DataDBFileName;
                LogDBFileName = info.LogDBFileName;
                DBServerInstanceName = info.DBServerInstanceName;
                PictureFolder = info.PictureFolder;
                SystemResourcesStatus = info.SystemResourcesStatus;
                PollerServiceState = info.PollerServiceState;
                StartingProgress = info.StartingProgress;

                return true;
            }

            return false;
        }

        public override string ToString()
        {
            var infoString = new System.Text.StringBuilder();

            infoString.AppendLine("ReadUtcTime: " + ReadUtcTime.ToString("yyyy-MM-dd  HH:mm:ss.fff"));
            infoString.AppendLine("ChangedUtcTime: " + ChangedUtcTime.ToString("yyyy-MM-dd  HH:mm:ss.fff"));
            infoString.Append(m_Items);
            // Written separately because it is not part of m_Items.
            infoString.AppendLine(string.Format("EditorToPollerConnection: {0}", m_EditorToPollerConnection));

            return infoString.ToString();
        }

        /// <summary>
        /// Only the four database-related items pass oldInfo. For any other item oldInfo stays
        /// null, the is-test fails and DBConnectionLost is not raised. Every call site leaves
        /// newValue at true.
        /// </summary>
        private void SendUpdatedEvent(UniLockSystemItem item, object newInfo, object oldInfo = null, bool newValue = true)
        {
            try
            {
                if ((SystemInfoChanged != null) & newValue)
                {
                    SystemInfoChanged(this, new SystemInfoEventArgs(item, newInfo, newValue));
                }

                switch (item)
                {
                    case (UniLockSystemItem.PollerToDBServerConnection):
                    case (UniLockSystemItem.DBServerStatus):
                    case (UniLockSystemItem.DataDBAttachment):
                    case (UniLockSystemItem.LogDBAttachment):
                        // Boxed enum values pass the is-test; a null oldInfo does not. Example:
                        // DBServerStatus going from Ok to Failed raises SystemInfoChanged with
                        // (DBServerStatus, Failed, true), then DBConnectionLost with
                        // (DBServerStatus, Failed, false). Going from Unknown to Failed raises
                        // only SystemInfoChanged.
                        if (newInfo is SystemInfoItemStatus && oldInfo is SystemInfoItemStatus)
                        {
                            if (((SystemInfoItemStatus)newInfo == SystemInfoItemStatus.Failed) &&
                                ((SystemInfoItemStatus)oldInfo == SystemInfoItemStatus.Ok) &&
                                (DBConnectionLost != null))
                            {
                                DBConnectionLost(this, new SystemInfoEventArgs(item, newInfo, false));
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either event's handlers end here and are traced by message only,
                // and the value stays stored. A throw from a SystemInfoChanged handler skips the
                // DBConnectionLost check for that change.
                System.Diagnostics.Trace.TraceInformation(ex.Message);
            }
        }
    }
}
