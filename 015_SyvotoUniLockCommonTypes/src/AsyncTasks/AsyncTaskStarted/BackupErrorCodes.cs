/*
 * Backup result codes. BackupInProgress is another name for BackupAlreadyRunning (2), and the
 * critical-task code jumps to 1000.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
namespace Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted
{
  [DataContract(Namespace = ServiceNamespace.DataContractUri)]
  public enum BackupErrorCodes
  {
    OK,
    Failed,
    BackupAlreadyRunning,
    BackupInProgress = BackupAlreadyRunning,
    NotEnoughSpace,
    CriticalBackupTaskAlredyStarted = 1000
  }
}
