/*
 * Result that carries a LogFileRoot under the serialized name ImportLogs. Logs is typed as object,
 * so KnownType and XmlInclude register LogFileRoot with the data contract serializer and the
 * XmlSerializer.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults {
  [DataContract(Name = "UniLockLogResult", Namespace = "")]
  [KnownType(typeof(LogFileRoot))]
  [XmlInclude(typeof(LogFileRoot))]
  public class UniLockLogResult : RequestResult {
    public UniLockLogResult() { }

    public UniLockLogResult(StatusIDEnum id, LogFileRoot logs)
      : base(id) {
      Logs = logs;
    }

    public UniLockLogResult(StatusIDEnum id, string description, LogFileRoot logs)
      : base(id, description) {
      Logs = logs;
    }

    /// <summary>
    /// Both constructors assign a LogFileRoot, but the public setter accepts any object.
    /// </summary>
    [DataMember(Name = "ImportLogs", Order = 4)]
    public object Logs { get; set; }
  }
}
