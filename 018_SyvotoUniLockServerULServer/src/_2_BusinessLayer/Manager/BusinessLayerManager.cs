/*
 * Runs the server's business layer through its lifecycle, reaching every component through one
 * shared business-layer factory. Init creates components in a fixed order and throws if the SQL
 * Server version check or database maintenance fails. Start launches the system test thread and
 * the components, then calls NewServerSelected, which needs that thread. Stop shuts the components
 * down and leaves the system test thread running. The system test thread reports status to
 * OnSystemWatchUpdated, which, under a lock, merges it into the shared status overview, decides
 * whether to raise RestartRequired, passes changes to the system info sender and logs low system
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.General.Management.SqlServer;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.FileHandling;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Triggers;
using PollerCommunication.Communication.LogEntryFactory;
using TriState = Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemInfoItemStatus;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager
{
    /// <summary>Manager for all ULServer server components and objects.</summary>
    /// <remarks>This interface and implementation is intended to wrap the access to business objects, interfaces and implementations.
    /// It should also provide a way to easily create unit tests, (by mocking the manager).</remarks>
    public class BusinessLayerManager : ISystemStatus, IBusinessLayerManager
    {
        #region // Members

        /// <summary>
        /// Upper bound in milliseconds (300000 ms = 5 minutes) for how long
        /// ExecuteDatabaseMaintenance waits for the maintenance result.
        /// </summary>
        private const int DatabaseMaintenanceDelay = 300000;
        private readonly IBusinessLayerFactory m_BusinessLayerFactory;
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        /// <summary>
        /// Filled by CreateTriggerHandler during Init; Start and Stop skip it while it is still
        /// null.
        /// </summary>
        private ITrigger m_Trigger;
        private readonly SystemStatusOverview m_SystemStatus;
        /// <summary>
        /// Built by the first StartSystemTest call; StopSystemTest disposes it but leaves the field
        /// set, so a later StartSystemTest does not build a new one.
        /// </summary>
        private SystemTestThread m_SysTest;
        /// <summary>
        /// Cache for the ActivityLogFactoryHandler property, filled on first access.
        /// </summary>
        private IActivityLogFactoryHandler m_ActivityLogFactoryHandler;
        /// <summary>
        /// Starts true so that the first time the databases report ready, VerifyRestartRequired
        /// runs its restart check.
        /// </summary>
        private bool m_RestartRequired;
        private readonly SystemInfoSender m_SystemInfoSender;
        /// <summary>
        /// Last system resources status seen by LogSystemResourcesLow; starting at ReadFailed makes
        /// the first ReadOk count as a change and trigger the low-space checks.
        /// </summary>
        private SystemInfoItemStatus m_SystemResourcesStatus = SystemInfoItemStatus.ReadFailed;
        /// <summary>
        /// Created unsignalled; OnDatabaseMaintenanceDone sets it and ExecuteDatabaseMaintenance
        /// waits on it.
        /// </summary>
        private readonly ManualResetEvent m_WaitOnDatabaseMaintenanceDone;
        /// <summary>
        /// Written by OnDatabaseMaintenanceDone and read after the wait; anything but true makes
        /// Init throw.
        /// </summary>
        private bool m_DatabaseMaintenanceResult;

        public event Action RestartRequired;

        #endregion

        #region // Construction and Destruction

        /// <summary>Constructor.</summary>
        public BusinessLayerManager(
            IBusinessLayerFactory businessLayerFactory,
            IAreaMonitoringLogic areaMonitoringLogic)
        {
            // Also serves as the lock object in OnSystemWatchUpdated.
            m_SystemStatus = new SystemStatusOverview();

            m_BusinessLayerFactory = businessLayerFactory;
            m_AreaMonitoringLogic = areaMonitoringLogic;
            m_RestartRequired = true;

            // Created here because StartSystemTest subscribes it to the system test thread's
            // update speed changes.
            m_SystemInfoSender = new SystemInfoSender(m_BusinessLayerFactory);

            // NOTE: It doesn't quite belong in the BizLayer, but we need it ASAP
            SystemResourcesMonitor =
                new SystemResourcesMonitor(m_BusinessLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DatabaseBackup,
                    m_BusinessLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PollerUserAccount);
            // Used by CheckForObsoleteSqlServerVersion at the start of Init.
            SqlServerMonitor = new SqlServerMonitor(m_BusinessLayerFactory.GetAdminServiceFactory().GetRegistryAccessHandler(),
                SqlServerVariantEnum.Current);

            m_WaitOnDatabaseMaintenanceDone = new ManualResetEvent(false);
        }

        /// <summary>
        /// Finalizer detaches and disposes the system test thread if one was created.
        /// </summary>
        ~BusinessLayerManager()
        {
            StopSystemTest();
        }
        #endregion

        #region // Properties

        public IBusinessLayerFactory Factory
        {
            get { return m_BusinessLayerFactory; }
        }

        public IPollerEngine Engine
        {
            // No caching here; each access asks the poller factory again.
            get { return m_BusinessLayerFactory.GetPollerFactory().GetPollerEngine(); }
        }

        public bool IsEngineAvailable
        {
            get { return m_BusinessLayerFactory.GetPollerFactory().IsEngineAvailable; }
        }

        public IDataManipulationHandler DataManipulation
        {
            get { return m_BusinessLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(); }
        }

        public IDatabaseMaintenanceHandler DatabaseMaintenance
        {
            get { return m_BusinessLayerFactory.GetDatabaseFactory().GetDatabaseMaintenenceHandler(); }
        }

        public SystemTestThread SystemTest
        {
            get { return m_SysTest; }
        }

        public SystemStatusOverview SystemStatus
        {
            get { return m_SystemStatus; }
        }

        public ISystemResourcesMonitor SystemResourcesMonitor { get; private set; }

        public ISqlServerMonitor SqlServerMonitor { get; private set; }

        /// <summary>Handler of activity logs.</summary>
        public IActivityLogHandler ActivityLogHandler
        {
            get { return m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler(); }
        }

        public IActivityLogFactoryHandler ActivityLogFactoryHandler
        {
            get
            {
                // Fetched from the activity log factory once and then reused by
                // LogSystemResourcesLow on every later call.
                return m_ActivityLogFactoryHandler ??
                       (m_ActivityLogFactoryHandler = m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogFactoryHandler());
            }
        }

        private Common.PollerCommunication.ClientMessaging.IServerToClientMessageHandler ServerToClientMessageHandler
        {
            get { return m_BusinessLayerFactory.GetServerToClientMessageHandler(); }
        }

        /// <summary>Machine domain name for x64 and x86.</summary>
        public string UserDomainName
        {
            get { return Environment.UserDomainName; }
        }
        #endregion

        #region // Public methods
        /// <summary>
        /// The system test thread starts first, so status monitoring is already running before the
        /// other components start. NewServerSelected comes last because it uses that thread.
        /// </summary>
        public void Start(bool databaseChanged)
        {
            StartSystemTest();

            m_Trigger?.Start();
            m_BusinessLayerFactory.GetIntegrationFactory().Start();

            // After a database change, polling is switched off on the engine before the poller
            // factory starts.
            if (databaseChanged)
                m_BusinessLayerFactory.GetPollerFactory().GetPollerEngine().PollerStatus.PollingActive = false;
            m_BusinessLayerFactory.GetPollerFactory().Start();
            m_BusinessLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Start();
            m_AreaMonitoringLogic.Start();

            m_BusinessLayerFactory.GetDatabaseFactory().GetDatabaseMaintenenceHandler().StartLogConversion();

            NewServerSelected();
        }

        /// <summary>
        /// Database connections are closed last, after every component that may still use them has
        /// been stopped; the system test thread keeps running.
        /// </summary>
        public void Stop()
        {
            m_Trigger?.Stop();
            m_BusinessLayerFactory.GetDatabaseFactory().GetDatabaseMaintenenceHandler().StopLogConversion();
            m_BusinessLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Stop();
            m_BusinessLayerFactory.GetPollerFactory().Stop();
            m_BusinessLayerFactory.GetIntegrationFactory().Stop();
            m_BusinessLayerFactory.GetActivityLogFactory().Stop();
            m_AreaMonitoringLogic.Stop();
            m_BusinessLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetDatabaseConncetionProvider().CloseConnections();
        }

        /// <summary>
        /// The SQL Server check and maintenance run before anything else is created, so either
        /// failure stops Init early. The activity log handler is created before the alarm module
        /// and integration because both subscribe to its LogAdded event. Poller objects are loaded
        /// before the engine is created.
        /// </summary>
        public void Init(bool databaseChanged)
        {
            InitAdminService();
            CheckForObsoleteSqlServerVersion();
            ExecuteDatabaseMaintenance();

            CreateActivityLogHandler();
            LoadLicense();
            CreateAlarmModule();
            CreateIntegration();
            CreateTriggerHandler();
            CreatePollerObjects();
            CreateImportStreamHandler();
            CreatePollerEngine(databaseChanged);

            CreateExchangeTimedTaskHandler();
            CreateExportModule();
            CreateWebServers();
        }

        /// <summary>
        /// Dereferences m_SysTest without a check, so StartSystemTest must have run first; clients
        /// are then told that license validity may have changed.
        /// </summary>
        public void NewServerSelected()
        {
            m_SysTest.ConnectNewDatabase();
            ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.LicenseValidity, ObjectChangedEvent.State);
        }

        public void StartSystemTest()
        {
            // Only the first call creates and runs the thread; later calls do nothing.
            if (m_SysTest == null)
            {
                // The "DataInstance" registry setting supplies the instance name handed to the
                // thread.
                string instanceName =
                    m_BusinessLayerFactory.GetAdminServiceFactory().GetRegistryAccessHandler().GetRegistrySetting("DataInstance");

                m_SysTest = new SystemTestThread(this, m_BusinessLayerFactory.GetPollerFactory(), instanceName);
                m_SysTest.SystemWatchUpdated += OnSystemWatchUpdated;
                // Lets the system test thread change the sender's minimum interval between sends.
                m_SysTest.UpdateSpeedChanged += m_SystemInfoSender.OnUpdateSpeedChanged;
                // Both events are wired before the tests start, so no early update is lost.
                m_SysTest.RunSystemTests();
            }
        }

        public void StopSystemTest()
        {
            if (m_SysTest != null)
            {
                m_SysTest.SystemWatchUpdated -= OnSystemWatchUpdated;
                m_SysTest.UpdateSpeedChanged -= m_SystemInfoSender.OnUpdateSpeedChanged;
                m_SysTest.Dispose();
            }
        }
        #endregion // Public methods

        #region // Private methods
        /// <summary>Creating Poller Engine Logic and Peripheral Status objects. 
        /// Also starts the WatchDog updating of Peripheral status.</summary>
        /// Creating of Poller Engine Logic starts the main polling thread of the Polling Engine.
        private void CreatePollerEngine(bool databaseChanged)
        {
            // The flag is stored on the factory before the engine is fetched below.
            m_BusinessLayerFactory.DatabaseChanged = databaseChanged;

            // The returned engine is not used; the call is made so the factory creates the engine.
            IPollerEngine engine = m_BusinessLayerFactory.GetPollerFactory().GetPollerEngine();
        }

        private void CreateAlarmModule()
        {
            var module = m_BusinessLayerFactory.GetActivityLogFactory().GetAlarmLogFactory().GetAlarmLogModule();

            // Remove-then-add keeps a single subscription for the module, even when Init runs more
            // than once.
            m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler().LogAdded -= module.OnActivityLogAdded;
            m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler().LogAdded += module.OnActivityLogAdded;
        }

        /// <summary>STATUS LIVE SYSTEMINFO CHANGED BY SYSTEMWATCH</summary>
        /// Setting new status.
        private void OnSystemWatchUpdated(SystemStatusInfo systemStatus)
        {
            // Updates from the system test thread are handled one at a time, and the merge,
            // restart check, send and resource logging all run inside the lock.
            lock (m_SystemStatus)
            {
                // True only when the merged info differs from what was stored, and only then is it
                // forwarded to clients.
                bool changed = m_SystemStatus.Info.SetOnChanged(systemStatus);

                // Runs on every update, changed or not, because database readiness decides the
                // restart flag.
                VerifyRestartRequired();

                if (changed)
                {
                    m_SystemInfoSender.SystemInfoUpdated(m_SystemStatus.Info);
                }

                // Runs on every update; it only acts when the resources status has just become
                // ReadOk.
                LogSystemResourcesLow();
            }
        }

        /// <summary>Verifies if prerequisite are ready to restart</summary>
        private void VerifyRestartRequired()
        {
            // Example: an update with databases not ready sets the flag to true. The next update
            // with databases ready clears it and runs the check once. Further ready updates skip
            // the check until the databases drop out again.
            if (m_SystemStatus.IsDatabasesReady())
            {
                if (m_RestartRequired)
                {
                    m_RestartRequired = false;

                    // A restart is requested when the database revision is old or no poller
                    // objects are loaded.
                    if (DatabaseMaintenance.IsDatabaseRevisionOld() ||
                        m_BusinessLayerFactory.GetPollerFactory().GetPollerObjects().TotalObjectCount == 0)
                    {
                        NotifyRestartRequired();
                    }
                }
            }
            else
            {
                m_RestartRequired = true;
            }
        }

        private void LogSystemResourcesLow()
        {
            // Any status other than ReadOk is only remembered. Example: ReadOk, ReadFailed, ReadOk
            // runs the low-space checks on the first and third update only.
            if (m_SystemStatus.Info.SystemResourcesStatus != SystemInfoItemStatus.ReadOk)
            {
                m_SystemResourcesStatus = m_SystemStatus.Info.SystemResourcesStatus;
            }
            else if (m_SystemStatus.Info.SystemResourcesStatus == SystemInfoItemStatus.ReadOk &&
                     m_SystemStatus.Info.SystemResourcesStatus != m_SystemResourcesStatus)
            {
                m_SystemResourcesStatus = m_SystemStatus.Info.SystemResourcesStatus;

                // Takes a fresh reading from the monitor rather than from the status overview.
                PLSystemResourcesInfo info = SystemResourcesMonitor.GetSystemResourcesInfo();
                if (info.DriveSpaceLow)
                {
                    // The entry is written to the activity log only when the database server is
                    // ready and the log database is attached; otherwise the condition is only
                    // traced as a warning.
                    if (m_SystemStatus.IsDBServerReady() && m_SystemStatus.Info.LogDBAttachment == TriState.Yes)
                    {
                        dbLogEntry log = ActivityLogFactoryHandler.PCLog.CreateLogSystemResourcesLowDrive(
                            info.DriveSpaceAvailable, info.DriveName);
                        ActivityLogHandler.AddLog(log);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarning(
                            "BusinessLayerManager::LogSystemResourcesLow  DriveSpaceLow  DriveName={0}  DriveSpaceAvailable={1}",
                            info.DriveName, info.DriveSpaceAvailable);
                    }
                }

                // Same rule as for the drive: activity log entry when possible, trace warning
                // otherwise.
                if (info.DataDbSpaceLow)
                {
                    if (m_SystemStatus.IsDBServerReady() && m_SystemStatus.Info.LogDBAttachment == TriState.Yes)
                    {
                        dbLogEntry log = ActivityLogFactoryHandler.PCLog.CreateLogSystemResourcesLowDataDB(info.DataDbSpaceAvailable);
                        ActivityLogHandler.AddLog(log);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarning(
                            "BusinessLayerManager::LogSystemResourcesLow  DataDBSpaceLow  DataDBSpaceAvailable={0}",
                            info.DataDbSpaceAvailable);
                    }
                }
                // Same rule again, for the log database's free space.
                if (info.LogDbSpaceLow)
                {
                    if (m_SystemStatus.IsDBServerReady() && m_SystemStatus.Info.LogDBAttachment == TriState.Yes)
                    {
                        dbLogEntry log = ActivityLogFactoryHandler.PCLog.CreateLogSystemResourcesLowLogDB(info.LogDbSpaceAvailable);
                        ActivityLogHandler.AddLog(log);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarning(
                            "BusinessLayerManager::LogSystemResourcesLow  LogDBSpaceLow  LogDBSpaceAvailable={0}",
                            info.LogDbSpaceAvailable);
                    }
                }
                // Same rule, for the backup source drive, with its name and free space.
                if (info.BackupSourceDriveSpaceLow)
                {
                    if (m_SystemStatus.IsDBServerReady() && m_SystemStatus.Info.LogDBAttachment == TriState.Yes)
                    {
                        dbLogEntry log = ActivityLogFactoryHandler.PCLog.CreateLogSystemResourcesLowBackupSourceDrive(
                            info.BackupSourceDriveSpaceAvailable, info.BackupSourceDriveName);
                        ActivityLogHandler.AddLog(log);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarning(
                            "BusinessLayerManager::LogSystemResourcesLow  BackupSourceDriveSpaceLow  DriveName={0}  DriveSpaceAvailable={1}",
                            info.BackupSourceDriveName, info.BackupSourceDriveSpaceAvailable);
                    }
                }
                // Same rule, for the backup target drive, with its name and free space.
                if (info.BackupTargetDriveSpaceLow)
                {
                    if (m_SystemStatus.IsDBServerReady() && m_SystemStatus.Info.LogDBAttachment == TriState.Yes)
                    {
                        dbLogEntry log = ActivityLogFactoryHandler.PCLog.CreateLogSystemResourcesLowBackupTargetDrive(
                            info.BackupTargetDriveSpaceAvailable, info.BackupTargetDriveName);
                        ActivityLogHandler.AddLog(log);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceWarning(
                            "BusinessLayerManager::LogSystemResourcesLow  BackupTargetDriveSpaceLow  DriveName={0}  DriveSpaceAvailable={1}",
                            info.BackupTargetDriveName, info.BackupTargetDriveSpaceAvailable);
                    }
                }
            }
        }

        private void LoadLicense()
        {
            // The license poller client is created before the license record is loaded.
            ULLicensePoller.CreateClient(DataManipulation.License);

            dbLicense dblic;
            DataManipulation.License.Load(out dblic);
            // The loaded record goes into the license singleton before rights are read from the
            // config file for ULServer on a 64-bit system.
            ULLicense.Instance.LicenseInfo.LicenseAndFileInfo = dblic;
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.ULServer, (ushort) ULServerSystemType.System64Bit);
        }

        private void NotifyRestartRequired()
        {
            // With no subscribers the event is null, so it is skipped.
            if (RestartRequired != null)
                RestartRequired();
        }

        private void CheckForObsoleteSqlServerVersion()
        {
            SqlServerInfoMessage sqlServerInfo = SqlServerMonitor.GetServerInfo();
            // Throwing here aborts Init before database maintenance or any component creation.
            if (sqlServerInfo.Obsolete)
            {
                SyvotoTrace.Tracer.TraceError("BusinessLayerManager::CheckForObsoleteSqlServerVersion  OBSOLETE SQL SERVER  {0}",
                    sqlServerInfo.VersionName);
                throw new SqlServerObsoleteException(sqlServerInfo.VersionName);
            }
        }

        private void ExecuteDatabaseMaintenance()
        {
            // Reset first, so a signal left from an earlier run cannot end the wait below early.
            m_WaitOnDatabaseMaintenanceDone.Reset();

            // This branch adds no Done handler, so the wait below ends by timeout unless an
            // earlier handler is still subscribed. The result then checked is whatever the earlier
            // run left.
            if (DatabaseMaintenance.IsExecuting)
            {
                SyvotoTrace.Tracer.TraceWarning("BusinessLayerManager::ExecuteDatabaseMaintenance - Already executing, indicating StartComponents called twice");
            }
            else
            {
                m_DatabaseMaintenanceResult = false;

                // Subscribed before Execute so that a Done raised during Execute is caught.
                DatabaseMaintenance.Done += OnDatabaseMaintenanceDone;
                if (DatabaseMaintenance.Execute(false))
                {
                    OnDatabaseMaintenanceDone(true);
                }
                else
                {
                    OnDatabaseMaintenanceDone(false);

                    // Throws straight away after signalling, so the wait below is not reached.
                    throw new DatabaseMaintenanceFailedException(ULServerStringResources.DatabaseMaintenance_Trace1);
                }
            }

            // The WaitOne result is ignored, so a timeout shows up only as
            // m_DatabaseMaintenanceResult still being false.
            m_WaitOnDatabaseMaintenanceDone.WaitOne(DatabaseMaintenanceDelay);

            if (m_DatabaseMaintenanceResult == false)
            {
                SyvotoTrace.Tracer.TraceError("BusinessLayerManager::ExecuteDatabaseMaintenance  failed");
                throw new DatabaseMaintenanceFailedException(ULServerStringResources.DatabaseMaintenance_Trace1);
            }
        }

        private void OnDatabaseMaintenanceDone(bool result)
        {
            // Unsubscribes itself, so one handler serves one maintenance run; the result is stored
            // before Set so the waiting thread reads it.
            DatabaseMaintenance.Done -= OnDatabaseMaintenanceDone;

            m_DatabaseMaintenanceResult = result;

            m_WaitOnDatabaseMaintenanceDone.Set();
        }

        private void InitAdminService()
        {
            // The database server handler is initialized before the additional Windows services
            // are started.
            m_BusinessLayerFactory.GetAdminServiceFactory().GetDatabaseServerHandler().Initialize();
            m_BusinessLayerFactory.GetAdminServiceFactory().GetWindowsServiceHandler().StartAdditionalServices();
        }

        private void CreateWebServers()
        {
            // Return value discarded; the call is made so the integration factory creates the web
            // servers.
            m_BusinessLayerFactory.GetIntegrationFactory().GetWebServers();
        }

        private void CreatePollerObjects()
        {
            // Loading the poller objects here fills what the restart check later counts through
            // TotalObjectCount.
            var membersUpdater = m_BusinessLayerFactory.GetPollerFactory().GetPollerObjectsUpdater();

            membersUpdater.Load();
        }

        private void CreateExchangeTimedTaskHandler()
        {
            m_BusinessLayerFactory.GetIntegrationFactory().CreateExchangeTimedTaskHandler();
        }

        private void CreateImportStreamHandler()
        {
            // Return value discarded; the call is made so the factory creates the import stream
            // handler.
            m_BusinessLayerFactory.GetIntegrationFactory().GetImportStreamHandler();
        }

        private void CreateExportModule()
        {
            // Return value discarded; the call is made so the factory creates the export module.
            m_BusinessLayerFactory.GetIntegrationFactory().GetExportModule();
        }

        private void CreateIntegration()
        {
            IIntegrationFactory factory = m_BusinessLayerFactory.GetIntegrationFactory();

            // Same remove-then-add pattern as the alarm module, so the export task generator is
            // subscribed once.
            m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler().LogAdded -= factory.GetExportTaskGeneratorFactory().OnActivityLogAdded;
            m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler().LogAdded += factory.GetExportTaskGeneratorFactory().OnActivityLogAdded;
        }

        private void CreateTriggerHandler()
        {
            // Stored so that Start and Stop can reach the trigger.
            m_Trigger = m_BusinessLayerFactory.GetTriggerHandler();
        }

        private void CreateActivityLogHandler()
        {
            // The handler is initialized before its AddFailed event is subscribed.
            m_BusinessLayerFactory.GetActivityLogFactory().GetActivityLogHandler().Init();
            // Unlike the LogAdded subscriptions, this one is added without removing an earlier one
            // first.
            ActivityLogHandler.AddFailed += OnActivityLogAddFailed;
        }

        private void OnActivityLogAddFailed(IEnumerable<PollingLogNumber> logNumbers)
        {
            // Example: failed entries of types [Other, SoftwareError] set the engine to
            // EngineSoftwareError once; failures with no software-error entry leave the polling
            // state alone.
            var hasAnySoftwearError = logNumbers.Any(l => LogEntryFormatter.LogTypeFromLog(l) == LogType.SoftwareError);

            if (hasAnySoftwearError)
                Engine.SetPollingState(PollingStatusEnum.EngineSoftwareError);
        }
        #endregion
    }
}
