/*
 * Reports, for a given database, the drive it sits on with its name and sizes, the space the
 * database uses, and the database size limit. Each call returns a bool alongside its out values.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.SystemResourcesMonitoring
{
    public interface ISystemInfoSource
    {
        bool GetDriveInfo(DatabaseType Database, out string Name, out double TotalSize, out double AvailableFreeSpace);

        bool GetDatabaseSpaceUsed(DatabaseType Database, out double SpaceUsed);

        bool GetDatabaseSizeLimit(out double DatabaseSizeLimit);
    }
}
