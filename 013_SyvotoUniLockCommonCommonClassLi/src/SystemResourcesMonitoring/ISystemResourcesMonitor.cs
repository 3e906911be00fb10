/*
 * Exposes warning thresholds as a database-space percentage and a drive-space byte count,
 * low-space flags for the drive, data and log databases, and a snapshot of system resources.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.CommonClassLib.SystemResourcesMonitoring
{
    public interface ISystemResourcesMonitor
    {
        int WarningLevelDatabaseSpaceAvailablePercent { get; }
        double WarningLevelDriveSpaceAvailableBytes { get; }

        bool DriveSpaceLow { get; }
        bool DataDBSpaceLow { get; }
        bool LogDBSpaceLow { get; }

        PLSystemResourcesInfo GetSystemResourcesInfo();
    }
}
