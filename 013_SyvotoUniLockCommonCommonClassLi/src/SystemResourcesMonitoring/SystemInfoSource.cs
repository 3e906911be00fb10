/*
 * Supplies raw storage figures for a database: drive details come from DriveInfo on the database's
 * path, while database size and size limit come from the UTDatabase singleton.
 */
using System.IO;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.CommonClassLib.SystemResourcesMonitoring
{
    public class SystemInfoSource : ISystemInfoSource
    {
        public SystemInfoSource()
        {
        }
        /// <summary>
        /// Returns false with Name null and both sizes 0 if resolving the path or reading the drive
        /// throws; sizes are in bytes as DriveInfo reports them.
        /// </summary>
        public bool GetDriveInfo(DatabaseType Database, out string Name, out double TotalSize, out double AvailableFreeSpace)
        {
            Name = null;
            TotalSize = 0;
            AvailableFreeSpace = 0;
            try
            {
                string DatabasePath;
                UTDatabase.Instance.GetDatabasePath(Database, out DatabasePath);
                // The drive is taken from the database path, so the figures describe whatever
                // volume holds that database.
                DriveInfo DBDrive = new DriveInfo(DatabasePath);
                Name = DBDrive.Name;
                TotalSize = DBDrive.TotalSize;
                AvailableFreeSpace = DBDrive.AvailableFreeSpace;
                return true;
            }
            catch
            {
            }
            return false;
        }
        public bool GetDatabaseSpaceUsed(DatabaseType Database, out double SpaceUsed)
        {
            return UTDatabase.Instance.GetDatabaseSize(Database, out SpaceUsed);
        }
        public bool GetDatabaseSizeLimit(out double DatabaseSizeLimit)
        {
            return UTDatabase.Instance.GetDatabaseSizeLimit(out DatabaseSizeLimit);
        }
    }
}
