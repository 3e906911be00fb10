using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Formatting;
using Microsoft.Win32;
using System;
using System.Threading.Tasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Registry = Microsoft.Win32.Registry;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Unity;


namespace Syvoto.UniLock.Server.ULServer._0_ServerController
{
    /// <summary>
    /// Static controller that owns the whole poller lifetime; all start, stop and restart requests
    /// pass through the State machine in IsStateTransitionLegal, so a request from an illegal state
    /// is refused rather than queued.
    /// </summary>
    public static class ServerController
    {
        #region Fields

        static IDataLayerFactory _dataLayerFactory = null;

        static IServiceLayerFactory _serviceLayer   = null;

        static IBusinessLayerFactory _bizFactory    = null;

        /// <summary>
        /// Set when a stop did not come from the service, so a later RestartRequired event does not
        /// bring the server back up on its own; cleared again at the end of StartComponents.
        /// </summary>
        static bool _ignoreRestartRequired = false;

        /// <summary>
        /// Set after a successful start so the first RestartRequired raised during that start is
        /// swallowed; OnRestartRequired and Stop reset it.
        /// </summary>
        static bool _skipFirstRestartRequired = false;

        /// <summary>
        /// Serialises background starts with each other and with the restart handler; Start itself
        /// only takes it inside the task, so the caller never blocks on a running start.
        /// </summary>
        static readonly object _startInProgress = new object();

        /// <summary>
        /// Makes the check and the change of State in IsStateTransitionLegal one step.
        /// </summary>
        static readonly object _stateLock = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the server components.
        /// </summary>
        public static ServerComponentsContainer ServerComponents { get; private set; }

        /// <summary>
        /// Gets the current state of the UniLock server system.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public static PollerModuleState State { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="ServerController"/> class.
        /// </summary>
        static ServerController()
        {
            // init first
            InitTracer();

            // default state the UniLock server
            State = PollerModuleState.StoppedOrPaused_S4;

            // The static constructor runs once per process, so State and this flag hold their
            // defaults until the first Start or Stop.
            _ignoreRestartRequired = false;

            // create all the layer factories (which implements the Abstract Factory design pattern)
            CreateAllLayerFactories();

            // create biz layer yes, no need to call any methods
            CreateBizLayer();

            // Failures here are only traced, so the type still initialises; ServerComponents can
            // then be null and the first Start or Stop will throw on it.
            try
            {
                // create our sleeping server components
                InitServerContainer();

                // move the 32 bit registry settings to the 64 bit view
                MoveRegistryKeysTo64Bit();

                // register the single handle for restart, delete's the cache!
                ServerComponents.BizManager.RestartRequired += OnRestartRequired;

                // we need this db connection provider for testing the database connection
                ServerComponents.DatabaseConnectionProvider.Start();

                // biz manager is needed to test for connection to the API server
                ServerComponents.BizManager.StartSystemTest();
            }
            catch (Exception e)
            {
                // Logged as critical because a failure here leaves no working components for any
                // later Start.
                SyvotoTrace.Tracer.TraceCritical("ServerController::ServerController  Exception  {0}", e.ToString());
            }

            // Runs after the try block, so it runs whether or not the components came up.
            SyvotoTrace.WatchFolder();
        }


        #endregion

        #region Public Static Methods

        /// <summary>
        /// Start the UniLock server system (Data, Biz and Service layer)
        /// </summary>
        /// <param name="databaseChanged">Database changed.</param>
        /// <param name="startedFromService">if set to <c>true</c> [started from service].</param>
        /// <param name="notifyClients">if set to <c>true</c> we will notify the clients about the change / restart.</param>
        /// <returns></returns>
        /// <remarks>
        /// Calling Start while the ServiceLayer is in the process of starting or the BizLayer is in the process of
        /// starting will cause concurrency exceptions. Therefore this method should be called for notification only,
        /// cannot call.
        /// </remarks>
        public static bool Start(bool databaseChanged, bool startedFromService, bool notifyClients = false)
        {
            // The cache is cleared even when the state check below refuses the start.
            GlobalCacheHandle.ClearCache();

            // Only StoppedOrPaused_S4 or Paused_S3 may move to Starting_S0; a second Start while
            // one is running returns false here.
            if (!SetStateToStarting())
                return false;

            // The real start runs on a pool thread, so true only means the start was accepted; the
            // outcome shows later in State.
            Task.Factory.StartNew(() =>
            {
                lock (_startInProgress)
                {
                    StartComponents(databaseChanged, startedFromService, notifyClients);
                }
            });

            return true;
        }


        /// <summary>
        /// Stops the UniLock server system (Service and Biz layer)
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <param name="stoppedFromService">if set to <c>true</c> [stopped from service].</param>
        /// <returns></returns>
        public static bool Stop(SystemStopReason reason, bool stoppedFromService)
        {
            // Stays false if an exception is thrown before the components are stopped.
            bool retVal = false;

            // first check if we are allowed to actually stop the service
            if (!SetStateToPausingOrStopping(reason))
                return false;

            try
            {
                // Runs before the components stop, so the stop entry can still reach the activity log
                // through the business manager.
                HandleLogServiceStopped(stoppedFromService);

                // Clients are told first, while the message handler still runs.
                SendServerStoppedToClients(reason);

                ServerComponents.BizManager.Stop();

                ServerComponents.DatabaseConnectionProvider.Stop();

                // this check will return false if pausing instead of stopping
                if (IsStopping())
                {
                    // The service layer is stopped only on a real shutdown; a pause leaves it
                    // running so clients can still connect.
                    ServerComponents.ServiceLayer.Stop();

                    ServerComponents.BizManager.StopSystemTest();
                }

                retVal = true;

                // A pending first-restart skip must not last past a stop, or the next genuine
                // RestartRequired would be ignored.
                lock (_startInProgress)
                {
                    _skipFirstRestartRequired = false;
                }

                // Moves Pausing_S2 to Paused_S3 or Stopping_S1 to StoppedOrPaused_S4; when that is
                // refused, retVal still returns true because the components did stop.
                if (SetStateToPausedOrStopped())
                    return true;
            }
            // in the very unlikely event that stop could fail
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceCritical(
                    DebugInfo.GetMethodInfo("Exception  {0}  {1}", false, 2, e, ULServerStringResources.ServerController_Stop_Trace2));

                // Leave the Pausing or Stopping state so a later Start is allowed.
                SetStateToPausedOrStopped();
            }

            return retVal;
        }


        /// <summary>
        /// Shutdowns this instance.
        /// </summary>
        /// <returns></returns>
        public static bool Shutdown()
        {
            return Stop(SystemStopReason.ServerShutdown, true);
        }


        #region StartComponents, StopComponents

        /// <summary>
        /// Start the Service Layer or the Biz Layer.
        /// </summary>
        /// <param name="databaseChanged">if set to <c>true</c> [database changed].</param>
        /// <param name="startedFromService">if set to <c>true</c> [started from service].</param>
        /// <param name="notifyClients">if set to <c>true</c> [notify clients].</param>
        static void StartComponents(bool databaseChanged, bool startedFromService, bool notifyClients)
        {
            // Called only under _startInProgress, with State already at Starting_S0.
            try
            {
                ServerComponents.ServerStatus.StartupTime = DateTime.Now;

                // The service layer starts before the database check, so clients can connect and
                // see a paused server when the databases are not ready.
                ServerComponents.ServiceLayer.Start();


                if (ServerComponents.BizManager.SystemTest.SystemStatus.IsDatabasesReady())
                {
                    StartDataAndBizLayer(databaseChanged, startedFromService);

                    SetStateToStarted();

                    // Set after the start, so the RestartRequired raised by this start is skipped
                    // once in OnRestartRequired.
                    _skipFirstRestartRequired = true;
                }
                else
                    SetStateToPaused();

                if (notifyClients)
                    _bizFactory.GetServerToClientMessageHandler().SendServerStarted();

                // Reached only on success; every catch returns first, so after a failure the flag
                // keeps its value.
                _ignoreRestartRequired = false;
            }
            catch (SqlServerObsoleteException e)
            {
                SyvotoTrace.Tracer.TraceCritical("ServerController::StartComponents  SqlServerObsoleteException  {0}  Display a message to the user (If AE is open), stop UniLock server and detach the databases.", e.ToString());
                // Tells clients, stops the server and detaches the databases; the finally block
                // then runs against the state that leaves.
                HandelSqlServerObsolete(e.Message);

                return;
            }
            catch (DatabaseMaintenanceFailedException e)
            {
                SyvotoTrace.Tracer.TraceCritical("ServerController::StartComponents  DatabaseMaintenanceFailedException  {0}  Display a message to the user (If AE is open), stop UniLock server and detach the databases.", e.ToString());
                HandelDatabaseMaintenanceFailed();

                return;
            }
            catch (UTInitializationException e)
            {
                SyvotoTrace.Tracer.TraceCritical(
                    DebugInfo.GetMethodInfo("UTInitializationException  {0}  {1}", false, 2, e, ULServerStringResources.ServerController_Start_Trace2));
                return;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceCritical(
                    DebugInfo.GetMethodInfo("Exception  {0}  {1}", false, 2, ex, ULServerStringResources.ServerController_Start_Trace3));
                return;
            }
            finally
            {
                // Any path that leaves State at Starting_S0, such as an exception, ends in
                // Paused_S3 so a later Start is allowed.
                if (State == PollerModuleState.Starting_S0)
                {
                    SetStateToPaused();
                    SyvotoTrace.Tracer.TraceCritical(
                        DebugInfo.GetMethodInfo("State was starting when StartComponents finished. State now set to Paused", false, 2));
                }
            }
        }


        /// <summary>
        /// Copies DataInstance, DataPath and InstallLocation from the 32-bit view of HKLM into the
        /// 64-bit view once; a non-empty 64-bit DataInstance means the copy was already made.
        /// </summary>
        private static void MoveRegistryKeysTo64Bit()
        {
            bool _64bit_already_set = false;

            try
            {
                // On a 32-bit OS there is only one view, so nothing is moved.
                if (Environment.Is64BitOperatingSystem)
                {
                    using (RegistryKey threeTwo = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        using (RegistryKey regKey_32 = threeTwo.OpenSubKey(@"Software\Syvoto\UniLock\2.0"))
                        {
                            object dirObj = regKey_32?.GetValue("DataInstance");
                            string data = dirObj as string;

                            if (!string.IsNullOrEmpty(data))
                                _64bit_already_set = true;
                        }
                    }

                    // if an unconverted entry exists -> We move it
                    if (_64bit_already_set == false)
                    {
                        //If 32 Bit AN Entry exists, move it to 64Bit Software-Section
                        using (RegistryKey regKey_32 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32))
                        {
                            // A null key means there is no 32-bit install to move from.
                            using (RegistryKey regKey_UNILOCK32 = regKey_32.OpenSubKey(@"Software\Syvoto\UniLock\2.0"))
                            {
                                // could be app's first install
                                if (regKey_UNILOCK32 != null)
                                {
                                    // capture the 32bit entries
                                    object oldDataInstance = regKey_UNILOCK32.GetValue("DataInstance");
                                    // A value that is missing is read as null.
                                    object oldDataPath = regKey_UNILOCK32.GetValue("DataPath");
                                    object oldInstallLocation = regKey_UNILOCK32.GetValue("InstallLocation");
                                    // set the values

                                    //64Bit Version
                                    using (RegistryKey regKey_64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64))
                                    {
                                        // CreateSubKey needs write access to HKLM; a denied write
                                        // is caught below and only traced, and the service keeps
                                        // starting.
                                        using (RegistryKey regKey_UniLock64 = regKey_64.CreateSubKey(@"Software\Syvoto\UniLock\2.0"))
                                        {
                                            if (regKey_UniLock64 != null)
                                            {
                                                regKey_UniLock64.SetValue("DataInstance", oldDataInstance);
                                                regKey_UniLock64.SetValue("DataPath", oldDataPath);
                                                regKey_UniLock64.SetValue("InstallLocation", oldInstallLocation);
                                            }
                                        } // end using
                                    } // end using
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Traced as an error only; the static constructor carries on with whatever
                // registry values are present.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e}"));
            }
        }

        /// <summary>
        /// Start the data and biz layer, doesn't start the service layer that is in startComponents method.
        /// </summary>
        /// <param name="databaseChanged">if set to <c>true</c> [database changed].</param>
        /// <param name="startedFromService">if set to <c>true</c> [started from service].</param>
        /// <exception cref="Syvoto.SharedLibrary.Exceptions.UTInitializationException"></exception>
        private static void StartDataAndBizLayer(bool databaseChanged, bool startedFromService)
        {
            // The provider was already started in the static constructor for the system test; it
            // is started again here before Init uses the databases.
            ServerComponents.DatabaseConnectionProvider.Start();

            ServerComponents.BizManager.Init(databaseChanged);

            if (startedFromService)
            {
                // The start entry is written only after Init, so the activity log handler is
                // ready.
                LogServiceStarted();
            }

            ServerComponents.BizManager.Start(databaseChanged);
        }

        #endregion

        #region State Machine Related - Partial State Machine
        /// <summary>
        /// If in a pausing state return paused else return stopped
        /// </summary>
        /// <returns></returns>
        private static PollerModuleState GetNewEndState()
        {
            // Any end state other than Pausing_S2 maps to StoppedOrPaused_S4, which is legal only
            // from Stopping_S1.
            if (State == PollerModuleState.Pausing_S2)
                return PollerModuleState.Paused_S3;

            return PollerModuleState.StoppedOrPaused_S4;
        }


        /// <summary>
        /// If the reason for stopping is shutdown return Shutdown state else return pausing.
        /// </summary>
        /// <param name="reason">The reason for stopping</param>
        /// <returns></returns>
        private static PollerModuleState GetNewState(SystemStopReason reason)
        {
            // Only ServerShutdown stops fully; every other reason, database failures included,
            // only pauses.
            return reason == SystemStopReason.ServerShutdown ? PollerModuleState.Stopping_S1 : PollerModuleState.Pausing_S2;
        }

        private static void SendServerStoppedToClients(SystemStopReason reason)
        {
            ClientNotification clientNotification = new ClientNotification { Reason = reason };
            _bizFactory.GetServerToClientMessageHandler().SendServerStopped(clientNotification);
        }

        private static bool IsStopping()
        {
            return State == PollerModuleState.Stopping_S1;
        }

        private static bool SetStateToPausedOrStopped()
        {
            // Unlike its name, this only asks IsStateTransitionLegal, which sets State itself when
            // the move is legal.
            if (IsStateTransitionLegal(GetNewEndState()) == false) return false;
            return true;
        }


        private static void HandleLogServiceStopped(bool stoppedFromService)
        {
            if (stoppedFromService)
            {
                LogServiceStopped();
            }
            else 
            {
                // Written under the start lock so a start running at the same time does not see
                // half a stop.
                lock (_startInProgress)
                {
                    _ignoreRestartRequired = true;
                }
            }
        }

        private static bool SetStateToPausingOrStopping(SystemStopReason reason)
        {
            if (IsStateTransitionLegal(GetNewState(reason)) == false)
                return false;

            return true;
        }

        /// <summary>
        /// Sets the state to starting.
        /// </summary>
        /// <returns></returns>
        private static bool SetStateToStarting()
        {
            if (IsStateTransitionLegal(PollerModuleState.Starting_S0) == false)
                return false;

            return true;
        }


        #endregion

        #region Critical System Errors

        /// <summary>
        /// Handels the SQL server obsolete.
        /// </summary>
        /// <param name="versionName"></param>
        private static void HandelSqlServerObsolete(string versionName)
        {
            try
            {
                _bizFactory.GetServerToClientMessageHandler().SendSqlServerObsolete(versionName);

                OnDatabaseDetachRequest();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceCritical("ServerController::HandelSqlServerObsolete  Exception  {0}", e.ToString());
            }
        }


        /// <summary>
        /// Handels the database maintenance failed.
        /// </summary>
        private static void HandelDatabaseMaintenanceFailed()
        {
            try
            {
                _bizFactory.GetServerToClientMessageHandler().SendDatabaseMaintenanceFailed();

                OnDatabaseDetachRequest();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceCritical("ServerController::HandelDatabaseMaintenanceFailed  Exception  {0}", e.ToString());
            }
        }


        /// <summary>
        /// Called when [database detach request].
        /// </summary>
        private static void OnDatabaseDetachRequest()
        {
            try
            {
                // The instance name is read before the stop, while the business layer still
                // answers.
                string dataInstance = _bizFactory.GetAdminServiceFactory().GetRegistryAccessHandler().GetRegistrySetting("DataInstance");

                // stop UniLock server
                Stop(SystemStopReason.RoutineDatabaseMaintenanceFailed, true);

                // detach the UniLock DBases from server
                UTDatabase.Instance.DetachDatabases(dataInstance, false);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e));
            }
        }


        #endregion

        #region Private Static Methods

        /// <summary>
        /// Sets the state to started.
        /// </summary>
        private static void SetStateToStarted()
        {
            // The result is ignored; the finally block in StartComponents handles a state left at
            // Starting_S0.
            IsStateTransitionLegal(PollerModuleState.Started_S1);
        }

        /// <summary>
        /// Sets the state to paused.
        /// </summary>
        private static void SetStateToPaused()
        {
            IsStateTransitionLegal(PollerModuleState.Paused_S3);
        }


        /// <summary>
        /// Inits the server container.
        /// </summary>
        private static void InitServerContainer()
        {
            ServerComponents = new ServerComponentsContainer(_dataLayerFactory, _bizFactory, _serviceLayer);
        }

        /// <summary>
        /// Init the file logger.
        /// </summary>
        private static void InitTracer()
        {
            // Traces at Warning level and above; 30 and 0 are passed straight to
            // SyvotoTrace.Init.
            SyvotoTrace.Init(UnilockFolders.GetFolder(FolderType.Poller), "PollerService", System.Diagnostics.SourceLevels.Warning, 30, 0);
        }

        /// <summary>
        /// Creates all the (abstract) layer factories.
        /// </summary>
        private static void CreateAllLayerFactories()
        {
            try
            {
                IUnityContainer container = UnityConfiguration.Container;
                _serviceLayer       = container.Resolve<IServiceLayerFactory>();
                _bizFactory         = container.Resolve<IBusinessLayerFactory>();
                _dataLayerFactory   = _bizFactory.GetDatabaseFactory().GetDataLayerFactory();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceCritical("ServerController::CreateAllLayerFactories  Exception  {0}", e.ToString());
                // Rethrown so the static constructor fails; every later use of ServerController
                // then throws TypeInitializationException.
                throw;
            }
        }

        /// <summary>
        /// Creates the biz layer.
        /// </summary>
        private static void CreateBizLayer()
        {
            _bizFactory.GetBusinessLayerManager();
        }


        /// <summary>
        /// Logs the service started.
        /// </summary>
        private static void LogServiceStarted()
        {
            dbLogEntry log = new dbLogEntry(PollingLogNumber.Service_Started)
            {
                ProgramRevision = FormatUtils.FormatTime_YMD(ConfigUtils.GetProgramRevision())
            };
            log.SetNumberValue(ElementNumberValues.DB_Revision, ConfigUtils.GetProgramBuildNumber());
            // The log entry gets a fixed ServiceID of 32.
            log.SetNumberValue(ElementNumberValues.ServiceID, 32);
            log.SetStringValue(ElementStringValues.WorkstationFullName, Environment.MachineName);
            ServerComponents.BizManager.ActivityLogHandler.AddLog(log);
        }

        /// <summary>
        /// Logs the service stopped.
        /// </summary>
        private static void LogServiceStopped()
        {
            dbLogEntry log = new dbLogEntry(PollingLogNumber.Service_Stopped);
            ServerComponents.BizManager.ActivityLogHandler.AddLog(log);
        }


        /// <summary>
        /// Check to see if the state to transition to is legal, the methods are responsible for setting failed states.
        /// </summary>
        /// <param name="requestedState">The requested state.</param>
        /// <returns></returns>
        private static bool IsStateTransitionLegal(PollerModuleState requestedState)
        {
            lock (_stateLock)
            {
                bool retVal = false;
                // Started_S1 and Stopping_S1 are separate states; the case labels tell them apart, not
                // the suffix.
                switch (requestedState)
                {
                    case PollerModuleState.Starting_S0:
                        retVal = State == PollerModuleState.StoppedOrPaused_S4 ||
                            State == PollerModuleState.Paused_S3;
                        break;
                    case PollerModuleState.Started_S1:
                        retVal = State == PollerModuleState.Starting_S0;
                        break;
                    case PollerModuleState.Pausing_S2:
                    case PollerModuleState.Stopping_S1:
                        retVal = State == PollerModuleState.Starting_S0 ||
                            State == PollerModuleState.Started_S1;
                        break;
                    case PollerModuleState.Paused_S3:
                        retVal = State == PollerModuleState.Pausing_S2 || State == PollerModuleState.Starting_S0;
                        break;
                    case PollerModuleState.StoppedOrPaused_S4:
                        retVal = State == PollerModuleState.Stopping_S1;
                        break;
                }

                // State is changed here only; a refused move leaves State as it was and is traced.
                if (retVal)
                    State = requestedState;

                else
                    SyvotoTrace.Tracer.TraceError(
                        DebugInfo.GetMethodInfo("State NOT changed from {0} to {1}", false, 2, State.ToString(), requestedState.ToString()));

                return retVal;
            }
        }

        #endregion

        #endregion

        #region Private Methods / API Server
        /// <summary>
        /// This method is really used to check if we are still connected to our api server
        /// </summary>
        private static void OnRestartRequired()
        {
            try
            {
                // Unsubscribed while handling, so Stop and Start called here cannot run this
                // handler again; the finally block subscribes again.
                ServerComponents.BizManager.RestartRequired -= OnRestartRequired;

                // Waits for a start that is still running, so the restart acts on its result.
                lock (_startInProgress)
                {
                    if (!_ignoreRestartRequired && !_skipFirstRestartRequired)
                    {
                        // not to be executed if pausing or stopping
                        if (State == PollerModuleState.Starting_S0 || State == PollerModuleState.Started_S1 || State == PollerModuleState.Pausing_S2)
                        {
                            // With this reason the server only pauses, so the state check below
                            // can start it again.
                            Stop(SystemStopReason.DatabaseNotAccessible, true);
                        }

                        // paused is ok since this method is trying to restart the server (if db is accessible)
                        if (State == PollerModuleState.Paused_S3 || State == PollerModuleState.StoppedOrPaused_S4)
                        {
                            // Start runs on its own task and waits for this lock, so it begins
                            // only after the handler returns.
                            Start(false, true);
                        }
                    }
                }
            }
            finally
            {
                // Cleared even on an exception, so only one RestartRequired is ever skipped after
                // a start.
                _skipFirstRestartRequired = false;
                ServerComponents.BizManager.RestartRequired += OnRestartRequired;
            }

        }
        #endregion

    }
}
