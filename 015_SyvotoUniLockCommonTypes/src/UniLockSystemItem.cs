using System.Runtime.Serialization;
using System.ServiceModel;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Serialized over WCF; the implicit numbering from zero must match on both sides.
  /// </summary>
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

    /// <summary>
    /// Added last so earlier members keep their values.
    /// </summary>
    [EnumMember]
    StartingProgress,
  }
}
