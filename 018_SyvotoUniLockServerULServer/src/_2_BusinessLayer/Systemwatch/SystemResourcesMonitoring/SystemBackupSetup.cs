/*
 * Reads the automatic backup setting, then the account stored for the automatic backup folder, and
 * hands their fields to the caller as out parameters in one call. Both loads must succeed before
 * any out value is taken from them; otherwise the caller gets false and the defaults.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    /// <summary>
    /// The automatic database backup as the resources monitor checks it: whether it runs, whether
    /// it takes the sub folders, the folder it writes to and the account that reaches that folder.
    /// </summary>
    public class SystemBackupSetup : ISystemBackupSetup
    {
        private readonly IDatabaseBackupManipulator m_DatabaseBackupManipulator;
        private readonly IPollerUserAccountManipulator m_PollerUserAccountManipulator;

        public SystemBackupSetup(IDatabaseBackupManipulator databaseBackupManipulator, IPollerUserAccountManipulator pollerUserAccountManipulator)
        {
            m_DatabaseBackupManipulator = databaseBackupManipulator;
            m_PollerUserAccountManipulator = pollerUserAccountManipulator;
        }

        public bool GetBackupSetup(out bool autoBackupActive, out bool autoBackupSubfolders, out string autoBackupTargetPath, out PollerUserAccount pollerUserAccount)
        {
            // Every out value gets its default before the early returns, so a caller that ignores
            // a false result still reads false and null.
            autoBackupActive = false;
            autoBackupSubfolders = false;
            autoBackupTargetPath = null;
            pollerUserAccount = null;

            // A null automatic setting counts as a failure even when Load reports ok.
            if (!m_DatabaseBackupManipulator.Load(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting).IsOk || autoBackupSetting == null)
                return false;

            // A failed account load fails the whole call, even though the backup setting was
            // already read.
            if (!m_PollerUserAccountManipulator.Load(PollerProgramFunction.BackupFolderAutomatic, out dbPollerUserAccount account).IsOk)
                return false;

            autoBackupActive = autoBackupSetting.Active;
            autoBackupSubfolders = autoBackupSetting.BackupSubfolders;
            autoBackupTargetPath = autoBackupSetting.BackupFolder;
            pollerUserAccount = PollerUserAccountFactory.Get(account);
            return true;
        }
    }
}
