/*
 * Exposes warning thresholds, one as a database space percentage and one as drive bytes, plus
 * low-space flags for the drive, the data and log databases, and the backup source and target
 * drives. A snapshot comes from GetSystemResourcesInfo.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    public interface ISystemResourcesMonitor
    {
        int WarningLevelDatabaseSpaceAvailablePercent { get; }
        double WarningLevelDriveSpaceAvailableBytes { get; }
        bool DriveSpaceLow { get; }
        bool DataDbSpaceLow { get; }
        bool LogDbSpaceLow { get; }
        bool BackupSourceDriveSpaceLow { get; }
        bool BackupTargetDriveSpaceLow { get; }

        PLSystemResourcesInfo GetSystemResourcesInfo();
    }
}
