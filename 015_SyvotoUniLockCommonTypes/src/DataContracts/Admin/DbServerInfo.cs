using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Admin
{
  /// <summary>
  /// WCF data contract; NotConfigured is zero and therefore the default.
  /// </summary>
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum DbServerInfo
  {
    [EnumMember]
    NotConfigured = 0,

    [EnumMember]
    Stopped,

    [EnumMember]
    Ready,

    [EnumMember]
    ConnectionFailed,

    [EnumMember]
    UnknownError,

    [EnumMember]
    NoneInstalled
  }

}
