/*
 * Decides whether disk space or database space is running low and gathers all figures into one
 * PLSystemResourcesInfo. Raw numbers come from an ISystemInfoSource, either the real one by
 * default or a supplied one. The monitor only derives used or available space and compares it with
 * two warning levels set in the constructor. Nothing is cached, so every property read or info
 * request queries the source again.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.CommonClassLib.SystemResourcesMonitoring
{
    public class SystemResourcesMonitor : ISystemResourcesMonitor
    {
        public int WarningLevelDatabaseSpaceAvailablePercent
        {
            get;
            private set;
        }
        public double WarningLevelDriveSpaceAvailableBytes
        {
            get;
            private set;
        }
        private ISystemInfoSource m_SystemInfoSource;
        public SystemResourcesMonitor(ISystemInfoSource SystemInfoSource)
        {
            if (SystemInfoSource == null)
            {
                // A null source is rejected here, so later calls can use m_SystemInfoSource
                // without checks.
                throw new System.ArgumentException("SystemResourcesSource");
            }
            this.m_SystemInfoSource = SystemInfoSource;
            // Setup default values
            this.WarningLevelDatabaseSpaceAvailablePercent = 10;
            // 1073741824 bytes is 1 GiB of free drive space.
            this.WarningLevelDriveSpaceAvailableBytes = 1073741824d;
        }
        /// <summary>
        /// Uses the real source, which reads from the UTDatabase singleton and the file system.
        /// </summary>
        public SystemResourcesMonitor()
            : this(new SystemInfoSource())
        {
        }
        #region Low space indicators
        /// <summary>
        /// Database drive used space vs space available drive
        /// </summary>
        public bool DriveSpaceLow
        {
            get
            {
                string Name;
                double TotalSize, SpaceUsed, SpaceAvailable;
                bool SpaceLow;
                // Drive figures always refer to the drive holding the data database.
                GetDriveInfo(out Name, out TotalSize, out SpaceUsed, out SpaceAvailable, out SpaceLow);
                return SpaceLow;
            }
        }
        /// <summary>
        /// Database size used vs size available
        /// </summary>
        public bool DataDBSpaceLow
        {
            get
            {
                double SpaceUsed, SpaceAvailable;
                bool SpaceLow;
                GetDatabaseInfo(DatabaseType.Data, out SpaceUsed, out SpaceAvailable, out SpaceLow);
                return SpaceLow;
            }
        }
        /// <summary>
        /// Log database size used vs size available
        /// </summary>
        public bool LogDBSpaceLow
        {
            get
            {
                double SpaceUsed, SpaceAvailable;
                bool SpaceLow;
                GetDatabaseInfo(DatabaseType.Log, out SpaceUsed, out SpaceAvailable, out SpaceLow);
                return SpaceLow;
            }
        }
        #endregion
        public PLSystemResourcesInfo GetSystemResourcesInfo()
        {
            string DriveName;
            double DriveTotalSize, DriveSpaceUsed, DriveSpaceAvailable;
            bool DriveSpaceLow;
            GetDriveInfo(out DriveName, out DriveTotalSize, out DriveSpaceUsed, out DriveSpaceAvailable, out DriveSpaceLow);
            double DatabaseSizeLimit;
            // The limit is read here for the report and read again inside each GetDatabaseInfo
            // call below.
            m_SystemInfoSource.GetDatabaseSizeLimit(out DatabaseSizeLimit);
            double DataDBSpaceUsed, DataDBSpaceAvailable;
            bool DataDBSpaceLow;
            GetDatabaseInfo(DatabaseType.Data, out DataDBSpaceUsed, out DataDBSpaceAvailable, out DataDBSpaceLow);
            double LogDBSpaceUsed, LogDBSpaceAvailable;
            bool LogDBSpaceLow;
            GetDatabaseInfo(DatabaseType.Log, out LogDBSpaceUsed, out LogDBSpaceAvailable, out LogDBSpaceLow);
            return new PLSystemResourcesInfo
                (
                this.WarningLevelDatabaseSpaceAvailablePercent
                , this.WarningLevelDriveSpaceAvailableBytes
                , DriveName
                , DriveTotalSize
                , DriveSpaceUsed
                , DriveSpaceAvailable
                , DriveSpaceLow
                , DatabaseSizeLimit
                , DataDBSpaceUsed
                , DataDBSpaceAvailable
                , DataDBSpaceLow
                , LogDBSpaceUsed
                , LogDBSpaceAvailable
                , LogDBSpaceLow
                );
        }
        #region Private helpers
        /// <summary>
        /// Leaves all outputs at null, zero or false when the source fails or throws, so a read
        /// error never reports low space. Example: 50 GB total with 0.5 GB free gives 49.5 GB used,
        /// and SpaceLow is true against the 1 GiB default.
        /// </summary>
        private void GetDriveInfo(out string Name, out double TotalSize, out double SpaceUsed, out double SpaceAvailable, out bool SpaceLow)
        {
            Name = null;
            TotalSize = 0;
            SpaceUsed = 0;
            SpaceAvailable = 0;
            SpaceLow = false;
            try
            {
                if (m_SystemInfoSource.GetDriveInfo(DatabaseType.Data, out Name, out TotalSize, out SpaceAvailable))
                {
                    SpaceUsed = TotalSize - SpaceAvailable;
                    SpaceLow = SpaceAvailable < WarningLevelDriveSpaceAvailableBytes;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Unlike GetDriveInfo, this has no try/catch, so exceptions from the source reach the
        /// caller. SpaceAvailable and SpaceLow are set only when both the used size and the limit
        /// are read successfully.
        /// </summary>
        private void GetDatabaseInfo(DatabaseType Database, out double SpaceUsed, out double SpaceAvailable, out bool SpaceLow)
        {
            SpaceUsed = 0;
            SpaceAvailable = 0;
            SpaceLow = false;
            if (m_SystemInfoSource.GetDatabaseSpaceUsed(Database, out SpaceUsed))
            {
                double DatabaseSizeLimit = 0;
                if (m_SystemInfoSource.GetDatabaseSizeLimit(out DatabaseSizeLimit))
                {
                    // This is negative if the database already exceeds the limit.
                    SpaceAvailable = DatabaseSizeLimit - SpaceUsed;
                    // 100 times (1-used/limit) < WarningLevelDatabaseSpaceAvailablePercent
                    if (100 * SpaceUsed > (100 - WarningLevelDatabaseSpaceAvailablePercent) * DatabaseSizeLimit)
                    {
                        SpaceLow = true;
                    }
                }
            }
        }
        #endregion
    }
}
