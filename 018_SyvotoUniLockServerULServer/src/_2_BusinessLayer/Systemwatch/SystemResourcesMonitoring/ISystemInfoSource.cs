/*
 * Supplies raw figures for resource monitoring: drive size and free space for a path, data file
 * size and path, and per database type its path, used space and size limit. Every method except
 * GetDataFilesPath returns a bool and hands its values back through out parameters.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    public interface ISystemInfoSource
    {
        bool GetDriveInfo(string path, out string name, out double totalSize, out double availableFreeSpace);
        bool GetDataFilesSize(string path, out double filesSize);
        string GetDataFilesPath();
        bool GetDatabasePath(DatabaseType database, out string path);
        bool GetDatabaseSpaceUsed(DatabaseType database, out double spaceUsed);
        bool GetDatabaseSizeLimit(out double databaseSizeLimit);
    }
}
