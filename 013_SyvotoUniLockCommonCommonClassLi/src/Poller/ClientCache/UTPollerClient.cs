// ReSharper disable once CheckNamespace

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using SharedLibrary.Tracing;
    using Types.DataContracts.EventObjects;
    using Types.LiveDataTypes.ActivityLog;
    using Timer = System.Timers.Timer;
    using ServiceClients;
    using BindingSources.Filtering;
    using SharedLibrary.Diagnostics;
    using Types.DataContracts.EventObjects.ResultData;
    using Operators;
    using Types.DataContracts.Enums;
    using Types.DataContracts.EventObjects.ResultData.Firmware;
    using Types.PollerClientCommunication;
    using Types.TreeNodeInfo;
    using Types.UniqueIndex;
    using SharedLibrary.Collections;
    using SharedLibrary.Threading;
    using UnilockCommonResources;

    /// <summary>
    /// UTPollerClient
    /// </summary>
    public sealed partial class UTPollerClient : IPollerDataProvider
    {
        /// <summary>
        /// PollerSingleton
        /// </summary>
        public sealed class PollerSingleton
        {
            /// <summary>
            /// Lock object
            /// </summary>
            private static readonly object LockObject;
            
            /// <summary>
            /// Singleton
            /// </summary>
            internal static UTPollerClient Singleton;
            
            /// <summary>
            /// The runtime runs a static constructor once, before the first access to Singleton.
            /// Building the client here subscribes to service events and makes the first setup
            /// attempt.
            /// </summary>
            static PollerSingleton()
            {
                LockObject = new object();
                lock (LockObject)
                    Singleton = new UTPollerClient();
            }
        }

        /// <summary>
        /// Setup timer
        /// </summary>
        private readonly Timer m_RefinalizeSetup;

        /// <summary>
        /// Poller Data Controller
        /// </summary>
        private PLPollerObjectsLayer m_PollerObjects;

        /// <summary>
        /// Unique Poller Client
        /// </summary>
        public static UTPollerClient State 
        {
            // The first read creates the instance through the static constructor.
            get { return PollerSingleton.Singleton; }
        }
        
        /// <summary>
        /// UI thread invoker
        /// </summary>
        private readonly UICredentialsHandler m_UiCredentialsHandler;

        /// <summary>
        /// Activity logs binding source
        /// </summary>
        private readonly BindingSource m_ActivityLogsBindingSource;

        /// <summary>
        /// ActivityLogs
        /// </summary>
        private readonly LimitedSizeSortedFilterableBindingList<UniqueId<DateTime>, LDLogEntry> m_ActivityLogs;
     
        /// <summary>
        /// Alarm Log Controller
        /// </summary>
        private readonly IAlarmLogControllerInternal m_AlarmLogController;

        /// <summary>
        /// Initialisiert ein neues Objekt vom Typ UTPollerClient.
        /// </summary>
        public UTPollerClient()
        {
            m_UiCredentialsHandler = new UICredentialsHandler();
            // 1000 is passed as the list's size argument. Entries are keyed by UniqueId<DateTime>.
            m_ActivityLogs = new LimitedSizeSortedFilterableBindingList<UniqueId<DateTime>, LDLogEntry>(1000);
            m_ActivityLogsBindingSource = new BindingSource {DataSource = m_ActivityLogs};
            BufferedActivityLogsLoaded = false;
            m_AlarmLogController = new AlarmLogController(new AlarmLogContainer(), new AlarmLogStatisticsModel(), 
                new AlarmLogGroupingModel(new AlarmLogGroupingViewFactory()),
                new HighLoadHandler(new ActivityCounter(1000, 100), 100, 500));
            // Resets made through the controller are forwarded to the service by OnResetAlarmLogs.
            m_AlarmLogController.Reset += OnResetAlarmLogs;
            BufferedAlarmLogsLoaded = false;
            ULServiceClient.UniqueInstance.PollerServiceNotResponding += OnPollerServiceNotResponding;
            ULServiceClient.UniqueInstance.NewConnectionState += OnNewConnectionState;

            // The interval is 200 ms. The timer is not started here; FinalizeSetup enables it only
            // when setup fails, so retries come every 200 ms until the system and service are
            // ready. Elapsed fires on a thread-pool thread.
            m_RefinalizeSetup = new Timer(200);
            m_RefinalizeSetup.Elapsed += DoRefinalizeSetup;
            // The first attempt runs synchronously in the constructor. The first read of State
            // therefore waits for these service calls.
            FinalizeSetup();
        }

        private void OnNewConnectionState(ULServiceType service, bool newState)
        {
            if (service != ULServiceType.Poller)
                return;

            if (newState)
            {
                // Handlers are removed before they are added again, so a reconnect does not attach
                // them twice. Removing a handler that is not attached has no effect.
                UnsubscribeEventsPollerOverview();
                UnsubscribeEventsPollerLog();
                SubscribeEventsPollerOverview();
                SubscribeEventsPollerLog();
            }
            else
            {
                // Clearing the flags makes the next load fetch the buffered logs again.
                // Reconnecting itself does not reload them. That happens on the next log event,
                // setup run or AlarmCount read.
                BufferedActivityLogsLoaded = false;
                BufferedAlarmLogsLoaded = false;
            }
        }

        /// <summary>
        /// Called when connection to Poller is lost.
        /// Connection is lost, because unilock server is not ready -> try again after OnTimedEvent
        /// </summary>
        private void OnPollerServiceNotResponding(object sender, EventArgs e)
        {
            // Setup runs again on the thread that raised the event. On failure it falls back to
            // the retry timer.
            FinalizeSetup();
        }

        /// <summary>
        /// OnTimedEvent Do Setup
        /// </summary>
        /// <param name="source">die Quelle</param>
        /// <param name="e">die Ereignisdaten</param>

        private void DoRefinalizeSetup(object source, System.Timers.ElapsedEventArgs e)
        {
            FinalizeSetup();
        }

        /// <summary>
        /// Finalize setup poller client.
        /// 1. check system status for 'system ready'
        /// 2. then connect to service if service is running -> otherwise reset
        /// 3. if poked -> subscribe events and load buffered logs
        /// 
        /// Otherwise OnTimedEvent elapsed -> call FinalizeSetup again.
        /// 
        /// This method is called from OnTimedEvent and Ctor
        /// </summary>
        private void FinalizeSetup()
        {
            // The timer is stopped on every entry and restarted only on a failure path. After a
            // successful setup it stays off, and the timer's own repeating cannot start a second
            // attempt.
            m_RefinalizeSetup.Enabled = false;
            try
            {
                if (!ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    // db not ready -> Retry in timer
                    m_RefinalizeSetup.Enabled = true;
                    return;
                }

                // A failed poke triggers a reset of the poller connection. The second poke below
                // decides whether to go on or retry.
                if (!ULServiceClient.UniqueInstance.PokeService(ULServiceType.Poller))
                {
                    // service counld not be reached -> try reset
                    ULServiceClient.UniqueInstance.Reset(ULServiceType.Poller, true);
                }

                if (!ULServiceClient.UniqueInstance.PokeService(ULServiceType.Poller))
                {
                    // service counld not be reached -> Retry in timer
                    m_RefinalizeSetup.Enabled = true;
                    return;
                }

                UnsubscribeEventsPollerOverview();
                UnsubscribeEventsPollerLog();
                SubscribeEventsPollerOverview();
                SubscribeEventsPollerLog();
                // The subscriptions are in place before the buffers are fetched. These loads do
                // nothing if their flags are already set.
                LoadBufferedActivityLogs();
                LoadBufferedAlarmLogs();
            }
            catch
            {
                // Any exception during setup is swallowed and only schedules another attempt. This
                // includes the subscribe and load steps.
                m_RefinalizeSetup.Enabled = true;
            }
        }

        /// <summary>
        /// Poller Data Store
        /// </summary>
        private PLPollerObjectsLayer PollerObjectsDataLayer 
        {
            // The data layer is created on first use, with this client passed in.
            get { return m_PollerObjects ?? (m_PollerObjects = new PLPollerObjectsLayer(ULServiceClient.UniqueInstance, this)); }
        }

        /// <summary>
        /// Liste der Poller Data Info Node
        /// </summary>
        public PLTreeNodeInfoCollection TreeNodeInfoList
        {
            get { return PollerObjectsDataLayer.TreeNodeInfoList; }
        }

        /// <summary>
        /// Poller full cache option
        /// If True, all data is loaded during OnGetTreeNodeInfoList and btained during OnLoadData and OnLoadData
        /// Existing data is cclean on change of the property
        /// </summary>
        public bool CacheAllData
        {
            get
            {
                return PollerObjectsDataLayer.CacheAllData;
            }
            set
            {
                PollerObjectsDataLayer.CacheAllData = value;
            }
        }

        #region IPollerDataProvider

        /// <summary>
        /// Occurs when [polling event].
        /// </summary>
        public event Action<PLPollingEvent> PollingEvent;

        /// <summary>
        /// Occurs when [poller status changed].
        /// </summary>
        public event Action<ObjectOnlineStatus> PollerStatusChanged;

        /// <summary>
        /// Occurs when [polling time updated].
        /// </summary>
        public event Action<PLTimingUpdate> PollingTimeUpdated;

        /// <summary>
        /// Occurs when [firmware update status update].
        /// </summary>
        public event Action<FirmwareUpdateState> FirmwareUpdateStateChanged;

        /// <summary>
        /// Occurs when [controlpoint deleted].
        /// </summary>
        public event Action<long> ObjectDeleted;

        /// <summary>
        /// Occurs when [controlpoint updated].
        /// </summary>
        public event Action<long, ITreeNodeInfo> ObjectUpdated;

        /// <summary>
        /// Occurs when [result controlpoint].
        /// </summary>
        public event Action<IPollerObjectEventData> ResultControlpoint;

        /// <summary>
        /// Occurs when [result locality by com]].
        /// </summary>
        public event Action<IPollerObjectEventData> ResultLocalityCOM;

        /// <summary>
        /// Occurs when [result locality by ip] is changed.
        /// </summary>
        public event Action<IPollerObjectEventData> ResultLocalityIP;

        /// <summary>
        /// Occurs when [result locality by USB] is changed.
        /// </summary>
        public event Action<IPollerObjectEventData> ResultLocalityUSB;

        /// <summary>
        /// Occurs when [result locality by modem] is changed.
        /// </summary>
        public event Action<IPollerObjectEventData> ResultLocalityModem;

        /// <summary>
        /// Occurs when [result locality connection (modem + ip)] is changed.
        /// </summary>
        public event Action<IPollerObjectEventData> ResultLocalityConnectionModem;

        /// <summary>
        /// Occurs when [controlpoint io updated].
        /// </summary>
        public event Action<PLBase> ControlPointIOUpdated;

        /// <summary>
        /// Occurs when [io event result].
        /// </summary>
        public event Action<ResultDataIOEvent> IOEventResult;

        /// <summary>
        /// Occurs when [Gateway call status result].
        /// </summary>
        public event Action<LocalityCallStatus> ResultLocalityCallStatus;

        /// <summary>
        /// Occurs when [Gateway ip info result].
        /// </summary>
        public event Action<ResultDataIPUnitSetup> ResultLocalityIPInfo;

        /// <summary>
        /// Occurs when [Gateway first ip ethernet ip info result].
        /// </summary>
        public event Action<ResultDataIPUnitSetup> ResultLocalityConnectionIPInfo;

        /// <summary>
        /// Occurs when [Gateway encryption status result].
        /// </summary>
        public event Action<ResultDataEncryptionStatus> ResultLocalityEncryptionStatus;

        /// <summary>
        /// Occurs when [poller service state changed].
        /// </summary>
        public event Action<string> PollerServiceStateChanged;

        /// <summary>
        /// Does pollingevents, etc contain changes.
        /// </summary>
        /// <param name="t">Args</param>
        private void OnObjectChanged(ULPollerServerEventArgs t)
        {
            // Payloads other than ObjectChanged are ignored. States other than Deleted, Created
            // and Changed raise no event.
            if (t.PollerData is ObjectChanged)
            {
                var changedObject = (ObjectChanged)t.PollerData;
                SyvotoTrace.Tracer.TraceInformation("UTPollerClient::OnObjectChanged Received ({0})", changedObject.OID);
                if (changedObject.ObjectState == ObjectChangedEvent.Deleted)
                {
                    // The cache entry is removed before subscribers are told, so handlers no
                    // longer find the deleted object.
                    OnObjectDeleted(changedObject);
                    ObjectDeleted?.Invoke(changedObject.OID);
                }
                else if((changedObject.ObjectState == ObjectChangedEvent.Created) || (changedObject.ObjectState == ObjectChangedEvent.Changed))
                {
                    // The cache is refreshed first, and the returned tree node info is handed to
                    // subscribers.
                    ITreeNodeInfo changedTreeNodeInfo = OnObjectUpdated(changedObject);
                    ObjectUpdated?.Invoke(changedObject.OID, changedTreeNodeInfo);
                }
            }
        }

        /// <summary>
        /// Subscribe events poller overview
        /// </summary>
        private void SubscribeEventsPollerOverview()
        {
            ULServiceClient.UniqueInstance.EventDispatcher.Polling += OnPollingEvent;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingEventString += OnPollingEventString;
            ULServiceClient.UniqueInstance.EventDispatcher.OnlineStateChanged += OnPollerItemOnlineStateChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingTime += OnPollerTimeUpdated;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingResult += OnPollerResult;
            ULServiceClient.UniqueInstance.EventDispatcher.FirmwareUpdateStatusEvent += OnFirmwareUpdateStatusEvent;
            ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged += OnObjectChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.ServerStarted += OnPollerServiceStarted;
            ULServiceClient.UniqueInstance.PollerController.Updated += OnPollerServiceStateChanged;
        }

        private void OnFirmwareUpdateStatusEvent(ULPollerServerEventArgs obj)
        {
            // Payloads that are not FirmwareUpdateState are dropped without notice.
            FirmwareUpdateState firmwareUpdateState = obj.PollerData as FirmwareUpdateState;
            if (firmwareUpdateState != null)
                FirmwareUpdateStateChanged?.Invoke(firmwareUpdateState);
        }

        /// <summary>
        /// Unsubscribe Events poller overview
        /// </summary>
        private void UnsubscribeEventsPollerOverview()
        {
            ULServiceClient.UniqueInstance.EventDispatcher.Polling -= OnPollingEvent;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingEventString -= OnPollingEventString;
            ULServiceClient.UniqueInstance.EventDispatcher.OnlineStateChanged -= OnPollerItemOnlineStateChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingTime -= OnPollerTimeUpdated;
            ULServiceClient.UniqueInstance.EventDispatcher.PollingResult -= OnPollerResult;
            ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged -= OnObjectChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.ServerStarted -= OnPollerServiceStarted;
            ULServiceClient.UniqueInstance.PollerController.Updated -= OnPollerServiceStateChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.FirmwareUpdateStatusEvent -= OnFirmwareUpdateStatusEvent;
        }

        /// <summary>
        /// Datenfeld mit ControlPoint/Locality Um- und Abschaltungen  
        /// </summary>
        /// <param name = "t">Args</param>
        private void OnPollerItemOnlineStateChanged(ULPollerServerEventArgs t)
        {
            if (t.PollerData is ObjectOnlineStatus)
            {
                var onlineStatus = (ObjectOnlineStatus)t.PollerData;
                // The cached online state is updated before PollerStatusChanged, so subscribers
                // read the new state.
                UpdatePollerItemOnlineState(onlineStatus);
                PollerStatusChanged?.Invoke(onlineStatus);
            }
        }

        /// <summary>
        /// Called on poller event
        /// </summary>
        private void OnPollingEvent(ULPollerServerEventArgs t)
        {
            IPollerEventDataContainer eventContainer = t.PollerData;
            var data = eventContainer as PollingEvent?;
            if (data != null)
            {
                PollingEvent eventData = data.Value;
                
                if (PollingEvent != null)
                {
                    PLPollingEvent pollingEvent = null;
                    // The name is resolved before construction. If the PLPollingEvent constructor
                    // throws, pollingEvent stays null and PollingEvent is still raised in finally,
                    // so handlers receive null.
                    string objectInfo = GetObjectName(eventData.ObjectOID);
                    try
                    {
                        pollingEvent = new PLPollingEvent(eventData, objectInfo, GetEventDescription(eventData));
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("UTPollerClient::OnPollingEvent  Exception  {0}", ex.ToString());
                    }
                    finally
                    {
                        PollingEvent?.Invoke(pollingEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Datenfeld mit Polling Time Um- und Abschaltungen  
        /// </summary>
        /// <param name = "t">Args</param>
        private void OnPollerTimeUpdated(ULPollerServerEventArgs t)
        {
            if (t.PollerData is PollingTimeStatus && PollingTimeUpdated != null)
            {
                var pollerTimeUpdated = (PollingTimeStatus)t.PollerData;
                PollingTimeUpdated?.Invoke(pollerTimeUpdated);
            }
        }

        /// <summary>
        /// Called on a polling result; hands the result data on to the subscribers of its kind.
        /// </summary>
        /// <param name = "t">Args</param>
        private void OnPollerResult(ULPollerServerEventArgs t)
        {
            IPollerEventDataContainer pollerData = t.PollerData;

            if (pollerData is ResultDataControlpoint)
                NotifyResultControlpoint((ResultDataControlpoint)pollerData);
            else if (pollerData is ResultDataIOEvent)
            {
                var ioEvent = (ResultDataIOEvent)pollerData;
                OnControlpointIOEvent(ioEvent);
                NotifyIOEventResult(ioEvent);
            }
            else if (pollerData is DASStatusCompactCheck)
                NotifyDASStatusCheckEventResult((DASStatusCompactCheck)pollerData);
            else if (pollerData is LocalityCallStatus)
                NotifyLocalityCallStatusResult((LocalityCallStatus)pollerData);
            else if (pollerData is ResultDataEncryptionStatus)
                NotifyLocalityEncryptionStatusResult((ResultDataEncryptionStatus)pollerData);
            else if (pollerData is ResultDataIPUnitSetup)
            {
                var ipUnitSetup = (ResultDataIPUnitSetup)pollerData;
                switch (Types.UniLockOID.GetTypeFromOID(ipUnitSetup.OID))
                {
                    case UniLockObjectType.PLLocalityConnection:
                    case UniLockObjectType.PLLocalityConnectionCOM:
                    case UniLockObjectType.PLLocalityConnectionIP:
                        NotifyResultLocalityConnectionIpInfo(ipUnitSetup);
                        break;
                    default:
                        NotifyResultLocalityIpInfo(ipUnitSetup);
                        break;
                }
            }
            else if (pollerData is ResultDataLocalityConnectionIPModem)
            {
                // The locality connection objects take their results from the IP results.
                NotifyResultLocalityConnectionModem((IPollerObjectEventData)pollerData);
                NotifyResultLocalityIp((IPollerObjectEventData)pollerData);
            }
            else if (pollerData is ResultDataIPUnit)
                NotifyResultLocalityIp((ResultDataIPUnit)pollerData);
            else if (pollerData is ResultDataModem)
                NotifyResultLocalityModem((ResultDataModem)pollerData);
            else if (pollerData is ResultDataComportLocality)
                NotifyResultLocalityCom((ResultDataComportLocality)pollerData);
            else if (pollerData is ResultDataUSBDataCounters || pollerData is IDeviceInfoUSB)
                NotifyResultLocalityUsb((IPollerObjectEventData)pollerData);
        }

        /// <summary>
        /// Notifies result controlpoint.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultControlpoint(IPollerObjectEventData pollerEvent)
        {
            ResultControlpoint?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by com.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyLocalityCallStatusResult(LocalityCallStatus pollerEvent)
        {
            ResultLocalityCallStatus?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by com.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyLocalityEncryptionStatusResult(ResultDataEncryptionStatus pollerEvent)
        {
            ResultLocalityEncryptionStatus?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by com.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityCom(IPollerObjectEventData pollerEvent)
        {
            ResultLocalityCOM?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by usb.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityUsb(IPollerObjectEventData pollerEvent)
        {
            ResultLocalityUSB?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by IP.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityIp(IPollerObjectEventData pollerEvent)
        {
            ResultLocalityIP?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality ip info.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityIpInfo(ResultDataIPUnitSetup pollerEvent)
        {
            ResultLocalityIPInfo?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality connection ip info.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityConnectionIpInfo(ResultDataIPUnitSetup pollerEvent)
        {
            ResultLocalityConnectionIPInfo?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality by modem.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityModem(IPollerObjectEventData pollerEvent)
        {
            ResultLocalityModem?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies result locality connection modem.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyResultLocalityConnectionModem(IPollerObjectEventData pollerEvent)
        {
            ResultLocalityConnectionModem?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies IO event result.
        /// </summary>
        /// <param name="pollerEvent">The poller event.</param>
        private void NotifyIOEventResult(ResultDataIOEvent pollerEvent)
        {
            IOEventResult?.Invoke(pollerEvent);
        }

        /// <summary>
        /// Notifies the DAS check event result.
        /// </summary>
        /// <param name="dasStatusCheck">The das status check.</param>
        private void NotifyDASStatusCheckEventResult(DASStatusCompactCheck dasStatusCheck)
        {
            // ControlPointIOUpdated is raised in finally even when the lookup fails or throws.
            // Handlers then receive null.
            PLControlPoint pVCNode = null;
            try
            {
                pVCNode = GetControlpointData(dasStatusCheck.OID);
                pVCNode?.OnDASCheckResult(dasStatusCheck);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
            }
            finally
            {
                ControlPointIOUpdated?.Invoke(pVCNode);
            }
        }

        /// <summary>
        /// Called on poller service start.
        /// </summary>
        /// <param name="t">The e.</param>
        private void OnPollerServiceStarted(ULPollerServerEventArgs t)
        {
            SyvotoTrace.Tracer.TraceInformation("UTPollerClient::OnPollerServiceStarted  Received");
        }

        /// <summary>
        /// Called when poller service state is changed.
        /// </summary>
        private void OnPollerServiceStateChanged()
        {
            SyvotoTrace.Tracer.TraceInformation("UTPollerClient::OnPollerServiceStateChanged  Received");
            // Nothing is raised once the service client is disposed. When no description is
            // available, subscribers get an empty string.
            if (!ULServiceClient.UniqueInstance.IsDisposed() && PollerServiceStateChanged != null)
            {
                string status;
                if (!ULServiceClient.UniqueInstance.PollerController.GetStatusDescription(System.Globalization.CultureInfo.CurrentUICulture, out status))
                    status = string.Empty;
                PollerServiceStateChanged(status);
            }
        }

        /// <summary>
        /// Called on polling event tring.
        /// </summary>
        /// <param name="t">The e.</param>
        private void OnPollingEventString(ULPollerServerEventArgs t)
        {
            PLPollingEvent pollingEvent = null;
            try
            {
                // Only LogEventString payloads raise an event. Other payloads and failed
                // conversions raise nothing.
                if (t.PollerData is LogEventString)
                    pollingEvent = new PLPollingEvent((LogEventString) t.PollerData);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UTPollerClient::OnPollingEventString  Exception  {0}", ex.ToString());
            }
            finally
            {
                if (PollingEvent != null && pollingEvent != null)
                    PollingEvent(pollingEvent);
            }
        }

        /// <summary>
        /// Update controlpoint / locality 
        /// </summary>
        /// <param name = "onlineStatus">Status</param>
        private void UpdatePollerItemOnlineState(ObjectOnlineStatus onlineStatus)
        {
            PollerObjectsDataLayer.OnUpdatePollerItemOnlineStatus(onlineStatus);
        }

        /// <summary>
        /// Called on controlpoint io event.
        /// </summary>
        /// <param name="ioEvent">The io event.</param>
        private void OnControlpointIOEvent(ResultDataIOEvent ioEvent)
        {
            // As with the DAS check, the update event always fires, with null when the control
            // point is not cached or the lookup throws.
            PLControlPoint pVCNode = null;
            try
            {
                pVCNode = GetControlpointData(ioEvent.ControlPointOid);
                pVCNode?.OnIOEvent(ioEvent.Input, ioEvent.Output);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
            }
            finally
            {
                ControlPointIOUpdated?.Invoke(pVCNode);
            }
        }

        /// <summary>
        /// Locality Data
        /// Use UTPollerClient.State.GetPollerOverviewLocation() to load locality data on client isntead of this one
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns>PLLocality</returns>
        public PLLocality GetLocalityData(long oid)
        {
            PLPollerObject pollerObject;
            GetPollerObjectData(oid, out pollerObject);
            return pollerObject as PLLocality;
        }

        /// <summary>
        /// Controlpoint Data
        /// Use UTPollerClient.State.GetPollerOverviewLocation() to load locality data on client isntead of this one
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns>PLControlPoint</returns>
        public PLControlPoint GetControlpointData(long oid)
        {
            PLPollerObject pollerObject;
            GetPollerObjectData(oid, out pollerObject);
            return pollerObject as PLControlPoint;
        }

        /// <summary>
        /// Controlpoint/Locality Data
        /// Use UTPollerClient.State.GetPollerOverviewLocation() to load controlpoint/ locality data on client isntead of this one
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns>PLControlPoint/PLLocality</returns>
        public bool GetPollerObjectData(long oid, out PLPollerObject foundObject)
        {
            return PollerObjectsDataLayer.Get(oid, out foundObject);
        }

        /// <summary>
        /// Controlpoint/Locality Data
        /// Use UTPollerClient.State.GetPollerOverviewLocation() to load locality data on client isntead of this one
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns>PLControlPoint / PLLocality</returns>
        public bool GetPollerObjectData(uint oid, out IPLPollerObjectData foundObject)
        {
            foundObject = null;
            PLPollerObject pollerObject;
            // The uint oid widens to long, and the long overload runs. The result is true only
            // when an object was actually returned, whatever the layer's own result.
            if (GetPollerObjectData(oid, out pollerObject))
                foundObject = pollerObject;
            return foundObject != null;
        }

        /// <summary>
        /// Locality Data
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="subscribeToEvents">Indicates whether to subscribe to data events (VCNode.OnLoadData)</param>
        /// <returns></returns>
        public PLLocality LoadLocalityData(long oid, bool subscribeToEvents)
        {
            PLPollerObject foundObject;
            LoadPollerObjectData(oid, out foundObject, subscribeToEvents);
            return foundObject as PLLocality;
        }

        /// <summary>
        /// Controlpoint Data
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="subscribeToEvents">Indicates whether to subscribe to data events (VCNode.OnLoadData)</param>
        /// <returns></returns>
        public PLControlPoint LoadControlpointData(long oid, bool subscribeToEvents)
        {
            PLPollerObject foundObject;
            LoadPollerObjectData(oid, out foundObject, subscribeToEvents);
            return foundObject as PLControlPoint;
        }

        /// <summary>
        /// Controlpoint/Locality Data
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="foundObject">The loaded object.</param>
        /// <param name="subscribeToEvents">Indicates whether to subscribe to data events (VCNode.OnLoadData)</param>
        /// <returns>success of loading data</returns>
        public bool LoadPollerObjectData(long oid, out PLPollerObject foundObject, bool subscribeToEvents)
        {
            // Statistics are refreshed whenever an object comes back, even if Load reports false.
            bool loaded = PollerObjectsDataLayer.Load(oid, out foundObject, subscribeToEvents);
            if(foundObject != null)
                UpdtateStatistics(foundObject);
            return loaded;
        }

        private void UpdtateStatistics(PLPollerObject foundObject)
        {
            // Only PLLocality and PLLocalityConnection get control point statistics. Other
            // implementers of the interface keep their current values.
            if (foundObject is IPLPollingStatisticControlpoints)
            {
                PLPollingStatistics controlpointStatistic = null;
                if (foundObject is PLLocality)
                {
                    controlpointStatistic =
                        PollerStats.GetControlpointStatisticsForLocality(PollerObjectsDataLayer.TreeNodeInfoList, foundObject.OID);
                }
                else if (foundObject is PLLocalityConnection)
                {
                    controlpointStatistic =
                        PollerStats.GetControlpointStatisticsForLocalityConnection(PollerObjectsDataLayer.TreeNodeInfoList,
                            foundObject.OID);
                }
                if (controlpointStatistic != null)
                {
                    ((IPLPollingStatisticControlpoints) foundObject).OnUpdateStatisticsControlUnits(controlpointStatistic);
                }
            }

            if (foundObject is IPLPollingStatisticLocalities)
            {
                // This result is passed on even when it is null.
                PLPollingStatistics localityStatistic =
                    PollerStats.GetLocalityStatisticsForLocalityConnection(PollerObjectsDataLayer.TreeNodeInfoList, foundObject.OID);
                ((IPLPollingStatisticLocalities) foundObject).OnUpdateStatisticsLocalities(localityStatistic);
            }
        }

        /// <summary>
        /// Get Name of object by oid
        /// Loaded from tree node info
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns></returns>
        public string GetObjectName(long oid)
        {
            // When no tree node info list is available, the result is an empty string, never null.
            string foundName = string.Empty;
            PLTreeNodeInfoCollection treeNodeInfoList;
            if (State.GetTreeNodeInfoList(out treeNodeInfoList))
            {
                foundName = treeNodeInfoList.GetObjectName(oid);
            }
            return foundName;
        }

        /// <summary>
        /// Gets the poller overview data.
        /// </summary>
        /// <returns></returns>
        /// <see cref="IPollerDataProvider.GetPollerOverviewLocation"/>
        public PLLocality GetPollerOverviewLocation(long oid)
        {
            PLLocality pLLocality = null;
            try
            {
                var localityData = GetLocalityData(oid);
                if (localityData != null)
                {
                    pLLocality = localityData;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
            }
            return pLLocality;
        }

        /// <summary>
        /// Get tree node info list
        /// </summary>
        /// <returns>success of getting data</returns>
        /// <see cref="IPollerDataProvider.LoadTreeNodeInfoList"/>
        public bool LoadTreeNodeInfoList(out PLTreeNodeInfoCollection treeNodeInfoList)
        {
            return PollerObjectsDataLayer.LoadTreeNodeInfoList(out treeNodeInfoList);
        }

        /// <summary>
        /// Try getting tree node info list
        /// </summary>
        /// <param name="treeNodeInfoList">Tree node info List</param>
        /// <returns>success of getting data</returns>
        public bool GetTreeNodeInfoList(out PLTreeNodeInfoCollection treeNodeInfoList)
        {
            treeNodeInfoList = PollerObjectsDataLayer.TreeNodeInfoList;
            return treeNodeInfoList != null;
        }

        /// <summary>
        /// Clears the tree node info cache.
        /// </summary>
        public void ClearTreeNodeInfoListCache()
        {
            PollerObjectsDataLayer.ClearTreeNodeInfo();
        }

        /// <summary>
        /// Called on controlpoint deleted.
        /// </summary>
        /// <param name="deletedObject">Deleted object</param>
        private void OnObjectDeleted(ObjectChanged deletedObject)
        {
            PollerObjectsDataLayer.OnObjectDeleted(deletedObject.OID);
        }

        /// <summary>
        /// Called on controlpoint updated.
        /// </summary>
        /// <param name="updatedObject">Updated object</param>
        /// <returns></returns>
        private ITreeNodeInfo OnObjectUpdated(ObjectChanged updatedObject)
        {
            return PollerObjectsDataLayer.OnObjectUpdated(updatedObject.OID);
        }
        #endregion

        #region Log helper methods

        /// <summary>
        /// Get event desription
        /// </summary>
        /// <param name="pollerEvent">Event</param>
        /// <returns>Description of event</returns>
        private string GetEventDescription(PollingEvent pollerEvent)
        {
            return LogUtils.GetEventText((PollerEventNumber)pollerEvent.EventID, GetObjectName(pollerEvent.ObjectOID));
        }

        #endregion

        #region Log watcher

        /// <summary>
        /// Gets a value indicating whether [buffered logs loaded].
        /// </summary>
        public bool BufferedActivityLogsLoaded { get; private set; }

        /// <summary>
        /// Gets the ActivityLogs.
        /// </summary>
        /// <value>
        /// The ActivityLogs.
        /// </value>
        public BindingSource ActivityLogs
        {
            get
            {
                return m_ActivityLogsBindingSource;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [buffered alarm log loaded].
        /// </summary>
        public bool BufferedAlarmLogsLoaded { get; private set; }

        /// <summary>
        /// Gets the alarm logs.
        /// </summary>
        /// <value>
        /// The alarm logs.
        /// </value>
        public IAlarmLogController AlarmLogController
        {
            get
            {
                return m_AlarmLogController;
            }
        }

        /// <summary>
        /// Gets the alarm count.
        /// </summary>
        /// <value>
        /// The alarm count.
        /// </value>
        public int AlarmCount
        {
            get
            {
                // The getter starts a background load and returns the current count at once. The
                // first read after a reconnect can show the count from before the buffered alarms
                // are applied.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            LoadBufferedAlarmLogs();
                        }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                        }
                    });
                return m_AlarmLogController.Count;
            }
        }

        /// <summary>
        /// Clears the buffered logs.
        /// </summary>
        public void ClearBufferedActivityLogs()
        {
            // Only the flags are reset; the current entries stay shown. The next load clears the
            // activity list and re-initializes the alarm controller.
            BufferedActivityLogsLoaded = false;
            BufferedAlarmLogsLoaded = false;
        }

        /// <summary>
        /// Called on reset alarm logs: forwards log to service
        /// </summary>
        /// <param name="logIds">The log ids.</param>
        private void OnResetAlarmLogs(IList<long> logIds)
        {
            // The ids are copied into a List before they are sent with the current operator
            // session.
            ULServiceClient.UniqueInstance.Data.ResetAlarmLogs(logIds.ToList(), OperatorSession.SessionInfo);
        }

        /// <summary>
        /// Applies the logs filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public void ApplyLogsFilter(IBindingSourceFiltering filter)
        {
            filter.ApplyFilter(ActivityLogs);
        }

        /// <summary>
        /// Subscribe events poller log
        /// </summary>
        private void SubscribeEventsPollerLog()
        {
            ULServiceClient.UniqueInstance.EventDispatcher.ActivityLog += OnAddActivityLog;
            ULServiceClient.UniqueInstance.EventDispatcher.AlarmLog += OnAddOrUpdateAlarmLog;
            ULServiceClient.UniqueInstance.EventDispatcher.ResetAlarmLog += OnResetAlarmLog;
        }

        /// <summary>
        /// Unsubscribe events poller log
        /// </summary>
        private void UnsubscribeEventsPollerLog()
        {
            ULServiceClient.UniqueInstance.EventDispatcher.ActivityLog -= OnAddActivityLog;
            ULServiceClient.UniqueInstance.EventDispatcher.AlarmLog -= OnAddOrUpdateAlarmLog;
            ULServiceClient.UniqueInstance.EventDispatcher.ResetAlarmLog -= OnResetAlarmLog;
        }

        /// <summary>
        /// Called on add log.
        /// </summary>
        /// <param name="pollerArgs">The poller args.</param>
        private void OnAddActivityLog(ULPollerServerEventArgs pollerArgs)
        {
            // The handler returns at once and the work runs on a thread-pool task. Exceptions are
            // traced there and never reach the dispatcher.
            System.Threading.Tasks.Task.Factory.StartNew((pa) =>
            {
                try
                {
                    var serverEventArgs = pa as ULPollerServerEventArgs;
                    if (serverEventArgs != null)
                    {
                        var logEvent = serverEventArgs.PollerData as LogEventActivity;
                        if (logEvent != null)
                        {
                            // The buffered load runs before the live entry is added. If it ran
                            // afterwards, its Clear would drop the entry just added. Once the
                            // buffer is loaded, this call does nothing.
                            LoadBufferedActivityLogs();
                            AddActivityLog(new LDLogEntry(logEvent.Log));
                        }
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("UTPollerClient::OnPollerEventLog  Exception  {0}", ex.ToString());
                }
            }, pollerArgs);
        }

        /// <summary>
        /// Called on add alarm log.
        /// </summary>
        /// <param name="pollerArgs">The poller args.</param>
        private void OnAddOrUpdateAlarmLog(ULPollerServerEventArgs pollerArgs)
        {
            System.Threading.Tasks.Task.Factory.StartNew((pa) =>
            {
                try
                {
                    var serverEventArgs = pa as ULPollerServerEventArgs;
                    var logEvent = serverEventArgs?.PollerData as LogEventAlarm;
                    if (logEvent != null)
                    {
                        // The payload parts are copied to locals before the work is marshalled
                        // with DelegateInvoker.
                        var log = logEvent.Log;
                        var logsBySource = logEvent.LogsBySource;
                        var logStatisticsUpdate = logEvent.LogStatisticsUpdate;
                        // The buffered alarm logs load first, for the same reason. Initialize must
                        // not replace the controller's content after this update has been applied.
                        LoadBufferedAlarmLogs();
                        DelegateInvoker(() =>
                        {
                            m_AlarmLogController.Update(log, logsBySource, logStatisticsUpdate);
                        });
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("UTPollerClient::OnPollerEventLog  Exception  {0}", ex.ToString());
                }
            }, pollerArgs);
        }

        /// <summary>
        /// Called on reset alarm log.
        /// </summary>
        /// <param name="pollerArgs">The poller args.</param>
        private void OnResetAlarmLog(ULPollerServerEventArgs pollerArgs)
        {
            System.Threading.Tasks.Task.Factory.StartNew((pa) =>
            {
                try
                {
                    var serverEventArgs = pa as ULPollerServerEventArgs;
                    var logEvent = serverEventArgs?.PollerData as LogEventAlarmReset;
                    if (logEvent != null)
                    {
                        RemoveAlarmLogs(logEvent.AlarmLogIds, logEvent.AlarmLogStatisticsUpdates);
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("UTPollerClient::OnResetAlarmLog  Exception  {0}", ex.ToString());
                }
            }, pollerArgs);
        }

        #region Add/remove

        /// <summary>
        /// Adds the log.
        /// </summary>
        /// <param name="logEntry">The log.</param>
        private void AddActivityLog(LDLogEntry logEntry)
        {
            try
            {
                DelegateInvoker(() =>
                {
                    // The lock is shared with the Clear in LoadBufferedActivityLogs, so an add and
                    // a clear never touch the list at the same time.
                    lock (m_ActivityLogs)
                        m_ActivityLogs.Add(logEntry.UniqueId, logEntry);
                });
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UTPollerClient::AddLog  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Removes the alarms.
        /// </summary>
        /// <param name="logIds">The log ids.</param>
        /// <param name="alarmLogStatisticsUpdates">The alarm log statistics updates.</param>
        private void RemoveAlarmLogs(IList<long> logIds, IList<LDAlarmLogStatisticsUpdate> alarmLogStatisticsUpdates)
        {
            try
            {
                DelegateInvoker(() =>
                {
                    m_AlarmLogController.Remove(logIds, alarmLogStatisticsUpdates);
                });
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UTPollerClient::RemoveAlarms  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Loads the buffered logs.
        /// </summary>
        private void LoadBufferedActivityLogs()
        {
            try
            {
                if (!BufferedActivityLogsLoaded)
                {
                    // The fetch is skipped while the service client is disposing or disposed. The
                    // flag stays false.
                    if (ULServiceClient.UniqueInstance.IsDisposing() || ULServiceClient.UniqueInstance.IsDisposed())
                        // OnDispose request
                        return;
                    if (ULServiceClient.UniqueInstance.Data == null)
                        return;
                    // A null SystemStatus does not block the load; only a status reporting not
                    // ready does.
                    if ((ULServiceClient.UniqueInstance.SystemStatus != null) && !ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                        return;
                    List<LDLogEntryId> activityLogs;
                    if (ULServiceClient.UniqueInstance.Data.LoadBufferedActivityLogs(out activityLogs).IsOk)
                    {
                        // The flag is set before the list is cleared and refilled, so concurrent
                        // callers skip a second fetch. It is set only when the service reports
                        // IsOk. On failure it stays false, and the next call tries again.
                        BufferedActivityLogsLoaded = true;
                        DelegateInvoker(() =>
                        {
                            lock (m_ActivityLogs)
                                m_ActivityLogs.Clear();
                         });

                        // Each entry is marshalled separately through AddActivityLog after the
                        // clear.
                        foreach (LDLogEntryId logEntry in activityLogs)
                        {
                            AddActivityLog(new LDLogEntry(logEntry));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UTPollerClient::LoadBufferedActivityLogs  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Loads the buffered alarm logs.
        /// </summary>
        private void LoadBufferedAlarmLogs()
        {
            try
            {
                if (!BufferedAlarmLogsLoaded)
                {
                    if (ULServiceClient.UniqueInstance.IsDisposing() || ULServiceClient.UniqueInstance.IsDisposed())
                        // OnDispose request
                        return;
                    if (ULServiceClient.UniqueInstance.Data == null)
                        return;
                    if ((ULServiceClient.UniqueInstance.SystemStatus != null) && !ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                        return;
                    List<LDLogEntryId> alarmLogs;
                    List<LDAlarmLogsBySource> alarmLogsBySources;
                    List<LDAlarmLogStatistics> alarmLogOverview;
                    if (ULServiceClient.UniqueInstance.Data.LoadBufferedAlarmLogs(out alarmLogs, out alarmLogsBySources, out alarmLogOverview).IsOk)
                    {
                        // The flag is set only on an IsOk result. A failed fetch leaves it false,
                        // so the next log event or AlarmCount read retries.
                        BufferedAlarmLogsLoaded = true;
                        DelegateInvoker(() =>
                        {
                            m_AlarmLogController.Initialize(alarmLogs, alarmLogsBySources, alarmLogOverview);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UTPollerClient::LoadBufferedAlarmLogs  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Delegates the invoker.
        /// </summary>
        /// <param name="eventDelegate">The event delegate.</param>
        private	void DelegateInvoker(Action eventDelegate)
        {
            // The UI-bound work goes through the handler when the current thread requires it.
            // Otherwise it runs directly on the calling thread. DynamicInvoke wraps exceptions in
            // TargetInvocationException; every caller catches Exception.
            if (m_UiCredentialsHandler.InvokeRequired)
            {
                m_UiCredentialsHandler.Invoke(eventDelegate);
            }
            else
            {
                // The Action takes no parameters, so null is passed as the argument array.
                eventDelegate.DynamicInvoke(null);
            }
        }
        #endregion
        #endregion

    }
}
