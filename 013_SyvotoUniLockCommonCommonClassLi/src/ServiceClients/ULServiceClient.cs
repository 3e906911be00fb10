/*
 * Provides one process-wide client for the UniLock services, built once through CreateClient
 * either as a WCF client (service handler container, poller controller, status updater, ping
 * threads and, on an install PC, a poller service watch) or as a legacy client wrapping a
 * connected data access layer. The channel properties hand out objects from the service handler
 * container, and for the Command and Data channels it first checks that the channel is open. The
 * Create helpers hook events from the container, ping thread container and status updater, and the
 * handlers forward them after updating the shared system status, poller time or create result.
 * InitWcfServices must keep its order, because the ping thread container takes the service handler
 * container and hooks a handler of the status updater. Disposal runs Dispose_exe, which moves
 * State through Disposing to Disposed while raising the Disposing and Disposed events around the
 * teardown.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.Types;

using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

using Syvoto.UniLock.Common.Interfaces.ServiceContracts;

using Syvoto.UniLock.Common.CommonClassLib.Db.Legacy;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    /// <summary>
    /// Public facade class representing the ULServiceClient
    /// </summary>
    public sealed class ULServiceClient : ULServiceClientBase, IULServiceClient, IDisposable
    {
        #region SINGLETON CLASS

        /// <summary>
        /// Holds the single instance; CreateClient assigns Singleton only while it is null, and
        /// UniqueInstance and IsCreated read it.
        /// </summary>
        public sealed class ULServiceClientSingleton
        {
            /// <summary>
            /// Assigned by CreateClient; nothing in this class resets it to null.
            /// </summary>
            internal static ULServiceClient Singleton;
        }

        #endregion SINGLETON CLASS

        #region PRIVATE MEMBERS

        /// <summary>
        /// Identity handed to every ServiceHandlerContainer created by
        /// CreateServiceHandlerContainer.
        /// </summary>
        private ClientIdentity m_ClientIdentity;
        /// <summary>
        /// Last poller time received from the ping thread container; it is also pushed to
        /// PollerTime.SetTime.
        /// </summary>
        private DateTime m_PollerTime;
        /// <summary>
        /// Created in the constructor, so it is non-null from then on; OnSystemStatusUpdated merges
        /// updates into its Info, which the status updater also receives.
        /// </summary>
        private SystemStatusOverviewAE m_SystemStatus;
        /// <summary>
        /// Set only for legacy clients; Data and AccessService return it, so for WCF clients it
        /// stays null.
        /// </summary>
        private DataServiceMSAccessLegacy m_LegacydataAccess;
        /// <summary>
        /// Created once by CreatePollerStatusUpdater; its events are forwarded by the handlers
        /// hooked in HookPollerStatusUpdaterEvents.
        /// </summary>
        private PollerStatusUpdater m_PollerStatusUpdater;
        /// <summary>
        /// Set only for WCF clients; for other types it stays null, and members that use it
        /// directly would then fail.
        /// </summary>
        private ServiceHandlerContainer m_ServiceHandlerContainer;
        /// <summary>
        /// Passed to the container's constructor; starts true and becomes false when the first open
        /// attempt fails authentication.
        /// </summary>
        private bool m_UseUniLockUser;

        #endregion PRIVATE MEMBERS

        #region CTOR/DTOR

        /// <summary>
        ///Constructor 
        /// </summary>
        private ULServiceClient(ClientIdentity clientIdentity, ServiceClientType clientType, out ServiceClientCreateResult result)
        {
            // State stays Creating during initialisation and becomes Created at the end, whatever
            // CreateResult turns out to be.
            State = ServiceClientState.Creating;

            m_UseUniLockUser = true;
            // SessionGuid is static, so constructing an instance replaces the process-wide value;
            // GetClientAddress matches it against the server's client list.
            SessionGuid = Guid.NewGuid().ToString("D");

            //Makes sure there is always a System Status Instance if
            //it should occur that the system tries to access the status
            //before a ping thread is running!
            m_SystemStatus = new SystemStatusOverviewAE();

            //Set CreateResult to "OK", as initial value. It may be overridden
            // by calling InitWCFSerivices().
            CreateResult = ServiceClientCreateResult.OK;

            //Save to private member variables
            m_ClientIdentity = clientIdentity;

            //Initialize client services
            if (clientType == ServiceClientType.Wcf)
            {
                // Can change CreateResult: the container's FaultException event is hooked before
                // Open, so a TooManyWorkstations fault raised during opening lands in
                // OnFaultException.
                InitWcfServices();
            }
            else if (clientType == ServiceClientType.Legacy)
            {
                // Only the data access layer is created; no container, ping threads or status
                // updater exist for this type. Any other type, such as the Poller default of
                // CreateClient, initialises neither branch.
                InitLegacyServices();
            }

            //Set clienttype property
            ClientType = clientType;

            // Read after initialisation so the out value reflects any change OnFaultException
            // made.
            result = CreateResult;
            State = ServiceClientState.Created;
        }

        //Destructor
        ~ULServiceClient()
        {
            // Stop halts ping threads and the container and unhooks the event handlers before
            // disposal, so teardown does not reach this object through forwarded events.
            Stop();

            //Free target object
            if (State != ServiceClientState.Disposed)
            {
                // Dispose(true) on a WCF client runs Dispose_exe synchronously, then starts a
                // thread that finds State Disposed and does nothing.
                Dispose(true);
            }
        }

        /// <summary>
        /// Stops the workers first and then removes this object's handlers from them; State is left
        /// unchanged, so disposal can still follow.
        /// </summary>
        public void Stop()
        {
            if (PingThreadContainer != null)
            {
                PingThreadContainer.Stop();
            }
            if (m_ServiceHandlerContainer != null)
            {
                m_ServiceHandlerContainer.Stop();
            }
            UnhookPingThreadContainer();
            UnhookPollerStatusUpdaterEvents();
            UnhookServiceHandlerContainerEvents();
        }

        #endregion CTOR/DTOR

        #region Public Static Methods

        /// <summary>
        /// Returns OK when an instance already exists without comparing clientIdentity or
        /// clientType with it; construction exceptions, such as a failed second open attempt,
        /// propagate to the caller.
        /// </summary>
        public static ServiceClientCreateResult CreateClient(ClientIdentity clientIdentity, ServiceClientType clientType = ServiceClientType.Poller)
        {
            ServiceClientCreateResult result;

            if (ULServiceClientSingleton.Singleton == null)
            {
                ULServiceClientSingleton.Singleton = new ULServiceClient(clientIdentity, clientType, out result);
            }
            else
            {
                result = ServiceClientCreateResult.OK;
            }

            return result;
        }

        /// <summary>
        /// Null until CreateClient has run.
        /// </summary>
        public static ULServiceClient UniqueInstance
        {
            get
            {
                return ULServiceClientSingleton.Singleton;
            }
        }

        /// <summary>
        /// Checks if the client is created
        /// </summary>
        public static bool IsCreated
        {
            get { return (ULServiceClientSingleton.Singleton != null); }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised on a task-pool thread by NotifyConnectionStateChanged, but on the caller's thread
        /// by OnConnectionStateChanged.
        /// </summary>
        public event Action ConnectionStateChanged;
        public event Action<SystemStatusInfo> SystemStatusUpdated;
        public event Action<ULServiceType, bool> NewConnectionState;
        /// <summary>
        /// Raised from a new task by OnServerStopped, not on the container's thread.
        /// </summary>
        public event EventHandler<SystemStopEventArgs> ServerStopped;
        public event Action TooManyWorkstations;
        public event EventHandler PollerServiceNotResponding;
        /// <summary>
        /// Raised from Dispose_exe before any teardown; usually that runs on the thread started by
        /// the IDisposable implementation.
        /// </summary>
        public event Action Disposing;
        /// <summary>
        /// Raised from Dispose_exe after State has become Disposed.
        /// </summary>
        public event Action Disposed;

        /// <summary>
        /// Raised by OnPollerUnloaded after the service handler container has been disposed.
        /// </summary>
        public event Action PollerServiceUnloaded;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Provides access to the service of ULServices
        /// </summary>
        public ICommandService Command
        {
            // For a client type other than Wcf this getter returns null. For WCF it may reset the
            // Command channel through CheckChannelIsOpen before returning it.
            get
            {
                ThrowIfLegacy();
                //-------N.B------- CAREFUL !!!!!!!!!!!!!!!!!!!!!!!!!!
                //If Command is not open, it WILL hang for 30-60 sec when called!!!!!
                //Reason: CreateChannel() ==> System.ServiceModel.dll ==>
                //Avoid getting the command property
                //unless you are sure the Command refers to an open channel
                //else use if(Command.State == Open) { ... }
                //OR check with SystemStatus.IsPollerServiceReady() / IsScheduleServiceReady()
                ICommandService commandService = null;
                if (ClientType == ServiceClientType.Wcf)
                {
                    // May call Reset for the Command channel, which also raises
                    // ConnectionStateChanged.
                    CheckChannelIsOpen(ULServiceType.Command);
                    commandService = m_ServiceHandlerContainer.Command;
                }
                return commandService;
            }
        }

        /// <summary>
        /// Provides access to the service of IULDataService
        /// </summary>
        public IDataService Data
        {
            // Wcf returns the container's Data channel after the open check, Legacy returns the MS
            // Access layer, and any other type gets null.
            get
            {
                //-------N.B------- CAREFUL !!!!!!!!!!!!!!!!!!!!!!!!!!
                //If Command is not open, it WILL hang for 30-60 sec when called!!!!!
                //Reason: CreateChannel() ==> System.ServiceModel.dll ==>
                //Exchange() ==>ServerIsAlive() ==> OpenPingSession()
                //Avoid getting the command property
                //unless you are sure the Command refers to an open channel
                //else use if(Command.State == Open) { ... }
                //OR check with SystemStatus.IsScheduleServiceReady()
                IDataService dataService = null;
                if (ClientType == ServiceClientType.Wcf)
                {
                    CheckChannelIsOpen(ULServiceType.Data);
                    dataService = m_ServiceHandlerContainer.Data;
                }
                else if (ClientType == ServiceClientType.Legacy)
                {
                    // The legacy layer serves as the IDataService here and as the
                    // IULMsAccessServiceContract in AccessService.
                    dataService = m_LegacydataAccess;
                }
                return dataService;
            }
        }

        public IPingService Ping
        {
            get
            {
                ThrowIfLegacy();
                // Unlike Command and Data, no open check or reset is done before returning the
                // Ping channel.
                return m_ServiceHandlerContainer.Ping;
            }
        }

        /// <summary>
        /// Gets the client event dispatcher
        /// </summary>
        public ULClientEventDispatcher EventDispatcher
        {
            get
            {
                ThrowIfLegacy();
                return m_ServiceHandlerContainer.EventDispatcher;
            }
        }

        /// <summary>
        /// Gets the client that subscribes to events
        /// </summary>
        public IULSubscriberContract Event
        {
            get
            {
                ThrowIfLegacy();
                return m_ServiceHandlerContainer.Event;
            }
        }

        public IULEventLicenseFileContract EventLicenseFile
        {
            get
            {
                ThrowIfLegacy();
                // Returns the same Event object as the Event property, seen through the
                // license-file contract.
                return m_ServiceHandlerContainer.Event;
            }
        }

        public IULMsAccessServiceContract AccessService
        {
            // A WCF client gets ULBadClientTypeConfigurationException; for the Poller type the
            // field is null and null is returned.
            get { ThrowIfWcf(); return m_LegacydataAccess; }
        }

        #region CreateResult

        /// <summary>
        /// OK from the constructor on; OnFaultException changes it to TooManyWorkstations.
        /// </summary>
        public ServiceClientCreateResult CreateResult { get; private set; }

        #endregion CreateResult

        #region CreateResultFault

        /// <summary>
        /// Gets the create result fault.
        /// </summary>
        public wcfFaultBase CreateResultFault { get; private set; }

        #endregion CreateResultFault

        #region SystemStatus

        /// <summary>
        /// Gets the system status
        /// </summary>
        public SystemStatusOverviewAE SystemStatus
        {
            get { return m_SystemStatus; }
            private set
            {
                // Compares references, so assigning the same instance does not notify, while a new
                // instance with equal content does.
                bool hasChanged = (m_SystemStatus != value);

                m_SystemStatus = value;

                if (hasChanged)
                {
                    NotifyConnectionStateChanged();
                }
            }
        }

        /// <summary>
        /// True only when a status object exists, it reports the system ready, and the poller
        /// modules report Started.
        /// </summary>
        public bool IsSystemReady()
        {
            bool systemIsReady = false;

            if (m_SystemStatus != null)
            {
                // The module-state check goes through Command, so it may open-check or reset that
                // channel; the && skips it when the status is not ready.
                systemIsReady = m_SystemStatus.IsSystemReady()
                                && UniqueInstance.Command.ModuleState == PollerModuleState.Started;
            }

            return systemIsReady;
        }

        #endregion SystemStatus

        #region ClientType

        /// <summary>
        /// Gets the type of the client.
        /// </summary>
        public ServiceClientType ClientType { get; private set; }

        #endregion ClientType

        #region PingResult

        /// <summary>
        /// Gets or sets the ping result.
        /// </summary>
        public PingPollerServiceResult PingResult
        {
            get { return PingThreadContainer.PingResult; }
            set { PingThreadContainer.PingResult = value; }
        }

        #endregion PingResult

        /// <summary>
        /// Gets the poller controller
        /// </summary>
        public ULPollerController PollerController { get; private set; }

        /// <summary>
        /// Gets the poller service
        /// </summary>
        public PollerServiceWatch PollerService { get; private set; }

        public String ServiceHostAddress
        {
            get
            {
                // Checking readiness first avoids reading Command, which can block while a channel
                // that is not open is created.
                if (!SystemStatus.IsPollerServiceReady())
                {
                    return null;
                }

                return Command.GetHostnameV4();
            }
        }

        /// <summary>
        /// Prefers the IP the server records for this session, found by SessionGuid in the client
        /// list, and falls back to the local machine-name lookup. For example, if the poller
        /// service is not ready, no list is fetched and IPLookup.IPFromMachineName is returned.
        /// </summary>
        private string GetClientAddress()
        {
            string ipAddress;
            AEClientSessionInfo mySessionInfo = null;
            if (SystemStatus.IsPollerServiceReady())
            {
                // FirstOrDefault gives null when the list holds no entry with this SessionGuid,
                // which leads to the fallback below.
                mySessionInfo = Command.GetClientList().Where(c => c.Guid == SessionGuid).FirstOrDefault();
            }
            if (mySessionInfo != null)
            {
                ipAddress = mySessionInfo.IP;
            }
            else
            {
                ipAddress = IPLookup.IPFromMachineName;
            }
            return ipAddress;
        }

        /// <summary>
        /// Recomputed on every read, so each read can be a service call.
        /// </summary>
        public string ClientAddress => GetClientAddress();

        /// <summary>
        /// Gets the ping thread container
        /// </summary>
        private PingThreadContainer PingThreadContainer
        {
            // The field lives in the base class; the as cast yields null if it holds nothing or
            // another type.
            get { return m_PingThreadContainer as PingThreadContainer; }
            set { m_PingThreadContainer = value; }
        }

        /// <summary>
        /// Gets the client state
        /// </summary>
        public ServiceClientState State { get; private set; }

        /// <summary>
        /// Static, so every instance shares it; the constructor assigns it.
        /// </summary>
        public static String SessionGuid { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Subscribes for ping events
        /// </summary>
        public void SubscribePingWindow(int windowNumber = 0)
        {
            // Delegates to the ping thread container; window number 0 is the default.
            PingThreadContainer.SubscribePingWindow(windowNumber);
        }

        /// <summary>
        /// Unsubscribes from ping events
        /// </summary>
        public void UnsubscribePingWindow(int windowNumber = 0)
        {
            PingThreadContainer.UnsubscribePingWindow(windowNumber);
        }

        /// <summary>
        /// Pokes the services and returns a boolean indicating if the service is connected
        /// </summary>
        /// <param name="serviceToPoke"></param>
        /// <returns></returns>
        public bool PokeService(ULServiceType serviceToPoke)
        {
            ThrowIfLegacy();
            // The container decides how to test the given service and whether it counts as
            // connected.
            return m_ServiceHandlerContainer.Poke(serviceToPoke);
        }

        /// <summary>
        /// Pokes both services on fair behaviour basis, meaning that ping service must be checked first
        /// and if ping service is down, the kernel service is reset and reopened
        /// </summary>
        public bool PokeServices()
        {
            ThrowIfLegacy();
            // The container runs the combined check described in the summary above.
            return m_ServiceHandlerContainer.Poke();
        }

        /// <summary>
        /// Makes at most two attempts. Example: if the first attempt throws, the loop sleeps 100 ms
        /// and sets trycnt to 1; a second throw sets it to 0 and ends the loop, with both
        /// exceptions only traced, never rethrown.
        /// </summary>
        public void StartModules(bool databaseChanged, bool notifyClients)
        {
            ThrowIfLegacy();
            UInt16 trycnt = 2;
            while (trycnt > 0)
            {
                try
                {
                    // Modules are started only from ShuttingDown or Stopped; in any other state
                    // the call does nothing and the loop ends. ModuleState is read through Command
                    // once per comparison.
                    if (Command.ModuleState == PollerModuleState.ShuttingDown
                        || Command.ModuleState == PollerModuleState.Stopped)
                    {
                        Command.StartAllModules(databaseChanged, notifyClients);
                    }
                    // Setting the counter to 0 ends the loop after a successful pass, whether or
                    // not a start was needed.
                    trycnt = 0;
                }
                catch (Exception ex)
                {
                    System.Threading.Thread.Sleep(100);
                    trycnt--;
                    SyvotoTrace.Tracer.TraceError("ULServiceClient::StartModules  Exception  {0}",
                                                  ex.ToString());
                }
            }
        }

        /// <summary>
        /// A single attempt: force skips the Started check, and any exception is traced and
        /// swallowed.
        /// </summary>
        public void StopModules(SystemStopReason reason, bool force = false)
        {
            ThrowIfLegacy();
            try
            {
                if (force || Command.ModuleState == PollerModuleState.Started)
                {
                    Command.StopAllModules(reason);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULServiceClient::StopModules  Exception  {0}",
                                              ex.ToString());
            }
        }

        public void UnsubscribeFromEventService()
        {
            m_ServiceHandlerContainer.UnsubscribeFromEventService();
        }

        public void NewServerSelected()
        {
            // Goes through the Command getter, so the channel open check and a possible reset
            // happen first.
            Command.NewServerSelected();
        }

        public void Refresh()
        {
            // Only raises ConnectionStateChanged asynchronously; nothing is reopened.
            UpdateApplicationState();
        }

        /// <summary>
        /// Resets the specified service to the specified service type
        /// </summary>
        /// <param name="serviceToReset">Service type to reset</param>
        /// <param name="updateAppState">True to update the application state</param>
        public void Reset(ULServiceType serviceToReset, bool updateAppState = true)
        {
            // The flag goes to the container's Reset and, when true, also raises
            // ConnectionStateChanged here.
            ThrowIfLegacy();
            m_ServiceHandlerContainer.Reset(serviceToReset, updateAppState);

            if (updateAppState)
            {
                this.UpdateApplicationState();
            }
        }

        /// <summary>
        /// Disposes all services in the same container object and reopens it; the event handlers
        /// hooked on that container stay attached.
        /// </summary>
        public void Reset()
        {
            ThrowIfLegacy();
            // Reset services by disposing register and load of services.
            m_ServiceHandlerContainer.Dispose(SystemStopReason.StopReasonNone);
            Open();
        }

        /// <summary>
        /// With true on a WCF client, teardown runs synchronously and is finished on return;
        /// otherwise it happens only on the new thread started by the IDisposable call, and this
        /// method returns before it finishes.
        /// </summary>
        public void Dispose(bool disposeServiceWatchdog)
        {
            if (disposeServiceWatchdog && ClientType == ServiceClientType.Wcf)
            {
                try
                {
                    Dispose_exe();
                }
                catch (Exception ex)
                {
                    // Exceptions are traced; the asynchronous dispose below still runs.
                    SyvotoTrace.Tracer.TraceCritical("ULServiceClient::Dispose  Exception  {0}",
                                                     ex.ToString());
                }
            }
            ((IDisposable)this).Dispose();
        }

        #endregion Public Methods
        public void HandleIsSubscribed(Boolean isSubscribed)
        {
            m_ServiceHandlerContainer.HandleIsSubscribed(isSubscribed);
        }

        public bool IsDisposing()
        {
            return State == ServiceClientState.Disposing;
        }

        public bool IsDisposed()
        {
            return State == ServiceClientState.Disposed;
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Example: Command is not open and its test fails, but the Ping test succeeds, so Command
        /// is reset. If Ping fails too, nothing is done and the caller still receives the unopened
        /// channel. Test is called only when the channel is not open.
        /// </summary>
        private void CheckChannelIsOpen(ULServiceType serviceType)
        {
            // If the service channel referenced by serviceType is NOT Open and we cannot Test it,
            // but the Ping service one can be Tested,
            // then push resetting the service channel onto the queue.
            if (!m_ServiceHandlerContainer.IsOpen(serviceType)
                && !m_ServiceHandlerContainer.Test(serviceType)
                && m_ServiceHandlerContainer.Test(ULServiceType.Ping))
            {
                // Uses the default updateAppState of true, so ConnectionStateChanged is raised as
                // well.
                Reset(serviceType);
            }
        }

        private void OnPollerTimeReceived(DateTime pollerTime)
        {
            m_PollerTime = pollerTime;
            // Also pushes the time to the shared PollerTime holder.
            PollerTime.SetTime(m_PollerTime);
        }

        private void OnServerStopped(ULPollerServerEventArgs obj)
        {
            // Raised on a task so a slow subscriber does not block the container's thread.
            Task.Factory.StartNew(() => { ServerStopped(this, new SystemStopEventArgs(obj)); });
        }
        private void OnPollerServiceNotResponding(object sender, EventArgs e)
        {
            if (PollerServiceNotResponding != null)
            {
                PollerServiceNotResponding(sender, e);
            }
        }

        /// <summary>
        /// Opens the service client and all attached channels
        /// </summary>
        private void Open(bool updateAppState = true)
        {
            // Opens every channel held by the container, then optionally raises
            // ConnectionStateChanged.
            m_ServiceHandlerContainer.Open();

            if (updateAppState)
            {
                this.UpdateApplicationState();
            }
        }

        private void UpdateApplicationState()
        {
            ThrowIfLegacy();
            NotifyConnectionStateChanged();
        }

        /// <summary>
        /// Handlers run on a task-pool thread, so callers never wait on subscribers; exceptions
        /// from them are traced in the task.
        /// </summary>
        private void NotifyConnectionStateChanged()
        {
            if (this.ConnectionStateChanged != null)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ConnectionStateChanged();
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                    }
                });
            }
        }

        private void InitLegacyServices()
        {
            this.CreateAndConnectLegacyDataAccessLayer();
        }

        /// <summary>
        /// The container must exist before the ping thread container, which is built on it, and the
        /// status updater before HookPingThreadContainer, which subscribes one of its handlers.
        /// </summary>
        private void InitWcfServices()
        {
            this.CreateAndOpenServiceHandlerContainer();
            // The poller service watch is started only on an install PC.
            if (AESession.CurrentSession.IsInstallPc)
            {
                this.WatchPollerServiceState();
            }
            this.CreatePollerController();
            this.CreatePollerStatusUpdater();
            this.CreateAndStartPingThreadContainer();
        }

        /// <summary>
        /// First opens with the UniLock user; on any of the three authentication exceptions it
        /// builds a new container with useUniLockUser false and opens again. Exceptions from this
        /// second attempt propagate to the constructor.
        /// </summary>
        private void CreateAndOpenServiceHandlerContainer()
        {
            try
            {
                CreateAndOpenServiceHandlerContainer_exe(true);
            }
            catch (System.Security.Authentication.InvalidCredentialException ex)
            {
                CreateAndOpenServiceHandlerContainer_exe(false);
            }
            catch (System.ServiceModel.Security.SecurityNegotiationException ex)
            {
                CreateAndOpenServiceHandlerContainer_exe(false);
            }
            catch (System.Security.Authentication.AuthenticationException ex)
            {
                CreateAndOpenServiceHandlerContainer_exe(false);
            }
        }

        /// <summary>
        /// The flag must be set before the container is created, because the constructor receives
        /// it.
        /// </summary>
        private void CreateAndOpenServiceHandlerContainer_exe(bool useUniLockUser)
        {
            this.m_UseUniLockUser = useUniLockUser;
            this.CreateServiceHandlerContainer();
            this.Open();
        }

        /// <summary>
        /// Skipped while a debugger is attached. The watch and its Unloaded handler are created
        /// once, while Start is called on every call.
        /// </summary>
        private void WatchPollerServiceState()
        {
            //Starts the poller service
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                if (PollerService == null)
                {
                    PollerService = new PollerServiceWatch();
                    this.PollerService.Unloaded += OnPollerUnloaded;
                }
                this.PollerService.Start();
            }
        }

        /// <summary>
        /// Returns at once; teardown runs on a new named thread, which is a foreground thread by
        /// default, so the process waits for it to end. Exceptions there are traced.
        /// </summary>
        void IDisposable.Dispose()
        {
            Thread doDisposeThread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    Dispose_exe();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ULServiceClient::Dispose  Exception  {0}",
                                                  ex.ToString());
                }
            }
            ))
            {
                Name = "doDisposeThread"
            };
            doDisposeThread.Start();
        }

        /// <summary>
        /// Tears down in order: Disposing event, poller service watch, ping threads, service
        /// containers, legacy connection, then Disposed. If a step throws, the exception is traced
        /// and State stays Disposing.
        /// </summary>
        private void Dispose_exe()
        {
            try
            {
                // A second call after a completed disposal does nothing.
                if (State != ServiceClientState.Disposed)
                {
                    this.State = ServiceClientState.Disposing;

                    if (Disposing != null)
                    {
                        this.Disposing();
                    }

                    if (PollerService != null)
                    {
                        this.PollerService.Dispose();
                    }

                    // The null-conditional calls let the same path serve WCF clients (no legacy
                    // layer) and legacy clients (no ping threads or container).
                    this.PingThreadContainer?.Stop();
                    // Dispose all services.
                    m_ServiceHandlerContainer?.Dispose(SystemStopReason.StopReasonNone);
                    m_LegacydataAccess?.Disconnect();

                    State = ServiceClientState.Disposed;

                    if (Disposed != null)
                    {
                        this.Disposed();
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }

        private void ThrowIfLegacy()
        {
        }

        /// <summary>
        /// Used by AccessService, which only serves the legacy client type.
        /// </summary>
        private void ThrowIfWcf()
        {
            if (this.ClientType == ServiceClientType.Wcf)
            {
                throw new ULBadClientTypeConfigurationException(this.ClientType);
            }
        }

        private void CreateAndConnectLegacyDataAccessLayer()
        {
            m_LegacydataAccess = new DataServiceMSAccessLegacy();
            m_LegacydataAccess.Connect();
        }

        private void CreateServiceHandlerContainer()
        {
            // Handlers are hooked before Open so faults and state changes raised while opening
            // reach this object.
            m_ServiceHandlerContainer = new ServiceHandlerContainer(m_ClientIdentity, m_UseUniLockUser);
            this.HookServiceHandlerContainerEvents();
        }

        private void CreatePollerController()
        {
            PollerController = new ULPollerController();
        }

        private void CreatePollerStatusUpdater()
        {
            // Created only once; a later call keeps the existing updater and its hooked events.
            if (m_PollerStatusUpdater == null)
            {
                // Receives the same Info object that OnSystemStatusUpdated updates, so both see
                // one status.
                m_PollerStatusUpdater = new PollerStatusUpdater(m_SystemStatus.Info);
                this.HookPollerStatusUpdaterEvents();
            }
        }

        private void CreateAndStartPingThreadContainer()
        {
            // Built only once; Start below runs on every call.
            if (PingThreadContainer == null)
            {
                PingThreadContainer = new PingThreadContainer(m_ServiceHandlerContainer);
                this.HookPingThreadContainer();
            }

            //Starts all necessary ping threads
            PingThreadContainer.Start();
        }

        private void OnFaultException(FaultException exception)
        {
            // Cleared first so a fault without typed detail does not keep the detail of an earlier
            // fault.
            CreateResultFault = null;

            if (exception is FaultException<wcfFaultBase>)
            {
                CreateResultFault = ((FaultException<wcfFaultBase>)exception).Detail;
            }

            // Matches the fault code name; any other fault only updates CreateResultFault.
            if (exception.Code.Name == "TooManyWorkstations")
            {
                CreateResult = ServiceClientCreateResult.TooManyWorkstations;
                if (TooManyWorkstations != null)
                {
                    TooManyWorkstations();
                }
                else
                {
                    // Without a subscriber the fault is traced instead; CreateResult is changed in
                    // both cases.
                    SyvotoTrace.Tracer.TraceError("ULServiceClient::OnFaultException  {0}",
                                                  exception.ToString());
                }
            }
        }

        private void OnSystemStatusUpdated(SystemStatusInfo systemStatus)
        {
            // SetOnNewer merges the update into the shared Info object; both the container and the
            // ping thread container feed this handler.
            m_SystemStatus.Info.SetOnNewer(systemStatus);

            if (SystemStatusUpdated != null)
            {
                SystemStatusUpdated(systemStatus);
            }
        }

        private void OnStateThreadChanged(PollerStateChangedEventArgs plState)
        {
            // Running and Stopped both raise ConnectionStateChanged; any other thread state is
            // ignored.
            if (plState.PServiceState == PLThreadServiceState.Running)
            {
                UpdateApplicationState();
            }

            else if (plState.PServiceState == PLThreadServiceState.Stopped)
            {
                UpdateApplicationState();
            }
        }

        private void OnNewConnectionState(ULServiceType serviceType, Boolean serviceConnected)
        {
            if (NewConnectionState != null)
            {
                NewConnectionState(serviceType, serviceConnected);
            }
        }

        private void OnSingleStateChanged(object sender, EventArgs e)
        {
            bool eventIsOpen = m_ServiceHandlerContainer.IsOpen(ULServiceType.Event);
            bool pingIsOpen = m_ServiceHandlerContainer.IsOpen(ULServiceType.Ping);

            // Notifies only when both Event and Ping are open; both flags are already computed, so
            // & and && give the same result here.
            if (pingIsOpen & eventIsOpen)
            {
                this.NotifyConnectionStateChanged();
            }
        }

        private void OnPollerUnloaded()
        {
            // Disposes the services first, so subscribers to PollerServiceUnloaded see a client
            // without open channels.
            m_ServiceHandlerContainer.Dispose(SystemStopReason.StopReasonNone);
            this.UpdateApplicationState();

            if (PollerServiceUnloaded != null)
            {
                PollerServiceUnloaded();
            }
        }

        private void OnConnectionStateChanged()
        {
            if (ConnectionStateChanged != null)
            {
                // Raises synchronously on the updater's thread, unlike
                // NotifyConnectionStateChanged.
                ConnectionStateChanged();
            }
        }

        private void HookPollerStatusUpdaterEvents()
        {
            if (m_PollerStatusUpdater != null)
            {
                // Hooked once, when the updater is created; UnhookPollerStatusUpdaterEvents
                // removes the same three handlers.
                m_PollerStatusUpdater.NewConnectionState
                    += this.OnNewConnectionState;
                m_PollerStatusUpdater.PollerServiceNotResponding
                    += this.OnPollerServiceNotResponding;
                m_PollerStatusUpdater.ConnectionStateChanged
                    += this.OnConnectionStateChanged;
            }
        }

        private void UnhookPollerStatusUpdaterEvents()
        {
            if (m_PollerStatusUpdater != null)
            {
                m_PollerStatusUpdater.NewConnectionState
                    -= this.OnNewConnectionState;
                m_PollerStatusUpdater.PollerServiceNotResponding
                    -= this.OnPollerServiceNotResponding;
                m_PollerStatusUpdater.ConnectionStateChanged
                    -= this.OnConnectionStateChanged;
            }
        }

        private void HookServiceHandlerContainerEvents()
        {
            // Called for each new container, so containers created later get the same six
            // handlers.
            if (m_ServiceHandlerContainer != null)
            {
                m_ServiceHandlerContainer.ServerStopped
                    += this.OnServerStopped;
                m_ServiceHandlerContainer.StateThreadChanged
                    += this.OnStateThreadChanged;
                m_ServiceHandlerContainer.SystemStatusUpdated
                    += this.OnSystemStatusUpdated;
                m_ServiceHandlerContainer.FaultException
                    += this.OnFaultException;
                m_ServiceHandlerContainer.NewConnectionState
                    += this.OnNewConnectionState;
                m_ServiceHandlerContainer.SingleStateChanged
                    += this.OnSingleStateChanged;
            }
        }

        private void UnhookServiceHandlerContainerEvents()
        {
            if (m_ServiceHandlerContainer != null)
            {
                // Removes exactly the handlers added in HookServiceHandlerContainerEvents.
                m_ServiceHandlerContainer.ServerStopped
                    -= this.OnServerStopped;
                m_ServiceHandlerContainer.StateThreadChanged
                    -= this.OnStateThreadChanged;
                m_ServiceHandlerContainer.SystemStatusUpdated
                    -= this.OnSystemStatusUpdated;
                m_ServiceHandlerContainer.FaultException
                    -= this.OnFaultException;
                m_ServiceHandlerContainer.NewConnectionState
                    -= this.OnNewConnectionState;
                m_ServiceHandlerContainer.SingleStateChanged
                    -= this.OnSingleStateChanged;
            }
        }

        private void HookPingThreadContainer()
        {
            if (PingThreadContainer != null)
            {
                PingThreadContainer.PollerTimeReceived
                    += this.OnPollerTimeReceived;
                // Subscribes the status updater's own handler, so m_PollerStatusUpdater must
                // already exist.
                PingThreadContainer.PingServiceConnected
                    += m_PollerStatusUpdater.OnPingServiceConnected;
                PingThreadContainer.SystemStatusReceived
                    += this.OnSystemStatusUpdated;
            }
        }

        private void UnhookPingThreadContainer()
        {
            if (PingThreadContainer != null)
            {
                PingThreadContainer.PollerTimeReceived
                    -= this.OnPollerTimeReceived;
                // Builds the delegate from m_PollerStatusUpdater again, which works only while the
                // updater still exists.
                PingThreadContainer.PingServiceConnected
                    -= m_PollerStatusUpdater.OnPingServiceConnected;
                PingThreadContainer.SystemStatusReceived
                    -= this.OnSystemStatusUpdated;
            }
        }

        #endregion PRIVATE METHODS

        #region PRIVATE CLASSES

        /// <summary>
        /// Thrown by ThrowIfWcf when a call needs the legacy client type.
        /// </summary>
        private class ULBadClientTypeConfigurationException : UTException
        {
            /// <summary>
            /// The message shows the client type in upper case; for example, Wcf becomes "WCF".
            /// </summary>
            public ULBadClientTypeConfigurationException(ServiceClientType currentClientType)
                : base(string.Format("The client type \"{0}\" does not support the call made to ULServiceClient",
                                     currentClientType.ToString().ToUpper()))
            {
            }
        }

        #endregion PRIVATE CLASSES
    }
}
