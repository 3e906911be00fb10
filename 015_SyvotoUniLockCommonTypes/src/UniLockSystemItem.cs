/*
 * Lists the system status items sent across the service contract: editor, poller service, database
 * server, data and log database files and attachments, hardware polling, pictures and resources.
 * StartingProgress ends the positional run at 16, and explicit values continue from 17 up to Count
 * at 31.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvoto.UniLock.Common.Types
{
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum UniLockSystemItem
  {
    [EnumMember]
    AccessEditorStatus = 0,

    [EnumMember]
    EditorToPollerConnection,

    [EnumMember]
    PollerServiceStatus,

    [EnumMember]
    PollerToDBServerConnection,

    [EnumMember]
    DBServerInstanceName,

    [EnumMember]
    DBServerStatus,

    [EnumMember]
    DataDBFileName,

    [EnumMember]
    LogDBFileName,

    [EnumMember]
    DataDBFileExisting,

    [EnumMember]
    LogDBFileExisting,

    [EnumMember]
    DataDBAttachment,

    [EnumMember]
    LogDBAttachment,

    [EnumMember]
    HWPollingStatus,

    [EnumMember]
    PictureFolder,

    [EnumMember]
    SystemResources,

    [EnumMember]
    PollerServiceState,

    [EnumMember]
    StartingProgress,
    // Other spellings that callers use for the members above.
    DataDbAttachment = DataDBAttachment,
    DataDbFileExisting = DataDBFileExisting,
    LogDbAttachment = LogDBAttachment,
    LogDbFileExisting = LogDBFileExisting,
    // Values that callers use and the list above lacks.
    [EnumMember]
    AccessEditor = 17,
    [EnumMember]
    AccessEditorAttachment = 18,
    [EnumMember]
    DBServerConnection = 19,
    [EnumMember]
    DataLogMaster = 20,
    [EnumMember]
    DataLogMasterAttachment = 21,
    [EnumMember]
    HWPolling = 22,
    [EnumMember]
    HardwarePolling = 23,
    [EnumMember]
    InvalidItem = 24,
    /// <summary>
    /// Localities has no EnumMember, so value 23 travels under the name HardwarePolling.
    /// </summary>
    Localities = HardwarePolling,
    [EnumMember]
    LogLogMaster = 26,
    [EnumMember]
    LogLogMasterAttachment = 27,
    [EnumMember]
    Poller = 28,
    [EnumMember]
    PollerAttachment = 29,
    /// <summary>
    /// SQLServer is 30, the highest item, and Count is 31. A loop from 0 to Count - 1 also visits
    /// 25, which no member has.
    /// </summary>
    [EnumMember]
    SQLServer = 30,
    // The number of items; it stays last.
    [EnumMember]
    Count = 31,
  }
}
