/*
 * Serializable request result that adds to the base status, and optional description, an ImportId
 * holding the string form of a log file token.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults {
  [DataContract(Name="ImportResult", Namespace="")]
  public class ImportResult : RequestResult {
    public ImportResult () {
    }

    public ImportResult(StatusIDEnum id, LogFileToken logFileToken) : base(id) {
      ImportId = logFileToken.ToString();
    }

    public ImportResult (StatusIDEnum id, string description, LogFileToken logFileToken) : base(id, description) {
      ImportId = logFileToken.ToString();
    }

    /// <summary>
    /// Order = 5 fixes where ImportId appears among the data members when the result is serialized.
    /// </summary>
    [DataMember(Name = "ImportId", Order = 5)]
    public string ImportId { get; set; }
  }
}
