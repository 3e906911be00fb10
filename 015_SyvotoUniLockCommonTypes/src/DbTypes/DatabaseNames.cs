using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DbTypes
{
    /// <summary>
    /// The names of the two UniLock databases: the file name of each data file and the name SQL
    /// Server knows it by, and the demo database file that a demo install copies.
    /// </summary>
    public class DatabaseNames
    {
        public string DataDbName { get; } = "UniLockData.mdf";

        public string LogDbName { get; } = "UniLockLog.mdf";

        public string SysNameDataDB => Path.GetFileNameWithoutExtension(DataDbName);

        public string SysNameLogDB => Path.GetFileNameWithoutExtension(LogDbName);

        public FileInfo DemoFile => new FileInfo(Path.Combine(UnilockFolders.GetFolder(FolderType.DatabaseDemo), DataDbName));

        public string GetLogicalName(DatabaseType database)
        {
            return database == DatabaseType.LogDB ? SysNameLogDB : SysNameDataDB;
        }

        public string GetFilename(DatabaseType database)
        {
            return database == DatabaseType.LogDB ? LogDbName : DataDbName;
        }
    }
}
