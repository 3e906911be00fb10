using System.Runtime.Serialization;
using System.ServiceModel;
namespace Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted
{
  /// <summary>
  /// Identifies which part of a backup a report concerns; Overall is zero.
  /// </summary>
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum BackupTaskType
  {
    Overall,
    DataDatabaseBackup,
    LogDatabaseBackup,
    FileCopy,
    // Values that callers use and the list above lacks.
    CopyFiles = 4,
    LogBackup = 5,
    SqlBackup = 6,
    SqlServerDataBaseFiles = 7,
  }
}
