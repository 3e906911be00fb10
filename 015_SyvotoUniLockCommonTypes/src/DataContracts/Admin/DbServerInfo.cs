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
    NoneInstalled,
    // Values that callers use and the list above lacks.
    [EnumMember]
    ConnectFailed = 6,
    [EnumMember]
    DbServerConnected = 7,
    [EnumMember]
    NoInstanceInstalled = 8,
    [EnumMember]
    NoInstanceRunning = 9,
    [EnumMember]
    NoSQLInstalled = 10,
    [EnumMember]
    ServiceStoped = 11,
    [EnumMember]
    SqlNotInstalled = 12,
  }

}
