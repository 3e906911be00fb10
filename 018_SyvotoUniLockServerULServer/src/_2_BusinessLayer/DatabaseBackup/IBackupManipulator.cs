/*
 * Persistence side of a database backup: it loads the backup setup and the poller user account,
 * records each progress message, and stores the final result.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    public interface IBackupManipulator
    {
        /// <summary>
        /// maxBackups and backupSubfolder are passed by ref, so the implementation can overwrite
        /// the caller's values with the setup stored for the given backup kind.
        /// </summary>
        void LoadSetup(ref int maxBackups, ref bool backupSubfolder, BackupSource backupKind);
        void LoadPollerUserAccount(PollerProgramFunction programFunction, out PollerUserAccount pollerUserAccount);
        void SaveProgress(ref bool logBackupResult, ref bool backupStartLogged, string backupName, ProgressEvent progressMessage);
        void SaveResult(BackupResult databaseBackupResult);
    }
}
