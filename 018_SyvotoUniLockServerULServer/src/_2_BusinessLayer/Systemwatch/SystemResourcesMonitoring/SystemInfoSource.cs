namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    using System;
    using System.IO;

    using Syvoto.SharedLibrary.FilesFolders;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;

    /// <summary>
    /// The figures the resources monitor compares: the drives, the databases' files, space used and
    /// size limit (from the SQL Server the server uses) and the data files the backup takes with it
    /// (the log file repository, without the folders and files the backup leaves out).
    /// </summary>
    public class SystemInfoSource : ISystemInfoSource
    {
        public bool GetDriveInfo(string path, out string name, out double totalSize, out double availableFreeSpace)
        {
            name = null;
            totalSize = 0;
            availableFreeSpace = 0;
            try
            {
                var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
                name = drive.Name;
                totalSize = drive.TotalSize;
                availableFreeSpace = drive.AvailableFreeSpace;
                return true;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceWarning("SystemInfoSource::GetDriveInfo - {0}: {1}", path, e.Message);
            }
            return false;
        }

        public bool GetDataFilesSize(string path, out double filesSize)
        {
            filesSize = 0;
            long size = 0;
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path)
                || !new FileCopy().GetTotalFilesSize(path, BackupUtils.GetExcludeFolders(), BackupUtils.GetExcludeFiles(), ref size, false))
                return false;

            filesSize = size;
            return true;
        }

        public string GetDataFilesPath() => UnilockFolders.GetFolder(FolderType.LogFileRepository);

        public bool GetDatabasePath(DatabaseType database, out string path) => UTDatabase.Instance.GetDatabasePath(database, out path);

        public bool GetDatabaseSpaceUsed(DatabaseType database, out double spaceUsed) => UTDatabase.Instance.GetDatabaseSize(database, out spaceUsed);

        public bool GetDatabaseSizeLimit(out double databaseSizeLimit) => UTDatabase.Instance.GetDatabaseSizeLimit(out databaseSizeLimit);
    }
}
