/*
 * Holds one snapshot of system health for the poller service: per-component status flags, database
 * file and instance names, the picture folder, the poller module state and a starting-progress
 * timestamp. All of these are exposed as data members for serialization. A new instance starts
 * cleared through Clear. Set copies another snapshot into this one in place, StateEquals compares
 * two snapshots member by member, and ToString renders them as multi-line text.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    /// <summary>
    /// KnownType registers SystemInfoItemStatus with the data contract serializer alongside this
    /// class.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(SystemInfoItemStatus))]
    public class SystemStatusItems : ISystemStatusItems
    {
        #region Constructor
        /// <summary>
        /// Calling Clear here means a freshly built instance reports every status as Unknown and
        /// every name as an empty string rather than null.
        /// </summary>
        public SystemStatusItems()
        {
            Clear();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Poller service telegram poller status.
        /// </summary>
        [DataMember]
        public SystemInfoItemStatus PollerServiceReady { get; set; }

        /// <summary>
        /// Status of connection between Poller serviuce and database
        /// </summary>
        [DataMember]
        public SystemInfoItemStatus PollerToDBServerConnection { get; set; }

        [DataMember]
        public SystemInfoItemStatus DBServerStatus { get; set; }

        [DataMember]
        public SystemInfoItemStatus DataDBAttachment { get; set; }

        [DataMember]
        public SystemInfoItemStatus LogDBAttachment { get; set; }

        [DataMember]
        public SystemInfoItemStatus DataDBFileExisting { get; set; }

        [DataMember]
        public SystemInfoItemStatus LogDBFileExisting { get; set; }

        [DataMember]
        public SystemInfoItemStatus HWPollingStatus { get; set; }

        [DataMember]
        public SystemInfoItemStatus SystemResourcesStatus { get; set; }

        /// <summary>
        /// Clear sets the four name strings to empty, but Set copies whatever the source holds, so
        /// they can be null afterwards.
        /// </summary>
        [DataMember]
        public string DataDBFileName { get; set; }

        [DataMember]
        public string LogDBFileName { get; set; }

        [DataMember]
        public string DBServerInstanceName { get; set; }

        [DataMember]
        public string PictureFolder { get; set; }

        [DataMember]
        public PollerModuleState PollerServiceState { get; set; }

        /// <summary>
        /// Set to DateTime.MinValue by Clear. It takes part in StateEquals, so two snapshots that
        /// differ only in this time are not equal.
        /// </summary>
        [DataMember]
        public DateTime StartingProgress { get; set; }
        #endregion

        #region Public Methods

        public bool StateEquals(ISystemStatusItems items)
        {
            // A null argument counts as different, even when this instance is freshly cleared.
            if (items == null)
            {
                return false;
            }
            // Uses the non-short-circuit & so all fifteen comparisons are evaluated, and the
            // result is true only when every one holds. Strings compare by value, so null and
            // empty differ. DateTime equality compares ticks only.
            return (
                this.PollerServiceReady == items.PollerServiceReady &
                this.PollerToDBServerConnection == items.PollerToDBServerConnection &
                this.DBServerStatus == items.DBServerStatus &
                this.DataDBAttachment == items.DataDBAttachment &
                this.LogDBAttachment == items.LogDBAttachment &
                this.DataDBFileExisting == items.DataDBFileExisting &
                this.LogDBFileExisting == items.LogDBFileExisting &
                this.DataDBFileName == items.DataDBFileName &
                this.LogDBFileName == items.LogDBFileName &
                this.DBServerInstanceName == items.DBServerInstanceName &
                this.HWPollingStatus == items.HWPollingStatus &
                this.PictureFolder == items.PictureFolder &
                this.SystemResourcesStatus == items.SystemResourcesStatus &
                this.PollerServiceState == items.PollerServiceState &
                this.StartingProgress == items.StartingProgress);
        }


        /// <summary>
        /// Clears all properties (sets them to Unknown or empty)
        /// </summary>
        public void Clear()
        {
            this.PollerServiceReady = SystemInfoItemStatus.Unknown;
            this.PollerToDBServerConnection = SystemInfoItemStatus.Unknown;
            this.DBServerStatus = SystemInfoItemStatus.Unknown;
            this.DataDBAttachment = SystemInfoItemStatus.Unknown;
            this.LogDBAttachment = SystemInfoItemStatus.Unknown;
            this.DataDBFileExisting = SystemInfoItemStatus.Unknown;
            this.LogDBFileExisting = SystemInfoItemStatus.Unknown;
            this.HWPollingStatus = SystemInfoItemStatus.Unknown;
            this.SystemResourcesStatus = SystemInfoItemStatus.Unknown;
            this.DataDBFileName = String.Empty;
            this.LogDBFileName = String.Empty;
            this.DBServerInstanceName = String.Empty;
            this.PictureFolder = String.Empty;
            this.PollerServiceState = PollerModuleState.Unknown;
            this.StartingProgress = DateTime.MinValue;
        }


        /// <summary>
        /// Copies all fifteen values from the source into this existing instance, so the object
        /// keeps its identity. A null source leaves every member unchanged.
        /// </summary>
        public void Set(ISystemStatusItems items)
        {
            if (items != null)
            {
                this.PollerServiceReady = items.PollerServiceReady;
                this.PollerToDBServerConnection = items.PollerToDBServerConnection;
                this.DBServerStatus = items.DBServerStatus;
                this.DataDBAttachment = items.DataDBAttachment;
                this.LogDBAttachment = items.LogDBAttachment;
                this.DataDBFileExisting = items.DataDBFileExisting;
                this.LogDBFileExisting = items.LogDBFileExisting;
                this.HWPollingStatus = items.HWPollingStatus;
                // Only string references are copied; strings are immutable, so later assignments
                // on the source do not affect this copy.
                this.DataDBFileName = items.DataDBFileName;
                this.LogDBFileName = items.LogDBFileName;
                this.DBServerInstanceName = items.DBServerInstanceName;
                this.PictureFolder = items.PictureFolder;
                this.SystemResourcesStatus = items.SystemResourcesStatus;
                this.PollerServiceState = items.PollerServiceState;
                this.StartingProgress = items.StartingProgress;
            }
        }

        /// <summary>
        /// Emits one "Label: value" line per member, in a fixed order that differs from the
        /// declaration order; enum members print through their ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(String.Format("DBServerInstanceName: {0}", DBServerInstanceName));
            sb.AppendLine(String.Format("DBServerStatus: {0}", DBServerStatus));
            sb.AppendLine(String.Format("DataDBFileName: {0}", DataDBFileName));
            sb.AppendLine(String.Format("DataDBFileExisting: {0}", DataDBFileExisting));
            sb.AppendLine(String.Format("DataDBAttachment: {0}", DataDBAttachment));
            sb.AppendLine(String.Format("LogDBFileName: {0}", LogDBFileName));
            sb.AppendLine(String.Format("LogDBFileExisting: {0}", LogDBFileExisting));
            sb.AppendLine(String.Format("LogDBAttachment: {0}", LogDBAttachment));
            sb.AppendLine(String.Format("PollerServiceReady: {0}", PollerServiceReady));
            sb.AppendLine(String.Format("PollerToDBServerConnection: {0}", PollerToDBServerConnection));
            sb.AppendLine(String.Format("HWPollingStatus: {0}", HWPollingStatus));
            // The label reads PictureFolderName although the property is PictureFolder, so text
            // matching on this output must use that label.
            sb.AppendLine(String.Format("PictureFolderName: {0}", PictureFolder));
            sb.AppendLine(String.Format("SystemResourcesStatus: {0}", SystemResourcesStatus));
            sb.AppendLine(String.Format("PollerService state: {0}", PollerServiceState));
            // For a cleared instance the custom format yields 0001-01-01  00:00:00.000, with two
            // spaces between the date and the time.
            sb.AppendLine(String.Format("StartingProgress: {0}", StartingProgress.ToString("yyyy-MM-dd  HH:mm:ss.fff")));
            return sb.ToString();
        }
        #endregion
    }
}
