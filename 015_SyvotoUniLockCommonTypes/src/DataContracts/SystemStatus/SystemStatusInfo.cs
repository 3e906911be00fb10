/*
 * Serializable snapshot of system status. The individual statuses, file names, poller state and
 * starting progress live in a SystemStatusItems object, and this class adds two timestamps. In
 * this class's code, ReadUtcTime changes only in the constructor, SetReadUtcTime and SetOnChanged.
 * ChangedUtcTime is stamped with the current UTC time when a setter stores a different value or
 * SetOnChanged accepts new state, and Clear resets it to MinValue. Clear leaves ReadUtcTime alone.
 */
using System.Runtime.Serialization;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    [KnownType(typeof(SystemStatusItems))]
    public class SystemStatusInfo : ISystemStatusInfo
    {
        /// <summary>
        /// This is the only field holding status values. It is readonly, so Clear and SetOnChanged
        /// update its contents rather than replacing the object.
        /// </summary>
        [DataMember]
        private readonly SystemStatusItems m_Items;

        public SystemStatusInfo()
        {
            m_Items = new SystemStatusItems();
            // Must run after m_Items exists, because Clear calls m_Items.Clear. It also sets
            // ChangedUtcTime to DateTime.MinValue.
            Clear();
            ReadUtcTime = DateTime.MinValue;
        }

        [DataMember]
        public DateTime ReadUtcTime { get; private set; }

        [DataMember]
        public DateTime ChangedUtcTime { get; private set; }

        public SystemInfoItemStatus PollerServiceReady
        {
            get { return m_Items.PollerServiceReady; }
            set
            {
                // C# evaluates the left operand first: the old value is read, then the new one is
                // assigned, and the two are compared. Example: setting Ok over Unknown stamps
                // ChangedUtcTime, while setting Ok again leaves it as it was.
                if (m_Items.PollerServiceReady != (m_Items.PollerServiceReady = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public SystemInfoItemStatus PollerToDBServerConnection
        {
            get { return m_Items.PollerToDBServerConnection; }
            set
            {
                if (m_Items.PollerToDBServerConnection != (m_Items.PollerToDBServerConnection = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public SystemInfoItemStatus DBServerStatus
        {
            get { return m_Items.DBServerStatus; }
            set
            {
                if (m_Items.DBServerStatus != (m_Items.DBServerStatus = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public SystemInfoItemStatus DataDBAttachment
        {
            get { return m_Items.DataDBAttachment; }
            set
            {
                if (m_Items.DataDBAttachment != (m_Items.DataDBAttachment = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public SystemInfoItemStatus LogDBAttachment
        {
            get { return m_Items.LogDBAttachment; }
            set
            {
                if (m_Items.LogDBAttachment != (m_Items.LogDBAttachment = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public string DataDBFileName
        {
            get { return m_Items.DataDBFileName; }
            set
            {
                // string != compares contents, so assigning an equal but distinct string does not
                // stamp ChangedUtcTime; null and the empty string count as different.
                if (m_Items.DataDBFileName != (m_Items.DataDBFileName = value))
                {
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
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
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public DateTime StartingProgress
        {
            get { return m_Items.StartingProgress; }
            set
            {
                // The value is converted to UTC before it is stored and compared, so a local time
                // naming the same instant as the stored value counts as unchanged.
                if (m_Items.StartingProgress != (m_Items.StartingProgress = value.ToUniversalTime()))
                {
                    ChangedUtcTime = DateTime.UtcNow;
                }
            }
        }

        public bool StateEquals(SystemStatusInfo info)
        {
            // SetOnChanged relies on this result to decide whether to copy.
            return m_Items.StateEquals(info);
        }

        public void Clear()
        {
            m_Items.Clear();
            ChangedUtcTime = DateTime.MinValue;
        }

        /// <summary>
        /// SetOnChanged uses to replace the member structures with the supplied new structure if
        /// anyone of the member structures has changed
        /// </summary>
        /// <param name="info">SystemStatusInfo structure containing new values.</param>
        /// <returns>
        /// Returns true if the structure is correctly updated.
        /// </returns>
        public bool SetOnChanged(SystemStatusInfo info)
        {
            // A null info or an equal state returns false and changes nothing, including
            // ReadUtcTime. So a newer read with the same state does not advance ReadUtcTime.
            if (info != null && !StateEquals(info))
            {
                m_Items.Set(info);
                ReadUtcTime = info.ReadUtcTime;
                // Stamped with this process's current UTC time rather than copied from info, so it
                // marks when this instance changed.
                ChangedUtcTime = DateTime.UtcNow;
                return true;
            }

            return false;
        }

        public void SetReadUtcTime(DateTime readUtcTime)
        {
            // ReadUtcTime has a private setter, so this is the only way callers set it directly.
            // The input is converted to UTC first, and an Unspecified kind is treated as local.
            ReadUtcTime = readUtcTime.ToUniversalTime();
        }

        public override string ToString()
        {
            var infoString = new System.Text.StringBuilder();

            // The custom format has two spaces between date and time. m_Items is appended through
            // its own ToString.
            infoString.AppendLine(string.Format("ReadUtcTime: {0}", ReadUtcTime.ToString("yyyy-MM-dd  HH:mm:ss.fff")));
            infoString.AppendLine(string.Format("ChangedUtcTime: {0}", ChangedUtcTime.ToString("yyyy-MM-dd  HH:mm:ss.fff")));
            infoString.Append(m_Items);

            return infoString.ToString();
        }
    }
}
