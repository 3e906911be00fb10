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
    // Other spellings that callers use for the members above: the admin service sets these and
    // the status text and the user message read them under the names above.
    ConnectFailed = ConnectionFailed,
    DbServerConnected = Ready,
    NoInstanceInstalled = NotConfigured,
    NoInstanceRunning = Stopped,
    ServiceStoped = Stopped,
    NoSQLInstalled = NoneInstalled,
    SqlNotInstalled = NoneInstalled,
  }

}
