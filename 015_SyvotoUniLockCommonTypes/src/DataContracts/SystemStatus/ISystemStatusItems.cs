/*
 * Defines the values a status report uses and the settable properties it carries. There are nine
 * health checks typed as SystemInfoItemStatus, four name or folder strings, the poller module
 * state and a DateTime.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    /// <summary>
    /// Only Okay, Failed, Unknown and Warning carry EnumMember, so only those four names are in the
    /// data contract. Every alias equals one of the first three values, so testing against Ok or
    /// Error is the same as testing against Okay or Failed.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum SystemInfoItemStatus
    {
        [EnumMember]
        Okay,

        [EnumMember]
        Failed,

        [EnumMember]
        Unknown,
        // Other spellings that callers use for the members above.
        Ok = Okay,
        OK = Okay,
        ServiceOk = Okay,
        ReadOk = Okay,
        Working = Okay,
        Yes = Okay,
        Enabled = Okay,
        Error = Failed,
        ServiceStopped = Failed,
        ReadFailed = Failed,
        Stopped = Failed,
        NotChecked = Unknown,
        Waiting = Unknown,
        NotReady = Unknown,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Warning = 3,
        /// <summary>
        /// DetachedAndExist equals Okay (0), so any check for Okay also accepts it.
        /// </summary>
        DetachedAndExist = Okay,
    }

    public interface ISystemStatusItems
    {
        SystemInfoItemStatus PollerServiceReady { get; set; }

        SystemInfoItemStatus PollerToDBServerConnection { get; set; }

        SystemInfoItemStatus DBServerStatus { get; set; }

        SystemInfoItemStatus DataDBAttachment { get; set; }

        SystemInfoItemStatus LogDBAttachment { get;set; }

        SystemInfoItemStatus DataDBFileExisting { get; set; }

        SystemInfoItemStatus LogDBFileExisting { get; set; }

        SystemInfoItemStatus HWPollingStatus { get; set; }

        SystemInfoItemStatus SystemResourcesStatus { get; set; }

        string DataDBFileName { get; set; }

        string LogDBFileName { get; set; }

        string DBServerInstanceName { get; set; }

        string PictureFolder { get; set; }

        /// <summary>
        /// This property uses PollerModuleState rather than SystemInfoItemStatus, so it has its own
        /// value set.
        /// </summary>
        PollerModuleState PollerServiceState { get; set; }

        System.DateTime StartingProgress { get; set; }
    }
}
