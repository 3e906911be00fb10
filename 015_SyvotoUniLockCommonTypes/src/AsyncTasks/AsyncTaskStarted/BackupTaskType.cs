/*
 * Backup step kinds, numbered 0 to 3. The aliases add no values: SqlBackup and
 * SqlServerDataBaseFiles both equal DataDatabaseBackup (1).
 */
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted
{
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum BackupTaskType
  {
    Overall,
    DataDatabaseBackup,
    LogDatabaseBackup,
    FileCopy,
    // Values that callers use and the list above lacks.
    CopyFiles = FileCopy,
    LogBackup = LogDatabaseBackup,
    SqlBackup = DataDatabaseBackup,
    SqlServerDataBaseFiles = DataDatabaseBackup,
  }
}
