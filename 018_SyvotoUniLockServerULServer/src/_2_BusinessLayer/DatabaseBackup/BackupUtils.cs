/*
 * Supplies the folder names and the file names to exclude from database backups. Each call builds
 * a new case-sensitive set, so callers can change the result without affecting later calls.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    public static class BackupUtils
    {
        public static HashSet<string> GetExcludeFolders()
        {
            return new HashSet<string>() {    "Backup",
                                              "Restore" };
        }

        public static HashSet<string> GetExcludeFiles()
        {
            return new HashSet<string>() {    "UniLockData.mdf",
                                              "UniLockData_Log.ldf",
                                              "UniLockLog.mdf",
                                              "UniLockLog_Log.ldf" };
        }
    }
}
