/*
 * Base class for a background poller thread that owns a list of locality communication handlers
 * and exposes their localities. The constructor resolves collaborators from the business-layer
 * factory and attaches handlers to the engine and the handler list. It then clears state through
 * Initialize and creates a background thread that runs NextTask. Start launches that thread. Stop
 * stops every handler, waits for the thread with a timeout and aborts it if it has not ended.
 * Handler lookups and changes lock ComHandlers. Subclasses supply the per-control-unit polling
 * through PollControlUnit and CheckExtraControlPoint.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Threading;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public abstract partial class PollerThreadBase : IPollerThreadBase, IEnumerable<ILocality>, IPollerThreadDataTransmitter, IComHandlerFinder, IThreadState
    {
        protected int m_TaskIndex = - 1;
        /// <summary>
        /// Starts at 60 so the "now.Second &lt; LastSecond" test in NextTask passes for any second
        /// 0 to 59 until something lowers it.
        /// </summary>
        protected byte LastSecond = 60;
        const byte CommDataMaxLength = 251;
        /// <summary>
        /// Created once in the constructor, started by Start, and joined or aborted by Stop_exe;
        /// its name comes from ThreadName or SetLiveData.
        /// </summary>
        readonly Thread m_Thread;
        /// <summary>
        /// Backs the Running property: setting Running to true calls Run, and setting it to false
        /// calls AbortSleep.
        /// </summary>
        readonly ThreadRunHandler m_RunHandler;
        protected readonly IBusinessLayerFactory m_BizLayerFactory;
        protected readonly IActivityLogPCFactory LogCreator;
        private readonly IEffectiveAccessRightsRepository m_EffectiveAccessRightsRepository;
        private readonly IOperatorManipulator m_OperatorManipulator;
        protected readonly ITimeController m_TimeController;
        protected ISleepTimes m_SleepTimes;
        protected int m_LocalityIndex;
        protected int ControlPointCheckIndex;
        protected readonly IPollerFactory m_PollerFactory;
        private readonly IPollerMessageFactory m_PollerMessageFactory;
        protected InvalidStatusHandler m_InvalidStatusHandler;
        private readonly IServerToClientMessageHandler m_ClientCommunication;
        private readonly IActivityLogFactory m_ActivityLogFactory;
        protected Stopwatch PollingTimeTimer = new Stopwatch();
        protected Stopwatch m_CheckTimeTimer = new Stopwatch();
        private readonly FailedConnectionHandler m_FailedConnectionHandler;
        /// <summary>
        /// Holds the five user-related message types plus None.
        /// </summary>
        private readonly HashSet<ClientToServerMessageType> m_MessagesRequiringExtraPolling = new HashSet<ClientToServerMessageType>
        {
            ClientToServerMessageType.AddUser,
            ClientToServerMessageType.EditUser,
            ClientToServerMessageType.DeleteUser,
            ClientToServerMessageType.DeleteUserAccessRights,
            ClientToServerMessageType.DeleteUserSchedulesRight,
            ClientToServerMessageType.None
        };

        /// <summary>
        /// Contains every type in m_MessagesRequiringExtraPolling plus CreateNewTableData and
        /// DeleteTable.
        /// </summary>
        private readonly HashSet<ClientToServerMessageType> m_MessagesRequireOnline = new HashSet<ClientToServerMessageType>
        {
            ClientToServerMessageType.AddUser,
            ClientToServerMessageType.EditUser,
            ClientToServerMessageType.DeleteUser,
            ClientToServerMessageType.DeleteUserAccessRights,
            ClientToServerMessageType.DeleteUserSchedulesRight,
            ClientToServerMessageType.None,
            ClientToServerMessageType.CreateNewTableData,
            ClientToServerMessageType.DeleteTable,
        };

        /// <summary>
        /// Resolved through the factories on every access rather than cached, and it may be null,
        /// so the constructor and the finalizer check it before use.
        /// </summary>
        protected IPollerEngine Engine
        {
            get { return m_BizLayerFactory.GetPollerFactory().GetPollerEngine(); }
        }

            

        /// <summary>
        /// The two required dependencies throw ArgumentNullException when null, while
        /// timeController and sleepTimes fall back to new default instances. Initialize runs only
        /// after ComHandlers exists, because it locks and clears that list, and the thread is
        /// created last but not started.
        /// </summary>
        protected PollerThreadBase(long oid, IBusinessLayerFactory bizLayerFactory,ITimeController timeController, 
            IEffectiveAccessRightsRepository effectiveAccessRightsRepository, ISleepTimes sleepTimes = null)
        {
            m_BizLayerFactory = bizLayerFactory ?? throw new ArgumentNullException(nameof(bizLayerFactory));
            m_EffectiveAccessRightsRepository = effectiveAccessRightsRepository ?? throw new ArgumentNullException(nameof(effectiveAccessRightsRepository));
            OID = oid;
            // Replacing null here guarantees that m_TimeController and the FailedConnectionHandler
            // built below always receive a controller.
            if (timeController == null)
            {
                timeController = new TimeController();
            }
            m_ClientCommunication = m_BizLayerFactory.GetServerToClientMessageHandler();
            LogCreator = m_BizLayerFactory.GetActivityLogFactory().GetActivityLogFactoryHandler().PCLog;
            m_OperatorManipulator = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Operator;
            m_TimeController = timeController;

            // This instance is passed twice, once for each of two of the interfaces it implements,
            // so the failed-connection logic calls back into this thread.
            m_FailedConnectionHandler = new FailedConnectionHandler(LogCreator, m_ClientCommunication, m_TimeController, this, this);

            m_PollerMessageFactory = new PollerMessageFactory();
            m_PollerFactory = m_BizLayerFactory.GetPollerFactory();

            // With no engine available, the USB subscription is skipped and the finalizer skips
            // the matching unsubscription.
            if (Engine != null)
            {
                Engine.USBDeviceAttached += USBDeviceAttached;       
            }


            m_ActivityLogFactory = m_BizLayerFactory.GetActivityLogFactory();
            if (sleepTimes != null)
            {
                m_SleepTimes = sleepTimes;
            }
            else
            {
                m_SleepTimes = new SleepTimes();
            }
            // Invalid-status reports are routed to clients through the same server-to-client
            // handler used everywhere else in the class.
            m_InvalidStatusHandler = new InvalidStatusHandler(ServerToClientMessageHandler);
            ComHandlers = new ListWithEvents<ILocalityCommunicationHandler>();
            // The add and remove callbacks are attached only when the engine and its poller
            // objects exist at construction time; otherwise list changes raise nothing here.
            lock (ComHandlers)
            {
                if (Engine?.PollerObjects != null)
                {
                    ComHandlers.Removed += OnComHandlerRemoved;
                    ComHandlers.Added += OnComHandlerAdded;                 
                }
            }
            Initialize();
            m_RunHandler = new ThreadRunHandler(true);
            // --------------------- Create Thread -------------------------------------
            m_Thread = new Thread(NextTask) { IsBackground = true };
        }

        /// <summary>
        /// Detaches the engine and list subscriptions made in the constructor, repeating the same
        /// null check on Engine.
        /// </summary>
        ~PollerThreadBase()
        {
            if (Engine != null)
            {
                Engine.USBDeviceAttached -= USBDeviceAttached;
            }

            ComHandlers.Removed -= OnComHandlerRemoved;
            ComHandlers.Added -= OnComHandlerAdded;

        }

        public event Action<PollerThreadBase> ThreadEnded;
        public event Action USBDeviceAttached;
        public event Action<ResultDataIOEvent> IOResultUpdated;
        /// <summary>
        /// Reads and writes go straight to the worker thread's Name; the getter returns an empty
        /// string instead of null when there is no thread.
        /// </summary>
        public string ThreadName
        {
            get
            {
                if (m_Thread != null)
                {
                    return m_Thread.Name;
                }
                return string.Empty;
            }
            set
            {
                if (m_Thread != null)
                {
                    m_Thread.Name = value;
                }
            }
        }
        /// <summary>
        /// Set once from the constructor argument.
        /// </summary>
        public long OID { get; private set; }
        public PollingMethod PollingMethod { get; private set; }
        public LocalityConnectionType ConnectionType { get; private set; }
        public ListWithEvents<ILocalityCommunicationHandler> ComHandlers { get; private set; }
        /// <summary>
        /// Start sets this to true before launching the thread. Stop_exe sets it to false, which
        /// also aborts any sleep in progress so the loop can notice the stop sooner.
        /// </summary>
        public bool Running
        {
            get
            {
                return m_RunHandler.Running;
            }
            private set
            {
                if (value)
                {
                    m_RunHandler.Run();
                }
                else
                {
                    m_RunHandler.AbortSleep();
                }
            }
        }
        /// <summary>
        /// Set to false by Start and to true only after Stop_exe has finished joining or aborting
        /// the thread.
        /// </summary>
        public bool IsStopped { get; private set; }
        public byte PortNumber { get; set; }

        /// <summary>
        /// This is a deferred query over the live ComHandlers list, so each enumeration reflects
        /// the list at that moment; callers that iterate should hold the ComHandlers lock, as
        /// Initialize does.
        /// </summary>
        public IEnumerable<ILocality> Localities
        {
            get
            {
                return from comHandler in ComHandlers
                       select comHandler.Locality;
            }
        }

        private IPollerObjectsFinder PollerObjectsFinder { get { return m_PollerFactory.GetPollerObjectsFinder(); } }

        protected IServerToClientMessageHandler ServerToClientMessageHandler
        {
            get { return m_ClientCommunication; }
        }
        private IPollerMessageHandler PollerMessageHandler
        {
            get { return m_PollerFactory.GetPollerMessageHandler(); }
        }


        /// <summary>
        /// The object type is decoded from the OID. A Locality OID looks up that locality's
        /// handler, while a LocalityConnection OID returns the thread's connection handler without
        /// using the OID and discards the out value. Any other type yields null.
        /// </summary>
        public ICommunicationHandler GetComHandler(long oid)
        {
            var type = UniLockOID.GetTypeFromOID(oid);
            switch (type)
            {
                case UniLockObjectType.Locality:
                    return GetLocalityCommunicationHandler(oid);
                case UniLockObjectType.LocalityConnection:
                    return GetLocalityConnectionCommunicationHandler(out var lch);
            }
            return null;
        }


        /// <summary>
        /// The thread name is set only while it is still null, using the form "Continuous - " plus
        /// the live data name. The connection type and polling method are copied before
        /// UpdateFactory runs, so later checks such as USBDeviceArrived see the new values.
        /// </summary>
        public void SetLiveData(ILocalityLiveData liveData, ILocalityConnectionLiveData localityConnectionLiveData, IUpdateGeneratorContainer updateGeneratorContainer, bool fireEvent = true)
        {
            if (m_Thread.Name == null)
            {
                // Cannot set the thread name to null even though the same value is already set, so we check that it is null.
                // Explanation: when a thread is running with a name and the same name is set once more it will throw an exception.
                m_Thread.Name = "Continuous - " + liveData.Name;
            }
            ConnectionType = liveData.Locality.ConnectionSetup.ConnectionType;
            PollingMethod = liveData.PollingType;
            UpdateFactory(liveData, localityConnectionLiveData, updateGeneratorContainer, fireEvent);

        }

        /// <summary>
        /// Handles scheduling
        /// </summary>
        protected virtual void NextTask()
        {
            // The time tests are evaluated before the database call, so the calendar count is only
            // loaded inside the first minute of a month. For example, at 00:00:15 on day 1 with
            // LastSecond at 60, all time tests pass. The calendar is then sent only if the load
            // succeeds or is empty and reports exactly one calendar.
            DateTime now = DateTime.Now;            
            int numberOfCalendars;
            if (now.Second < LastSecond && now.Day == 1 && now.Hour == 0 && now.Minute == 0 &&
               m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SpecialDayCalendar.LoadNumberOfCalendars(out numberOfCalendars).IsOkOrEmptyResult && numberOfCalendars == 1)
            {
                SendSpecialDayCalendar();
            }
        }

        /// <summary>
        /// Running is set before Thread.Start so the worker sees the running state from its first
        /// iteration. A Thread can be started only once, so a second call throws.
        /// </summary>
        public void Start()
        {
            Running = true;
            IsStopped = false;
            m_Thread.Start();
        }
        /// <summary>
        /// Any exception from stopping is traced and swallowed, so callers never see a stop
        /// failure, but IsStopped stays false in that case.
        /// </summary>
        public void Stop()
        {
            try
            {
                Stop_exe();
            }
            catch(Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.Message);
            }
        }
        private void Stop_exe()
        {
            // The wait is at least 6000 ms and grows to the largest handler MaxTimeout. With
            // handlers reporting 4000 and 9000, for example, Join waits 9000 ms.
            int maxTimeout = 6000;
            // Clearing Running first wakes the worker from any sleep before each handler is
            // stopped.
            Running = false;
            foreach (ILocalityCommunicationHandler comHandler in ComHandlers)
            {
                comHandler.Stop("");
                maxTimeout = Math.Max(maxTimeout, comHandler.MaxTimeout);
            }
            // If the thread has not ended within the timeout it is aborted forcibly and a warning
            // with its id and name is traced.
            if (!m_Thread.Join(maxTimeout))
            {
                m_Thread.Abort();
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Thread aborted {m_Thread.ManagedThreadId} - {m_Thread.Name}");
            }
            IsStopped = true;
        }

        /// <summary>
        /// Synchronized takes a lock on this instance for the whole call, so concurrent deletions
        /// on the same thread object run one after another.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public bool ObjectDeleted(long objectID)
        {
            // Only a Locality deletion can return true, through LocalityDeleted. A TimeTable is
            // also passed to TimeTableDeleted, while a CalendarTimeTable only goes to the engine's
            // removal. Other types do nothing and return false.
            UniLockObjectType objType = UniLockOID.GetTypeFromOID(objectID);
            bool f = false;
            switch (objType)
            {
                case UniLockObjectType.Locality:
                    f = LocalityDeleted(objectID);
                    break;
                case UniLockObjectType.ControlUnit:
                    ControlUnitDeleted(objectID);
                    break;
                case UniLockObjectType.TimeTable:
                case UniLockObjectType.CalendarTimeTable:
                    if (objType == UniLockObjectType.TimeTable)
                    {
                        TimeTableDeleted(objectID);
                    }
                    Engine.RemoveDeletedTimeTable(objectID);
                    break;
            }
            return f;
        }

        /// <summary>
        /// Writes the thread name and running state as one information trace.
        /// </summary>
        public void Output()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendFormat("Name = {0}", m_Thread.Name);
            sb.AppendLine();
            sb.AppendFormat("Running = {0}", Running);
            sb.AppendLine();
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(sb.ToString());
        }

        /// <summary>
        /// Uses the same projection as Localities, so it is enumerated lazily over the live handler
        /// list.
        /// </summary>
        public IEnumerator<ILocality> GetEnumerator()
        {
            return (from comHandler in ComHandlers
                    select comHandler.Locality).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (from comHandler in ComHandlers
                    select comHandler.Locality).GetEnumerator();
        }
        /// <summary>
        /// Passing null is allowed and does nothing.
        /// </summary>
        public void CloseConnection(ICommunicationHandler comHandler)
        {
            comHandler?.Close();
        }
        /// <summary>
        /// Live data is applied with fireEvent false and the engine's firmware update generator.
        /// Only an online locality is closed, and it is reopened only when polling is active;
        /// otherwise the connection stays closed until something else opens it.
        /// </summary>
        public void Reconnect(ILocalityLiveData localityLiveData, ILocalityConnectionLiveData localityConnectionLiveData)
        {
            SetLiveData(localityLiveData, localityConnectionLiveData, Engine.GetFirmwareUpdateGenerator(), false);
            if (localityLiveData.ConnectStatus == ConnectionStatus.Online)
            {
                var comHandler = GetLocalityCommunicationHandler(localityLiveData.OID);
                CloseConnection(comHandler);
                if (localityLiveData.PollingAktiv)
                {
                    OpenConnectionToLocality(comHandler);
                }                  
            }
        }
        /// <summary>
        /// The handler is stopped outside the lock and then removed under it only if it is still
        /// present. This guards against a concurrent removal between the lookup and the lock. An
        /// unknown OID does nothing.
        /// </summary>
        public void Remove(ILocalityLiveData liveData, bool fireEvent)
        {
            var locCommunicationHandler = GetLocalityCommunicationHandler(liveData.OID);
            if (locCommunicationHandler != null)
            {
                locCommunicationHandler.Stop("");
                lock (ComHandlers)
                {
                    if (ComHandlers.Contains(locCommunicationHandler))
                    {
                        DebugInfo.AddMethodInfoWithCallStack("", true);
                        ComHandlers.Remove(locCommunicationHandler, fireEvent);
                    }
                }
            }
        }

        /// <summary>
        /// SaveKPunkt locks the same control point again; Monitor locks are reentrant, so this
        /// nesting does not deadlock.
        /// </summary>
        internal void AddKPunkt(LDControlPoint controlPoint)
        {
            lock (controlPoint)
            {
                SaveKPunkt(controlPoint);
            }
        }

        /// <summary>
        /// The locality OID is read under the control point lock and the handler is found under the
        /// ComHandlers lock. A drift message is queued only when that locality has a handler here.
        /// Any exception, including SingleOrDefault finding two handlers with the same OID, is
        /// traced and not rethrown.
        /// </summary>
        internal void SaveKPunkt(LDControlPoint editControlPoint)
        {
            long localityOID;
            lock (editControlPoint)
            {
                localityOID = editControlPoint.LocalityOID;
            }
            try
            {
                // prepare drift message
                ILocalityCommunicationHandler localityCommunicationHandler;
                lock (ComHandlers)
                {
                    localityCommunicationHandler = ComHandlers.SingleOrDefault(n => n.OID == localityOID);
                }

                if (localityCommunicationHandler != null)
                {
                    var pollerMessage = m_PollerMessageFactory.GetDriftMessage(editControlPoint.OID, localityOID);
                    AddSingleLocalityMessage(pollerMessage);
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("---- Exception i thread.SaveKPunkt. Exception.message {0}", e.Message);
                if (e.InnerException != null)
                {
                    Trace.TraceInformation("---- Exception i thread.SaveKPunkt. InnerException.message {0}", e.InnerException.Message);
                }
            }
        }

        internal void LogKPunktOnlineStatus(LDControlPoint kpunkt, bool offlineStartPolling)
        {
            bool kpunktInvalid;
            bool kpunktBurglary;
            // The status is read once under the lock, so the log decision and the entry use one
            // consistent snapshot.
            lock (kpunkt)
            {
                kpunktInvalid = kpunkt.OnlineStatus.OnlineStatus == ULNodeStatus.Offline;
                kpunktBurglary = kpunkt.OnlineStatus.OnlineStatus == ULNodeStatus.Burglary;
            }
            if (kpunktBurglary || kpunktInvalid)
            {
                dbLogEntry le = new dbLogEntry();

                // Offline is logged as ControlPointOffline (ControlUnitOnline). Burglary is logged as a
                // status entry when polling has just started from offline, and otherwise as an
                // intrusion; both burglary cases carry a BurglaryAlert alarm type.
                if (kpunktInvalid)
                {
                    le.LogNumber = PollingLogNumber.ControlUnitOnline;
                }
                else
                {
                    if (offlineStartPolling)
                        le.LogNumber = PollingLogNumber.ControlUnitStatus;
                    else
                        le.LogNumber = PollingLogNumber.ControlUnitIntrusion;
                    le.AlarmType = AlarmTypes.BurglaryAlert;
                }

                lock (kpunkt)
                {
                    le.AddControlPoint(kpunkt);
                }

                LogCreator.SaveAndSendLog(le);
            }

            // Clients are always sent the control unit's online status, even when no log entry was
            // written.
            ServerToClientMessageHandler.SendControlUnitOnlineStatus(kpunkt);

        }

        /// <summary>
        /// For USB threads, every handler's next call attempt is moved to the current time. Other
        /// connection types ignore the notification. The list is iterated without taking the
        /// ComHandlers lock.
        /// </summary>
        internal void USBDeviceArrived()
        {
            if (ConnectionType == LocalityConnectionType.USB)
            {
                foreach (ILocalityCommunicationHandler ch in ComHandlers)
                {
                    ch.LiveData.NextCallTry = m_TimeController.GetCurrentTime();
                }
            }
        }

        /// <summary>
        /// Indices return to zero and the next task is set to locality checking. Each locality's
        /// control points are cleared under its own lock before the handler list itself is cleared,
        /// all while holding the ComHandlers lock.
        /// </summary>
        internal void Initialize()
        {
            m_LocalityIndex = 0;
            SetNextTaskToCheckLocality();
            ControlPointCheckIndex = 0;
            lock (ComHandlers)
            {
                foreach (ILocality loc in Localities)
                {
                    lock (loc)
                    {
                        loc.ControlPoints.Clear(true);
                    }
                }
                ComHandlers.Clear(true);
            }
        }

        /// <summary>
        /// The explicit-offline test must come before SetOnline, which changes that status, so an
        /// "online" log entry is written only on a real transition from offline.
        /// </summary>
        private void HandleLocalityConnectedSuccessfully(ILocalityLiveData liveData)
        {
            if (liveData.IsExplicitStatusOffline())
            {
                LogLocalityOnline(liveData);
            }
            liveData.SetOnline();
            ResetTimersAndCounters(liveData);
            ServerToClientMessageHandler.SendLocalityCallAndOnlineStatus(liveData);
        }

        /// <summary>
        /// Unlike a locality, a connection coming online writes no log entry; it is only marked
        /// online and reported to clients.
        /// </summary>
        private void HandleConnectionConnectedSuccessfully(ILocalityConnectionLiveData liveData)
        {
            liveData.SetOnline();
            ServerToClientMessageHandler.SendLiveDataOnlineStatus(liveData);
        }

        /// <summary>
        /// Returns true only when the open completes without an exception. Open, close and other
        /// connection exceptions are caught and traced or ignored. A verification failure also
        /// notifies the handler. The finally block always sends the IP info of the locality and its
        /// connection to clients, even after a failure.
        /// </summary>
        protected bool OpenConnectionToLocality(ILocalityCommunicationHandler comHandler)
        {
            bool successfullyOpened = false;
            try
            {
                OpenConnectionToLocality_exe(comHandler);
                successfullyOpened = true;
            }
            catch (OpenConnectionFailedException) { }
            catch (VerifyConnectionFailedException ex)
            {
                DebugInfo.AddMethodInfo("Verify Connection Failed Exception: " + ex.Message);
                comHandler.HandleLocalityVerificationFailed();
            }
            catch (ConnectionChangedException ex)
            {
                DebugInfo.AddMethodInfo("Connection changed Exception: " + ex.Message);
            }
            catch (EncryptionWrongException ex)
            {
                DebugInfo.AddMethodInfo("Encryption wrong on connection: " + ex.Message);
            }
            catch (CloseConnectionFailedException) { }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(ex.Message + " Locality:'" + comHandler.Name + "'");
            }
            finally
            {
                ServerToClientMessageHandler.SendLocalityIPInfo(comHandler.LiveData);
                ServerToClientMessageHandler.SendLocalityConnectionIPInfo(comHandler.GetLocalityConnectionCommunicationHandler().LiveData);
            }
            return successfullyOpened;
        }

        protected void OnThreadEnded()
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            var handler = ThreadEnded;
            if (handler != null)
                handler(this);
        }

        /// <summary>
        /// Each subclass defines how one control unit is polled through the locality's handler and
        /// reports the resulting communication status.
        /// </summary>
        protected abstract CommunicationStatus PollControlUnit(ILocalityCommunicationHandler comHandler, LDControlPoint kpunkt);
        protected abstract void CheckExtraControlPoint(ILocalityCommunicationHandler comHandler, LDControlPoint controlPoint);       
    }
}
