using System;
using System.Data.SqlClient;
using System.IO;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.Impl
{
    /// <summary>
    /// The SQL Server instance named by the registry's DataInstance answers a connection to master.
    /// The instance name is reported as information.
    /// </summary>
    public class DBServerWatch : SystemWatchBase
    {
        private const string InstanceNameKey = "{BF4D50C4-E5C7-4f2c-8514-5038EDA11665}";
        private readonly string m_InitialDataInstance;

        public DBServerWatch(string dataInstance, string threadName)
            : base(UniLockSystemItem.DBServerConnection)
        {
            m_InitialDataInstance = dataInstance;
            m_Thread.Name = threadName;
        }

        protected override object TestData => RegSettings["DataInstance"] ?? m_InitialDataInstance ?? string.Empty;

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            if (InformationUpdateTrunc.Update(InstanceNameKey, (string)testData))
                SignalTruncUpdate();

            return SqlConnectionTest.CanOpen(CreateConnectionString("master")) ? SystemInfoItemStatus.Working : SystemInfoItemStatus.Error;
        }
    }

    /// <summary>
    /// The server's own connection to the UniLock data database.
    /// </summary>
    public class PollerToDBServerWatch : SystemWatchBase
    {
        public PollerToDBServerWatch(string threadName)
            : base(UniLockSystemItem.PollerToDBServerConnection)
        {
            m_Thread.Name = threadName;
        }

        protected override object TestData => new DatabaseNames().SysNameDataDB;

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            return SqlConnectionTest.CanOpen(CreateConnectionString((string)testData)) ? SystemInfoItemStatus.Working : SystemInfoItemStatus.Error;
        }
    }

    /// <summary>
    /// The data or log database is attached to the SQL Server instance and online.
    /// </summary>
    public class DBAttachmentWatch : SystemWatchBase
    {
        public DBAttachmentWatch(DatabaseType databaseType, string threadName)
            : base(databaseType == DatabaseType.LogDB ? UniLockSystemItem.LogDbAttachment : UniLockSystemItem.DataDbAttachment)
        {
            DatabaseType = databaseType;
            m_Thread.Name = threadName;
        }

        public DatabaseType DatabaseType { get; }

        protected override object TestData => new DatabaseNames().GetLogicalName(DatabaseType);

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CreateConnectionString("master")))
                using (SqlCommand command = new SqlCommand("SELECT state_desc FROM sys.databases WHERE name = @name", connection))
                {
                    command.Parameters.AddWithValue("@name", (string)testData);
                    connection.Open();
                    return string.Equals(command.ExecuteScalar() as string, "ONLINE", StringComparison.OrdinalIgnoreCase) ? SystemInfoItemStatus.Working : SystemInfoItemStatus.Error;
                }
            }
            catch (Exception)
            {
                return SystemInfoItemStatus.Error;
            }
        }
    }

    /// <summary>
    /// The data or log database file exists in the registry's DataPath. The file name is reported as
    /// information.
    /// </summary>
    public class DbFileWatch : SystemWatchBase
    {
        private const string FileNameKey = "{1D356BDA-9A3E-44be-B485-995DA04D4DD3}";

        public DbFileWatch(DatabaseType databaseType, string threadName)
            : base(databaseType == DatabaseType.LogDB ? UniLockSystemItem.LogDbFileExisting : UniLockSystemItem.DataDbFileExisting)
        {
            DatabaseType = databaseType;
            m_Thread.Name = threadName;
        }

        public DatabaseType DatabaseType { get; }

        protected override object TestData => Path.Combine(RegSettings["DataPath"] ?? string.Empty, new DatabaseNames().GetFilename(DatabaseType));

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            string fileName = (string)testData;
            if (InformationUpdateTrunc.Update(FileNameKey, fileName))
                SignalTruncUpdate();

            return File.Exists(fileName) ? SystemInfoItemStatus.Working : SystemInfoItemStatus.Error;
        }
    }

    /// <summary>
    /// The poller engine is up and polls the control units.
    /// </summary>
    public class HWPollerWatch : SystemWatchBase
    {
        private readonly IPollerFactory m_PollerFactory;

        public HWPollerWatch(IPollerFactory pollerFactory, string threadName)
            : base(UniLockSystemItem.HardwarePolling)
        {
            m_PollerFactory = pollerFactory;
            m_Thread.Name = threadName;
        }

        protected override object TestData => m_PollerFactory;

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            IPollerFactory pollerFactory = (IPollerFactory)testData;
            return pollerFactory != null && pollerFactory.IsEngineAvailable ? SystemInfoItemStatus.Working : SystemInfoItemStatus.NotReady;
        }
    }

    /// <summary>
    /// The pictures folder exists. The folder is reported as information.
    /// </summary>
    public class PictureFolderWatch : SystemWatchBase
    {
        private const string PictureFolderKey = "{53961943-DF27-49C4-89D1-FAAF3AE884C9}";

        public PictureFolderWatch(string threadName)
            : base(UniLockSystemItem.PictureFolder)
        {
            m_Thread.Name = threadName;
        }

        protected override object TestData => UnilockFolders.GetFolder(FolderType.AppDataPictures);

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            string folder = (string)testData;
            if (InformationUpdateTrunc.Update(PictureFolderKey, folder))
                SignalTruncUpdate();

            return Directory.Exists(folder) ? SystemInfoItemStatus.Working : SystemInfoItemStatus.Error;
        }
    }

    /// <summary>
    /// Disk and database space as the system resources monitor reports it: a warning when any of
    /// them runs low.
    /// </summary>
    public class SystemResourcesWatch : SystemWatchBase
    {
        private readonly ISystemStatus m_SystemStatus;

        public SystemResourcesWatch(ISystemStatus systemStatus, string dataInstance, string threadName)
            : base(UniLockSystemItem.SystemResources)
        {
            m_SystemStatus = systemStatus;
            m_Thread.Name = threadName;
        }

        protected override object TestData => m_SystemStatus?.SystemResourcesMonitor;

        protected override SystemInfoItemStatus PerformTest(object testData = null)
        {
            ISystemResourcesMonitor monitor = testData as ISystemResourcesMonitor;
            if (monitor == null)
                return SystemInfoItemStatus.Unknown;

            bool spaceLow = monitor.DriveSpaceLow || monitor.DataDbSpaceLow || monitor.LogDbSpaceLow || monitor.BackupSourceDriveSpaceLow || monitor.BackupTargetDriveSpaceLow;
            return spaceLow ? SystemInfoItemStatus.Warning : SystemInfoItemStatus.Working;
        }
    }

    internal static class SqlConnectionTest
    {
        public static bool CanOpen(string connectionString)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
