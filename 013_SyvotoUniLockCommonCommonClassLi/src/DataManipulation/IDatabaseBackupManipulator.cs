/*
 * Declares how the automatic backup setting and the manual backup settings are saved and loaded
 * together as a pair.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDatabaseBackupManipulator
    {
        /// <summary>
        /// autoBackupSetting is passed by ref, so Save can hand a changed auto backup setting back
        /// to the caller. The manual settings are passed normally.
        /// </summary>
        UniLockDBResult Save(ref dbAutoBackupSetting autoBackupSetting, dbBackupSettings manualBackupSetting, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out dbAutoBackupSetting autoBackupSetting, out dbBackupSettings manualBackupSetting);
    }
}
