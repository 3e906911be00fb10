/*
 * Implements the command service that clients use to control and query the server: starting and
 * stopping modules, listing connected sessions, maintenance, backup, restore, emptying the
 * database and starting asynchronous jobs. Each call gets a fresh instance, so all shared state
 * lives in the static ServerController and the ClientSessions singleton, reached directly or
 * through the two helper properties. Most methods forward to a business layer manager or factory.
 * Several catch every exception, trace it and hand back a default (false, a partial list, empty
 * strings) instead of faulting the call. RestoreFromBackup is the only method that works on
 * database files itself.
 */
namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Command
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.IO;
    using System.ServiceModel;

	using Syvoto.General.Management.SqlServer;
	using Syvoto.SharedLibrary.Configuration;
	using Syvoto.SharedLibrary.Diagnostics;
	using Syvoto.SharedLibrary.Tracing;
	using Syvoto.SharedLibrary.TypeExtensions;
	using Syvoto.UniLock.Common.CommonClassLib;
	using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
	using Syvoto.UniLock.Common.Types;
	using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
	using Syvoto.UniLock.Common.Types.DataContracts;
	using Syvoto.UniLock.Common.Types.DataContracts.DAO;
	using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
	using Syvoto.UniLock.Common.Types.DataContracts.Enums;
	using Syvoto.UniLock.Common.Types.DbTypes;
	using Syvoto.UniLock.Server.ULServer._0_ServerController;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;

	using EntityFramework.Utilities;
	using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;

    /// <summary>
    /// PerCall means nothing stored in fields outlives one call. Reentrant with no synchronization
    /// context lets calls from several clients run on pool threads at once.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.PerCall, UseSynchronizationContext = false)]
    public class CommandService : ICommandService
    {
        /// <summary>
        /// Read from the static ServerController on each access rather than held, so it always
        /// follows the current components.
        /// </summary>
        private IBusinessLayerManager BusinessLayerManager
        {
            get { return ServerController.ServerComponents.BizManager; }
        }

        private IBusinessLayerFactory BusinessLayerFactory
        {
            get { return ServerController.ServerComponents.BizLayerFactory; }
        }

        public void Ping()
        {}

        PollerModuleState ICommandService.ModuleState
        {
            get
            {
                return ServerController.State;
            }
        }

        /// <summary>
        /// Both arguments are ignored, and every client version is reported as compatible.
        /// </summary>
        bool ICommandService.CheckVersion(int clientId, int clientVersion)
        {
            return true;
        }

        ServerStatusType ICommandService.GetServerStatus()
        {
            return ServerController.ServerComponents.ServerStatus;
        }

        void ICommandService.StopAllModules(SystemStopReason reason)
        {
            ServerController.Stop(reason, false);
        }

        void ICommandService.StartAllModules(bool databaseChanged, bool notifyClients)
        {
            ServerController.Start(databaseChanged, false, notifyClients);
        }

        void ICommandService.NewServerSelected()
        {
            BusinessLayerManager.NewServerSelected();
        }

        /// <summary>
        /// Each out value is set to an empty string before the try block, so any value not yet
        /// reached when an exception is thrown comes back empty. For example, if GetFolder throws,
        /// installPc and installDirectory keep their new values while dataDirectory and shareName
        /// stay empty.
        /// </summary>
        void ICommandService.GetPollerInstallProperties(out string installDirectory, out string installPc, out string dataDirectory, out string shareName)
        {
            installPc = string.Empty;
            installDirectory = string.Empty;
            dataDirectory = string.Empty;
            shareName = string.Empty;

            try
            {
                installPc = Environment.MachineName;
                installDirectory = UnilockFolders.AppInstallRoot;
                dataDirectory = UnilockFolders.GetFolder(FolderType.DataFolderPath);

                IFolderSharingHandler folderSharingHandler = BusinessLayerFactory.GetAdminServiceFactory().GetFolderSharingHandler();
                // The boolean result is not used; only the share name written to the out parameter
                // is returned.
                folderSharingHandler.IsProgramFolderShared(out shareName);

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }

        void ICommandService.MaintainDatabase(dbSessionInfo sessionInfo)
        {
            // log maintenance operation first else log entry will be deleted
            dbLogEntry log = new dbLogEntry(PollingLogNumber.DataBaseMaintenanceStarted, sessionInfo)
            {
                OperatorLogObjectType = 74
            };
            BusinessLayerManager.ActivityLogHandler.AddLog(log);

            BusinessLayerManager.DatabaseMaintenance.Execute(true);
        }

        int ICommandService.ActiveExtraWorkstationCount()
        {
            return ClientSessions.Instance.ActiveExtraWorkstationCount;
        }

        /// <summary>
        /// The poller's own session is always the first entry, followed by each client session in
        /// SessionList order. An exception stops the build and is traced as critical, but the
        /// entries added before it are still returned.
        /// </summary>
        List<AEClientSessionInfo> ICommandService.GetClientList()
        {
            List<AEClientSessionInfo> retValue = new List<AEClientSessionInfo>();
            try
            {
                retValue.Add(GetAEClientSession(ClientSessions.Instance.PollerSession));
                foreach (var s in ClientSessions.Instance.SessionList)
                {
                    retValue.Add(GetAEClientSession(s));
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, 2, DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return retValue;
        }

        /// <summary>
        /// Copies the session's fields into the data contract in the order its constructor takes
        /// them.
        /// </summary>
        private static AEClientSessionInfo GetAEClientSession(ClientSessionBase session)
        {
            return new AEClientSessionInfo(session.Guid,
                                           session.RemoteAddress,
                                           session.ClientHostname,
                                           session.IsInstallPC,
                                           session.Uptime,
                                           session.LastPing,
                                           session.ClientType,
                                           session.OperatorName,
                                           session.WindowsUser
                                           );
        }

        /// <summary>
        /// Empty database
        /// </summary>
        /// <param name="sessionInfo">session info</param>
        /// <param name="createDefaultObjects">flag to say whether to create default objects</param>
        /// <returns>true if the database was emptied</returns>
        bool ICommandService.EmptyDatabase(dbSessionInfo sessionInfo, bool createDefaultObjects)
        {
            // Returns IsOk from the manipulation result. Any exception is traced and turned into
            // false, so false does not tell a refused request from a thrown one.
            try
            {
                return BusinessLayerManager.DataManipulation.ULObject.EmptyDatabase(sessionInfo, createDefaultObjects).IsOk;
             }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return false;
        }

        BackupStarted ICommandService.MakeBackup(string backupPath, BackupSource backupKind)
        {
            return BusinessLayerFactory.GetDatabaseFactory().GetDatabaseOperationsHandler().MakeBackup(backupPath, backupKind, true, DataLayerStatus.Operation);
         }

        public RecalculateChecksumStarted RecalculateDoorChecksums(dbSessionInfo sessionInfo)
        {
            RecalculateChecksums calc =
                new RecalculateChecksums(BusinessLayerFactory.GetActivityLogFactory().GetActivityLogFactoryHandler(),
                                         BusinessLayerFactory.GetPollerFactory().GetPollerObjects(),
                                         sessionInfo,
                                         TimeSpan.Zero);
            // The value returned by the async task handler's Add is wrapped in
            // RecalculateChecksumStarted and given back to the caller.
            return new RecalculateChecksumStarted(BusinessLayerFactory.GetAsyncTaskHandler().Add(calc, true));
        }

        public RenamePersonsStarted RenamePersons(dbSessionInfo sessionInfo)
        {
            return BusinessLayerFactory.GetDatabaseFactory().GetDatabaseOperationsHandler().RenamePersons(BusinessLayerFactory.GetDatabaseFactory(),
                                                                                                          BusinessLayerFactory.GetServerToClientMessageHandler(),
                                                                                                          sessionInfo);
        }

        public bool GetSqlServerInfo(out SqlServerInfoMessage sqlServerInfo)
        {
            sqlServerInfo = BusinessLayerManager.SqlServerMonitor.GetServerInfo();
            // The out value is assigned even when it is null; the return value only says whether
            // the monitor produced one.
            return (sqlServerInfo != null);
        }

        /// <summary>
        /// With neither flag set, nothing is touched and false is returned. Otherwise the data file
        /// is handled first and then the log file. Each is restored by detaching its database and
        /// then copying the file of the same name from sourcePath into the data folder, overwriting
        /// the existing file.
        /// </summary>
        bool ICommandService.RestoreFromBackup(string sourcePath, bool restoreData, bool restoreLog)
        {
            bool retVal = false;
            if (restoreData || restoreLog)
            {
                SQLServer smo = null;
                try
                {
                    // The data folder and the SQL Server instance come from the registry, not from
                    // the caller.
                    RegistrySettings regSettings = new RegistrySettings("Syvoto", "UniLock\\2.0");
                    string dataDir = regSettings["DataPath"].EnsurePathEnding();
                    string dataInstance = regSettings["DataInstance"];

                    smo = SQLServer.Connect(regSettings["DataInstance"]);

                    bool dataOk = true;
                    bool logOk = true;
                    if (restoreData)
                    {
                        try
                        {
                            // first need to detach current DB
                            if (UTDatabase.Instance.DetachData(smo) == DatabaseOperation.Result.Ok)
                            {
                                // then copy file from backup path to data
                                File.Copy(sourcePath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName),
                                          dataDir.ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName),
                                          true);
                            }
                            else
                                dataOk = false;
                        }
                        catch (Exception ex) 
                        {
                            SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Data DB  Exception  {0}", ex.ToString()));
                            dataOk = false;
                        }
                    }
                    // dataOk starts true, so the log is restored when the data step succeeded or
                    // was not requested. A failed data step skips the log and leaves logOk true.
                    if (restoreLog && dataOk)
                    {
                        try
                        {
                            // first need to detach current DB
                            if (UTDatabase.Instance.DetachLog(smo) == DatabaseOperation.Result.Ok)
                            {
                                // then copy file from backup path to data
                                File.Copy(sourcePath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.LogDbName),
                                          dataDir.ConcatPerf(UTDatabase.Instance.DbNameInfo.LogDbName),
                                          true);
                            }
                            else
                                logOk = false;
                        }
                        catch (Exception ex) 
                        {
                            SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Log DB  Exception  {0}", ex.ToString()));
                            logOk = false;
                        }
                    }
                    // attach
                    UTDatabase.Instance.AttachDatabases(dataInstance, dataDir);
                    retVal = (logOk && dataOk);
                }
                catch (Exception ex) 
                {
                    // Any exception from the registry read, the connect or the attach is traced
                    // here and leaves retVal false.
                    SyvotoTrace.Tracer.TraceWarning($"CommandService::RestoreFromBackup - Exception: {ex}");
                }
                finally
                {
                    // The SQL Server connection is disposed whatever the outcome.
                    if (smo != null)
                    {
                        smo.Dispose();
                        smo = null;
                    }
                }
            }
            return retVal;
        }

        void ICommandService.SetPollingActive(dbSessionInfo sessionInfo, PollingStatusEnum pollingStatus)
        {
            ServerController.ServerComponents.BizManager.Engine.SetPollingState(pollingStatus, sessionInfo);
        }

        /// <summary>
        /// Returns the RemoteAddress recorded for the poller session.
        /// </summary>
        string ICommandService.GetHostnameV4() =>
           ClientSessions.Instance.PollerSession.RemoteAddress;
    }
}
