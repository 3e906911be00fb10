/*
 * Decides whether disk and database space are running low. It reads paths, sizes and limits from
 * ISystemInfoSource and the auto-backup settings from ISystemBackupSetup. Each flag property
 * queries the sources again; GetSystemResourcesInfo collects every value into one
 * PLSystemResourcesInfo. In most places a value that cannot be read counts as low space; a failed
 * read of the backup source drive counts as not low. The thresholds are 10 percent of the database
 * size limit and 1 GiB of free space on the database drive. The backup checks compare free space
 * with twice the size of the database, the log and, if enabled, the data files.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    using System;

    using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
    using Syvoto.UniLock.Common.CommonClassLib.Security;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.PollerClientCommunication;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib.SystemResourcesMonitoring;

    public class SystemResourcesMonitor : ISystemResourcesMonitor
    {
        private readonly ISystemInfoSource m_SystemInfoSource;
        private readonly ISystemBackupSetup m_SystemBackupSetup;

        public SystemResourcesMonitor(ISystemInfoSource systemInfoSource, ISystemBackupSetup systemBackupSetup)
        {
            // A null source is rejected with ArgumentException that names the parameter.
            m_SystemInfoSource = systemInfoSource ?? throw new ArgumentException("systemInfoSource");
            m_SystemBackupSetup = systemBackupSetup ?? throw new ArgumentException("systemBackupSetup");
            // Both warning levels are only set here; their setters are private.
            WarningLevelDatabaseSpaceAvailablePercent = 10;
            WarningLevelDriveSpaceAvailableBytes = OneGigaByte;
        }

        public SystemResourcesMonitor(IDatabaseBackupManipulator databaseBackupManipulator, IPollerUserAccountManipulator pollerUserAccountManipulator)
            : this(new SystemInfoSource(), new SystemBackupSetup(databaseBackupManipulator, pollerUserAccountManipulator))
        {
        }

        public int WarningLevelDatabaseSpaceAvailablePercent { get; private set; }

        public double WarningLevelDriveSpaceAvailableBytes { get; private set; }

        public bool DriveSpaceLow
        {
            get
            {
                string databasePath;
                double spaceAvailable;
                string name;
                double totalSize;
                double spaceUsed;
                // Low if the database path or the drive info cannot be read, or if free space is
                // below 1 GiB. Example: 800 MiB free gives true.
                return !m_SystemInfoSource.GetDatabasePath(DatabaseType.DATABASE, out databasePath)
                    || !GetDriveInfo(databasePath, out name, out totalSize, out spaceAvailable, out spaceUsed)
                    || IsDriveSpaceLow(spaceAvailable, WarningLevelDriveSpaceAvailableBytes);
            }
        }

        public bool DataDbSpaceLow
        {
            get
            {
                bool spaceLow;
                double spaceUsed;
                double spaceAvailable;
                // GetDatabaseInfo starts with spaceLow set to true, so an unreadable usage or size
                // limit reports low.
                GetDatabaseInfo(DatabaseType.DATABASE, out spaceUsed, out spaceAvailable, out spaceLow);
                return spaceLow;
            }
        }

        public bool LogDbSpaceLow
        {
            get
            {
                bool spaceLow;
                double spaceUsed;
                double spaceAvailable;
                GetDatabaseInfo(DatabaseType.ULLOG, out spaceUsed, out spaceAvailable, out spaceLow);
                return spaceLow;
            }
        }

        public bool BackupSourceDriveSpaceLow
        {
            get
            {
                bool isAutoBackupActive;
                bool autoBackupSubfolders;
                string backupTargetPath;
                PollerUserAccount backupTargetAccount;
                // True if the backup setup cannot be read. False if auto backup is off. Otherwise
                // true when the database path is unreadable or the source check reports low.
                return !m_SystemBackupSetup.GetBackupSetup(out isAutoBackupActive, out autoBackupSubfolders, out backupTargetPath, out backupTargetAccount)
                    || (isAutoBackupActive && (!m_SystemInfoSource.GetDatabasePath(DatabaseType.DATABASE, out string sourcePath) || IsBackupSourceDriveSpaceLow(autoBackupSubfolders, sourcePath)));
            }
        }

        public bool BackupTargetDriveSpaceLow
        {
            get
            {
                bool isAutoBackupActive;
                bool autoBackupSubfolders;
                string backupTargetPath;
                PollerUserAccount backupTargetAccount;
                // Same pattern as the source check, but the target is checked at the configured
                // backup path, possibly through a network share.
                return !m_SystemBackupSetup.GetBackupSetup(out isAutoBackupActive, out autoBackupSubfolders, out backupTargetPath, out backupTargetAccount)
                    || (isAutoBackupActive && IsBackupTargetDriveSpaceLow(autoBackupSubfolders, backupTargetPath, backupTargetAccount));
            }
        }

        /// <summary>
        /// 1024 * 1024 * 1024 = 1073741824 fits in an int and is then widened to double.
        /// </summary>
        private static double OneGigaByte => 1024 * 1024 * 1024;

        public PLSystemResourcesInfo GetSystemResourcesInfo()
        {
            string databaseName = string.Empty;
            double databaseSpaceAvailableBytes = 0;
            double databaseSpaceTotalBytes = 0;
            double databaseSpaceUsedBytes = 0;
            // Starts as low so that an unreadable database path reports the drive as low; the
            // backup flags start as not low.
            bool isDriveSpaceLow = true;
            string driveName = string.Empty;
            double driveStorageSpaceBytes = 0;
            bool isAutoBackupTargetSpaceLow = false;
            bool isAutoBackupSourceSpaceLow = false;
            if (m_SystemInfoSource.GetDatabasePath(DatabaseType.DATABASE, out string databasePath))
            {
                // Even when drive info fails, databaseName and the byte counts keep the zeroed or
                // null values that GetDriveInfo assigned.
                isDriveSpaceLow = !GetDriveInfo(databasePath, out databaseName, out databaseSpaceTotalBytes, out databaseSpaceAvailableBytes, out databaseSpaceUsedBytes) || IsDriveSpaceLow(databaseSpaceAvailableBytes, WarningLevelDriveSpaceAvailableBytes);
                if (m_SystemBackupSetup.GetBackupSetup(out bool isAutoBackupActive, out bool autoBackupSubfolders, out string autoBackupTargetPath, out PollerUserAccount pollerUserAccount))
                {
                    if (isAutoBackupActive)
                    {
                        isAutoBackupSourceSpaceLow = IsBackupSourceDriveSpaceLow(autoBackupSubfolders, databasePath);
                        isAutoBackupTargetSpaceLow = IsBackupTargetDriveSpaceLow(autoBackupSubfolders, autoBackupTargetPath, pollerUserAccount);
                        // The return value is ignored, so on failure driveName stays null and
                        // driveStorageSpaceBytes stays 0. This variable receives the free space,
                        // not the total size.
                        GetDriveInfo(autoBackupTargetPath, out driveName, out double totalSize, out driveStorageSpaceBytes, out double spaceUsed);
                    }
                }
                else
                {
                    // When the backup setup cannot be read, both backup drives are reported as
                    // low.
                    isAutoBackupTargetSpaceLow = true;
                    isAutoBackupSourceSpaceLow = true;
                }
            }

            // The return value is ignored; only the out value is passed on.
            m_SystemInfoSource.GetDatabaseSizeLimit(out double databaseSizeLimit);

            GetDatabaseInfo(DatabaseType.DATABASE, out double databaseSpaceUsed, out double databaseSpaceAvailable, out bool databaseSpaceLow);
            GetDatabaseInfo(DatabaseType.ULLOG, out double logSpaceUsed, out double logSpaceAvailable, out bool logSpaceLow);
            // The backup source is the database drive, so databaseName and
            // databaseSpaceAvailableBytes are passed again as the source drive name and free
            // space.
            return new PLSystemResourcesInfo(WarningLevelDatabaseSpaceAvailablePercent, WarningLevelDriveSpaceAvailableBytes,
                databaseName, databaseSpaceTotalBytes, databaseSpaceUsedBytes, databaseSpaceAvailableBytes, isDriveSpaceLow,
                databaseSizeLimit, databaseSpaceUsed, databaseSpaceAvailable, databaseSpaceLow,
                logSpaceUsed, logSpaceAvailable, logSpaceLow,
                databaseName, isAutoBackupSourceSpaceLow, databaseSpaceAvailableBytes, driveName, isAutoBackupTargetSpaceLow, driveStorageSpaceBytes);
        }

        private static bool IsDriveSpaceLow(double availableFreeSpaceBytes, double requiredSpaceBytes)
        {
            // A required size of zero or less is never low. Example: 5 GiB required and 3 GiB free
            // gives true.
            return requiredSpaceBytes > 0 && requiredSpaceBytes > availableFreeSpaceBytes;
        }

        private bool GetDriveInfo(string path, out string name, out double totalSize, out double spaceAvailable, out double spaceUsed)
        {
            name = null;
            totalSize = 0;
            spaceAvailable = 0;
            spaceUsed = 0;
            try
            {
                // Exceptions thrown by the source are traced and turned into a false result, with
                // every out value back at null or 0.
                if (m_SystemInfoSource.GetDriveInfo(path, out name, out totalSize, out spaceAvailable))
                {
                    // Example: 500 GB total and 120 GB free give 380 GB used.
                    spaceUsed = totalSize - spaceAvailable;
                    return true;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("SystemResourcesMonitor::GetDriveInfo  Exception  {0}", e.ToString());
            }

            return false;
        }

        private void GetDatabaseInfo(DatabaseType database, out double spaceUsed, out double spaceAvailable, out bool spaceLow)
        {
            spaceUsed = 0;
            spaceAvailable = 0;
            spaceLow = true;
            if (m_SystemInfoSource.GetDatabaseSpaceUsed(database, out spaceUsed)
                && m_SystemInfoSource.GetDatabaseSizeLimit(out double sizeLimit))
            {
                spaceAvailable = sizeLimit - spaceUsed;
                // Compares without division. With a 10 GB limit and a 10 percent warning level,
                // the database is low once usage is above 9 GB: 9.5 GB gives 950 > 900.
                if (100.0 * spaceUsed <= (100 - WarningLevelDatabaseSpaceAvailablePercent) * sizeLimit)
                {
                    spaceLow = false;
                }
            }
        }

        private bool IsBackupSourceDriveSpaceLow(bool autoBackupSubfolders, string autoBackupSourcePath)
        {
            bool isSpaceLow = false;

            // An unreadable source drive is only traced and reported as not low.
            if (!GetDriveInfo(autoBackupSourcePath, out string name, out double totalSize, out double spaceAvailable, out double spaceUsed))
            {
                SyvotoTrace.Tracer.TraceError("SystemResourcesMonitor::IsBackupSourceDriveSpaceLow  Unable to get drive info");
            }
            else
            {
                double backupRequiredSpace = GetBackupRequiredSpace(autoBackupSubfolders);
                if (backupRequiredSpace > 0)
                {
                    // The source needs twice the backup size plus 1 GiB. Example: a 2 GiB database
                    // and a 1 GiB log require 7 GiB. If no size could be read, the requirement
                    // stays 0 and the drive is never low.
                    backupRequiredSpace = backupRequiredSpace * 2 + OneGigaByte;
                }

                isSpaceLow = IsDriveSpaceLow(spaceAvailable, backupRequiredSpace);
            }

            if (isSpaceLow)
            {
                SyvotoTrace.Tracer.TraceError("SystemResourcesMonitor::IsBackupSourceDriveSpaceLow  YES !!");
            }

            return isSpaceLow;
        }

        private bool IsBackupTargetDriveSpaceLow(bool autoBackupSubfolders, string autoBackupTargetPath, PollerUserAccount pollerUserAccount)
        {
            bool isSpaceLow = false;
            bool gotDriveInfo = false;
            double spaceAvailable = 0;

            // A null account means the target is read directly; otherwise the share is opened with
            // the account's credentials and closed once the drive info has been read.
            if (pollerUserAccount == null)
            {
                gotDriveInfo = GetDriveInfo(autoBackupTargetPath, out string driveName, out double totalSize, out spaceAvailable, out double spaceUsed);
            }

            // Access network share if we have the acces data
            else
            {
                using (NetworkShareAccessor networkShareAccessor = ULNetworkShareAccessor.Access(autoBackupTargetPath, pollerUserAccount))
                {
                    // A null accessor leaves gotDriveInfo false, so the target counts as low.
                    if (networkShareAccessor != null)
                    {
                        // Only spaceAvailable is used from this call; the other out values are
                        // discarded.
                        gotDriveInfo = GetDriveInfo(autoBackupTargetPath, out string driveName, out double spaceUsed, out spaceAvailable, out double totalSize);
                    }
                }
            }

            if (!gotDriveInfo)
            {
                SyvotoTrace.Tracer.TraceError("SystemResourcesMonitor::IsBackupTargetDriveSpaceLow  Unable to get drive info");
                isSpaceLow = true;
            }
            else
            {
                double backupRequiredSpace = GetBackupRequiredSpace(autoBackupSubfolders);
                if (backupRequiredSpace > 0)
                {
                    // The target needs twice the backup size with no extra margin. Example: a 2
                    // GiB database and a 1 GiB log require 6 GiB.
                    backupRequiredSpace *= 2;
                }

                isSpaceLow = IsDriveSpaceLow(spaceAvailable, backupRequiredSpace);
            }

            if (isSpaceLow)
            {
                SyvotoTrace.Tracer.TraceError("SystemResourcesMonitor::IsBackupTargetDriveSpaceLow  YES !!");
            }

            return isSpaceLow;
        }

        /// <summary>
        /// Adds the used size of the database and of the log, plus the data files size when
        /// subfolders are backed up. A part that cannot be read is left out, so the total can be 0.
        /// </summary>
        private double GetBackupRequiredSpace(bool autoBackupSubfolders)
        {
            double backupRequiredSpace = 0;
            if (m_SystemInfoSource.GetDatabaseSpaceUsed(DatabaseType.DATABASE, out double databaseSpaceUsed))
            {
                backupRequiredSpace += databaseSpaceUsed;
            }

            if (m_SystemInfoSource.GetDatabaseSpaceUsed(DatabaseType.ULLOG, out double logSpaceUsed))
            {
                backupRequiredSpace += logSpaceUsed;
            }

            if (autoBackupSubfolders && m_SystemInfoSource.GetDataFilesSize(m_SystemInfoSource.GetDataFilesPath(), out double dataFilesSize))
            {
                backupRequiredSpace += dataFilesSize;
            }

            return backupRequiredSpace;
        }
    }
}
