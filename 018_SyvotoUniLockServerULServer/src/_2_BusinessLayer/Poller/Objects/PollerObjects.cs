/*
 * Maintains the poller's in-memory model: live-data (LD) objects added from outside, presentation
 * (PL) objects derived from them under the same OID, and the list of running poller threads. Add
 * and ItemAdded route incoming objects: a UniLock object is stored in the LD handler and, for
 * control points, localities and locality connections, a matching PL object is created or
 * refilled. A poller thread goes into the thread list instead. UpdatePollerObject receives
 * messages from the poller and dispatches each by runtime type to the PL locality, connection or
 * control point whose OID the message carries. The Find methods and LoadTreeNodeInfoList read from
 * these stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    /// <summary>
    /// Each PL object is stored under the OID of the LD object it was built from, which is how
    /// poller messages, keyed by OID, reach their PL target.
    /// </summary>
    public class PollerObjects : IPollerObjects, IPollerObjectsChanged, IControlUnitContainer
    {
        /// <summary>
        /// Holds the poller threads and also serves as the lock object for every thread-list access
        /// in this class.
        /// </summary>
        private readonly List<PollerThreadBase> m_ThreadList;
        /// <summary>
        /// Live-data store keyed by OID: persons, locality and connection live data, control points
        /// and DAS groups, retrieved by type through GetAsEnumerable and GetAsDictionary.
        /// </summary>
        private readonly LDObjectListHandler m_LDObjectsHandler;
        /// <summary>
        /// Presentation store keyed by OID: PL control points, localities and locality connections
        /// built from the LD objects.
        /// </summary>
        private readonly PLObjectListHandler m_PLObjectsHandler;
        private readonly ThreadListContainer m_ThreadListContainer;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private Dictionary<long, CalendarPeriodType> m_PeriodTypes;

        public PollerObjects(IDatabaseFactory databaseFactory)
        {
            ProgramEnvironment = new dbIndstillingsOmgivelse();
            MachineInfo = null;
            m_ThreadList = new List<PollerThreadBase>();
            // The container wraps this same list instance, so locking m_ThreadList also guards
            // what ThreadList exposes.
            m_ThreadListContainer = new ThreadListContainer(m_ThreadList);
            m_LDObjectsHandler = new LDObjectListHandler();
            m_PLObjectsHandler = new PLObjectListHandler();
            m_PeriodTypes = new Dictionary<long, CalendarPeriodType>();
            m_DatabaseFactory = databaseFactory;
        }

        public ThreadListContainer ThreadList { get { return m_ThreadListContainer; } }
        /// <summary>
        /// These views are rebuilt from the handlers on every access, so each enumeration queries
        /// the handler again.
        /// </summary>
        public IEnumerable<ILocalityLiveData> LiveData { get { return m_LDObjectsHandler.GetAsEnumerable<ILocalityLiveData>().Select(thread => thread as ILocalityLiveData); } }
        public IEnumerable<ILocalityConnectionLiveData> LocalityConnectionLiveData { get { return m_LDObjectsHandler.GetAsEnumerable<ILocalityConnectionLiveData>().Select(thread => thread as ILocalityConnectionLiveData); } }
        public IEnumerable<LDControlPoint> Controlpoints { get { return m_LDObjectsHandler.GetAsEnumerable<LDControlPoint>().Select(controlpoint => controlpoint as LDControlPoint); } }
        public IEnumerable<dbDASGroup> DASGroups { get { return m_LDObjectsHandler.GetAsEnumerable<dbDASGroup>().Select(group => group as dbDASGroup); } }

        public IEnumerable<PLControlPoint> PLControlpoints { get { return m_PLObjectsHandler.GetAsEnumerable<PLControlPoint>().Select(controlpoint => controlpoint as PLControlPoint); } }
        public IEnumerable<PLLocality> PLLocalities { get { return m_PLObjectsHandler.GetAsEnumerable<PLLocality>().Select(locality => locality as PLLocality); } }
        public IEnumerable<PLLocalityConnection> PLLocalityConnections { get { return m_PLObjectsHandler.GetAsEnumerable<PLLocalityConnection>().Select(connection => connection as PLLocalityConnection); } }
        /// <summary>
        /// Subset of LiveData whose runtime type is LDLocalityTimed.
        /// </summary>
        public IEnumerable<LDLocalityTimed> TimePolledLocalities { get { return LiveData.Where(locality => locality is LDLocalityTimed).Select(locality => locality as LDLocalityTimed); } }
        public IEnumerable<KeyValuePair<long, LDPerson>> PersonList { get {
                // The handler can return null here; an empty dictionary is returned instead, so
                // callers can always enumerate.
                var persons = m_LDObjectsHandler.GetAsDictionary<LDPerson>();
                return persons == null ? new Dictionary<long, LDPerson>() : persons.Select(person => new KeyValuePair<long, LDPerson>(person.Key, person.Value as LDPerson)); } }

        /// <summary>
        /// Counts only the five LD views. PL objects and threads are not included, and each term
        /// enumerates its view again.
        /// </summary>
        public int TotalObjectCount { get { return PersonList.Count() + LiveData.Count() + LocalityConnectionLiveData.Count() + Controlpoints.Count() + DASGroups.Count(); } }
        public dbIndstillingsOmgivelse ProgramEnvironment { get; set; }
        public bool DatabaseChanged { get; set; }
        public dbMachineInfo MachineInfo { get; set; }
        public dbPollerStatus PollerStatus { get; set; }




        /// <summary>
        /// An IUniLockObject is tested first, so an object that is both a UniLock object and a
        /// thread takes the LD path. Any other object is traced as a warning and dropped.
        /// </summary>
        public void Add(object newObject)
        {
            if (newObject is IUniLockObject)
                AddLDObject(newObject);
            else if (newObject is PollerThreadBase)
                lock (m_ThreadList) { m_ThreadList.Add(newObject as PollerThreadBase); }
            else
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerObjects::ItemAdded - Forkert Object : {0}", newObject);
        }
        /// <summary>
        /// A null message is ignored without a trace.
        /// </summary>
        public void UpdatePollerObject(IPollerEventDataContainer clientMessage)
        {
            if (clientMessage == null)
            {
                return;
            }

            // The first matching type in this chain wins. PollingState, LogEventActivity,
            // ProgressEvent and LogEventAlarmReset are accepted and deliberately ignored. Any type
            // not listed is traced at information level with its upper-cased type name.
            if (clientMessage is ResultDataControlpoint)
                UpdatePLControlpointResult((ResultDataControlpoint)clientMessage);
            else if (clientMessage is ResultDataIOEvent)
                UpdatePLControlpointFromIOEvent((ResultDataIOEvent)clientMessage);
            else if (clientMessage is ResultDataComportLocality)
                UpdatePLLocalityComResult((ResultDataComportLocality)clientMessage);
            else if (clientMessage is ResultDataIPUnit)
                UpdatePLIPUnitResult((ResultDataIPUnit)clientMessage);
            else if (clientMessage is LocalityCallStatus)
                UpdatePLLocalityCallStatus((LocalityCallStatus)clientMessage);
            else if (clientMessage is ObjectChanged)
                UpdateChangedPollerObject((ObjectChanged)clientMessage);
            else if (clientMessage is ObjectOnlineStatus)
                UpdateOnlineStatus((ObjectOnlineStatus)clientMessage);
            else if (clientMessage is PollingTimeStatus)
                UpdatePollingTimeStatus((PollingTimeStatus)clientMessage);
            else if (clientMessage is PollingEvent)
                UpdatePollingEvent((PollingEvent)clientMessage);
            else if (clientMessage is PollingState || clientMessage is LogEventActivity)
            {
                /*not handled */
            }
            else if (clientMessage is LogEventString)
                UpdateLogEventString((LogEventString)clientMessage);
            else if (clientMessage is DeviceInfoCV12)
                UpdatePLLocalityUSBProductInfo((DeviceInfoCV12)clientMessage);
            else if (clientMessage is ResultDataUSBDataCounters)
                UpdatePLLocalityUSBDataCounters((ResultDataUSBDataCounters)clientMessage);
            else if (clientMessage is ResultDataModem)
                UpdatePLLocalityModemInfo((ResultDataModem)clientMessage);
            else if (clientMessage is ResultDataModemDataCounters)
                UpdatePLLocalityModemDataCounters((ResultDataModemDataCounters)clientMessage);
            else if (clientMessage is ResultDataIPUnitSetup)
                UpdatePLIPUnitInfo((ResultDataIPUnitSetup)clientMessage);
            else if (clientMessage is FirmwareUpdateState)
                UpdateFirmwareUpdatestatus((FirmwareUpdateState)clientMessage);
            else if (clientMessage is ProgressEvent)
            { }
            else if (clientMessage is ResultDataEncryptionStatus)
                UpdateLocalityEncryptionStatus((ResultDataEncryptionStatus)clientMessage);
            else if (clientMessage is LogEventAlarmReset) { }
            else
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo($"Polling result of type {clientMessage.GetType().Name.ToUpper()} is not handled!"));
        }
        /// <summary>
        /// The argument is stringified before any type test, so a null argument throws
        /// NullReferenceException. Boxed uint and long values are treated as OIDs.
        /// </summary>
        public void Remove(object removeObject)
        {
            DebugInfo.AddMethodInfoWithCallStack(removeObject.ToString());
            // A UniLock object is removed by its OID, which drops both the LD entry and the PL
            // entry sharing that OID.
            if (removeObject is IUniLockObject)
                Remove((removeObject as IUniLockObject).OID);
            else if (removeObject is PollerThreadBase)
                lock (m_ThreadList) { m_ThreadList.Remove(removeObject as PollerThreadBase); }
            else if (removeObject is uint)
                Remove((uint)removeObject);
            else if (removeObject is long)
                Remove((long)removeObject);
            else
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Wrong Object : {removeObject}"));
        }
        /// <summary>
        /// Empties both object stores but leaves the thread list untouched; ClearThreadList handles
        /// that separately.
        /// </summary>
        public void Clear()
        {
            m_LDObjectsHandler.Clear();
            m_PLObjectsHandler.Clear();
        }
        /// <summary>
        /// Removes only the LDPerson entries from the LD store.
        /// </summary>
        public void ClearPersonList()
        {
            m_LDObjectsHandler.Clear<LDPerson>();
        }
        public void ClearThreadList()
        {
            // The lock is on the inner m_ThreadList, as in Add, Remove, FindThread,
            // FindThreadForLocality and GetTimeLimitedPollerThread, so all of them exclude each other.
            lock (m_ThreadList)
                ThreadList.Clear();
        }
        public bool FindControlPoint(long controlPointOid, out LDControlPoint controlPoint)
        {
            return m_LDObjectsHandler.GetObject(controlPointOid, out controlPoint);
        }
        /// <summary>
        /// Matches on LID with SingleOrDefault, so two LD control points with the same LID throw
        /// InvalidOperationException. The PL variant, FindPLControlpointFromLID, takes the first
        /// match instead.
        /// </summary>
        public bool FindControlpointFromLID(ushort controlpointLid, out LDControlPoint controlpoint)
        {
            return SafeGetControlpointFromLid(controlpointLid, out controlpoint);
        }
        /// <summary>
        /// Returns false both when no live data exists for the OID and when the live data has a
        /// null Locality.
        /// </summary>
        public bool FindLocality(long localityOID, out ILocality locality)
        {
            locality = null;
            ILocalityLiveData liveData;
            if (m_LDObjectsHandler.GetObject(localityOID, out liveData))
                locality = liveData.Locality;
            return locality != null;
        }
        /// <summary>
        /// Searches every thread's communication handlers for one whose OID equals the locality
        /// OID; the first thread in list order that matches is returned.
        /// </summary>
        public bool FindThreadForLocality(long localityOid, out PollerThreadBase thread)
        {
            lock (m_ThreadList)
            {
                for (int i = 0; i < m_ThreadListContainer.Count; i++)
                {
                    for (int j = 0; j < m_ThreadListContainer[i].ComHandlers.Count; j++)
                    {
                        if (m_ThreadListContainer[i].ComHandlers[j].OID == localityOid)
                        {
                            thread = m_ThreadListContainer[i];
                            return true;
                        }
                    }
                }
            }
            thread = null;
            return false;
        }
        /// <summary>
        /// Matches the thread's own OID against a locality connection OID. SingleOrDefault throws
        /// if two threads share that OID.
        /// </summary>
        public bool FindThread(long localityConnectionOid, out PollerThreadBase thread)
        {
            lock (m_ThreadList)
                thread = ThreadList.Where(t => t.OID == localityConnectionOid).SingleOrDefault();
            return thread != null;
        }
        public bool FindPerson(long oid, out LDPerson person)
        {
            return m_LDObjectsHandler.GetObject(oid, out person);
        }
        /// <summary>
        /// A linear scan over all persons that compares only FirstActiveKeyCode; the first match in
        /// enumeration order wins.
        /// </summary>
        public bool FindPersonFromKeyCode(uint keyCode, out LDPerson person)
        {
            person = PersonList.Where(p => p.Value.FirstActiveKeyCode == keyCode).Select(p => p.Value).FirstOrDefault();
            return person != null;
        }
        public bool FindDASGroup(long oid, out dbDASGroup dasGroup)
        {
            return m_LDObjectsHandler.GetObject(oid, out dasGroup);
        }
        /// <summary>
        /// Reads from the database on each call instead of from memory, and succeeds only when the
        /// load result is IsOk.
        /// </summary>
        public bool FindTimeTable(long oid, out Timetable timetable)
        {
            return m_DatabaseFactory.GetDataManipulationFactory().Timetable.Load(out timetable, oid).IsOk;
        }
        public bool FindLocalityLiveData(long localityOid, out ILocalityLiveData liveData)
        {
            return m_LDObjectsHandler.GetObject(localityOid, out liveData);
        }
        public bool FindLocalityConnectionLiveData(long localityConnectionOid, out ILocalityConnectionLiveData liveData)
        {
            return m_LDObjectsHandler.GetObject(localityConnectionOid, out liveData);
        }
        public bool FindPLControlpoint(long oid, out PLControlPoint controlPoint)
        {
            return m_PLObjectsHandler.GetObject(oid, out controlPoint);
        }
        public bool FindPLControlpointFromLID(ushort lid, out PLControlPoint controlPoint)
        {
            controlPoint = PLControlpoints.Where(cp => cp.IdNumber == lid).FirstOrDefault();
            return controlPoint != null;
        }
        public bool FindPLLocality(long oid, out PLLocality locality)
        {
            return m_PLObjectsHandler.GetObject(oid, out locality);
        }
        public bool FindPLLocalityConnection(long oid, out PLLocalityConnection locality)
        {
            return m_PLObjectsHandler.GetObject(oid, out locality);
        }

        /// <summary>
        /// Nodes are appended in a fixed order: connections, then localities, then control units,
        /// each group sorted by Name. The method always returns true.
        /// </summary>
        public bool LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeNodeInfoList)
        {
            treeNodeInfoList = new List<PLTreeNodeInfo>();
            AddLocalityConnectionInfos(treeNodeInfoList);
            AddLocalityInfos(treeNodeInfoList);
            AddControlUnitInfos(treeNodeInfoList);
            return true;
        }
        /// <summary>
        /// The factory picks the node-info type that fits each connection.
        /// </summary>
        private void AddLocalityConnectionInfos(List<PLTreeNodeInfo> treeNodeInfoList)
        {
            var connectionList = PLLocalityConnections.OrderBy(key => key.Name);
            foreach (var connection in connectionList)
                treeNodeInfoList.Add(PLTreeNodeInfoLocalityConnectionFactory.GetConnectionInfo(connection));
        }
        private void AddControlUnitInfos(List<PLTreeNodeInfo> treeNodeInfoList)
        {
            var controlPointList = PLControlpoints.OrderBy(key => key.Name);
            foreach (var controlPoint in controlPointList)
                treeNodeInfoList.Add(new PLTreeNodeInfoControlpoint(controlPoint));
        }
        /// <summary>
        /// Hayes modem and CV72 localities get their specific node info; every other PL locality
        /// gets the base PLTreeNodeInfoLocality built from the plain PLLocality.
        /// </summary>
        private void AddLocalityInfos(List<PLTreeNodeInfo> treeNodeInfoList)
        {
            foreach (var locality in PLLocalities.OrderBy(l => l.Name))
            {
                if (locality as PLLocalityHayesModem != null)
                    treeNodeInfoList.Add(new PLTreeNodeInfoLocalityHayesModem(locality as PLLocalityHayesModem));
                else if (locality is PLLocalityCV72)
                    treeNodeInfoList.Add(new PLTreeNodeInfoLocality(locality as PLLocalityCV72));
                else
                    treeNodeInfoList.Add(new PLTreeNodeInfoLocality(locality));
            }
        }
        /// <summary>
        /// Returns false when the OID is missing and also when the stored object is not a
        /// PLPollerObject.
        /// </summary>
        public bool LoadPollerObject(long oid, out PLPollerObject pollerObject)
        {
            pollerObject = m_PLObjectsHandler.GetObject(oid) as PLPollerObject;
            return pollerObject != null;
        }
        /// <summary>
        /// Returns the LD object's Name, or an empty string when the OID is unknown or the object
        /// is not an ILDBaseType.
        /// </summary>
        private string GetObjectName(long oid)
        {
            if (m_LDObjectsHandler.GetObject(oid) is ILDBaseType)
                return (m_LDObjectsHandler.GetObject(oid) as ILDBaseType).Name;
            return string.Empty;
        }
        /// <summary>
        /// The uint OID is widened to long for the lookup. The method returns 0 when no PL control
        /// point has that OID.
        /// </summary>
        public long GetLocalityOIDForControlpoint(uint oid)
        {
            long localityOid = 0;
            PLControlPoint controlpoint;
            if (FindPLControlpoint(oid, out controlpoint))
            {
                localityOid = controlpoint.LocalityOID;
            }   // end if
            return localityOid;
        }




        /// <summary>
        /// The event sender is the object itself, so it is passed straight to Add; ItemRemoved
        /// likewise passes it to Remove.
        /// </summary>
        public void ItemAdded(object sender, EventArgs e)
        {
            Add(sender);
        }
        public void ItemRemoved(object sender, EventArgs e)
        {
            Remove(sender);
        }
        /// <summary>
        /// At most one time-limited thread is expected per key. TCP is matched by connection type
        /// alone, while modem and USB are also matched by port. For example, Modem with port 3
        /// returns the PollerThreadTimeLimited whose ConnectionType is Modem and PortNumber is 3.
        /// SingleOrDefault throws if two match, and an unknown type is traced and yields null.
        /// </summary>
        public PollerThreadTimeLimited GetTimeLimitedPollerThread(LocalityConnectionType connectionMetode, byte portNumber)
        {
            lock (m_ThreadList)
            {
                PollerThreadBase thread = null;

                switch (connectionMetode)
                {
                    case LocalityConnectionType.Tcp: thread = m_ThreadList.SingleOrDefault(t => t is PollerThreadTimeLimited && t.ConnectionType == LocalityConnectionType.Tcp); break;
                    case LocalityConnectionType.Modem: thread = m_ThreadList.SingleOrDefault(t => t is PollerThreadTimeLimited && t.ConnectionType == LocalityConnectionType.Modem && t.PortNumber == portNumber); break;
                    case LocalityConnectionType.Usb: thread = m_ThreadList.SingleOrDefault(t => t is PollerThreadTimeLimited && t.ConnectionType == LocalityConnectionType.Usb && t.PortNumber == portNumber); break;
                    default: SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "PollerObjects::GetTimeLimitedPollerThread - illigal ConnectionType value {0}", connectionMetode); break;
                }

                return thread as PollerThreadTimeLimited;
            }
        }
        public bool IsPersonListEmpty()
        {
            return !PersonList.Any();
        }
        /// <summary>
        /// Returns true when no live data exists for the OID, so an unknown connection counts as
        /// actively polling.
        /// </summary>
        public bool GetTimePolledLocalityConnectionPolling(long localityConnectionOid)
        {
            var locality = GetLocalityConnectionLiveData(localityConnectionOid);
            return locality == null || locality.PollingAktiv;

        }
        /// <summary>
        /// Unsubscribes before removal so the ended thread's event no longer references this
        /// object, then passes the thread to Remove(object).
        /// </summary>
        public void ThreadEnded(PollerThreadBase pollerThread)
        {
            pollerThread.ThreadEnded -= ThreadEnded;
            Remove(pollerThread);
        }

        private ILocalityConnectionLiveData GetLocalityConnectionLiveData(long localityConnectionOid)
        {
            return LocalityConnectionLiveData.Where(c => c.OID == localityConnectionOid).FirstOrDefault();
        }
        /// <summary>
        /// Only CV72 and Hayes modem localities receive call status; other locality types and
        /// unknown OIDs are ignored. Exceptions are traced with their message only.
        /// </summary>
        private void UpdatePLLocalityCallStatus(LocalityCallStatus callInfo)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(callInfo.OID, out locality))
                {
                    if (locality is PLLocalityCV72)
                        (locality as PLLocalityCV72).OnUpdateCallStatus(callInfo);
                    else if (locality is PLLocalityHayesModem)
                        (locality as PLLocalityHayesModem).OnUpdateCallStatus(callInfo);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLLocalityCallStatus - Exception {0}", e.Message);
            }
        }
        private bool SafeGetControlpointFromLid(ushort lid, out LDControlPoint cp)
        {
            cp = Controlpoints.SingleOrDefault(n => n.LID == lid);
            return cp != null;
        }
        /// <summary>
        /// An IP unit result can belong to a locality or a connection. The locality with that OID
        /// is tried first, then the connection, and a warning is traced if neither exists.
        /// </summary>
        private void UpdatePLIPUnitResult(ResultDataIPUnit lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                {
                    PLLocalityConnection connection;
                    if (FindPLLocalityConnection(lcData.OID, out connection))
                        connection.OnPollingResult(lcData);
                    else
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLIPLocalityResult - Exception {0}", e.Message);
            }
        }
        /// <summary>
        /// The type encoded in the OID selects the locality or connection handler; any other object
        /// type is ignored silently.
        /// </summary>
        private void UpdatePLIPUnitInfo(ResultDataIPUnitSetup lcInfo)
        {
            switch (UniLockOID.GetTypeFromOID(lcInfo.OID))
            {
                case UniLockObjectType.LcLocality: UpdatePLLocalityIPInfo(lcInfo); break;
                case UniLockObjectType.LcLocalityConnection: UpdatePLLocalityConnectionIPInfo(lcInfo); break;
            }
        }

        /// <summary>
        /// Routed by the type encoded in the OID, as for IP unit setup; a missing PL object or any
        /// other type is ignored without a trace.
        /// </summary>
        private void UpdateFirmwareUpdatestatus(FirmwareUpdateState firmwareUpdateState)
        {
            switch (UniLockOID.GetTypeFromOID(firmwareUpdateState.OID))
            {
                case UniLockObjectType.LcLocality: UpdateFirmwareUpdatestatusLocality(firmwareUpdateState); break;
                case UniLockObjectType.LcLocalityConnection: UpdateFirmwareUpdatestatusLocalityConnection(firmwareUpdateState); break;
            }
        }

        private void UpdateFirmwareUpdatestatusLocality(FirmwareUpdateState firmwareUpdateState)
        {
            PLLocality locality;
            if (m_PLObjectsHandler.GetObject(firmwareUpdateState.OID, out locality))
                locality.OnFirmwareUpdatestatusChange(firmwareUpdateState);
        }

        private void UpdateFirmwareUpdatestatusLocalityConnection(FirmwareUpdateState firmwareUpdateState)
        {
            PLLocalityConnection connection;
            if (m_PLObjectsHandler.GetObject(firmwareUpdateState.OID, out connection))
                connection.OnFirmwareUpdatestatusChange(firmwareUpdateState);
        }

        /// <summary>
        /// A found locality that is not a CV72 is skipped silently by the null-conditional call.
        /// </summary>
        private void UpdatePLLocalityIPInfo(ResultDataIPUnitSetup lcInfo)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcInfo.OID, out locality))
                    (locality as PLLocalityCV72)?.OnUpdateLocalityInfo(lcInfo);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality not found {lcInfo.OID}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("PollerObjects::UpdatePLIPLocalityInfo - Exception {0}", e.ToString());
            }
        }
        /// <summary>
        /// This handler and the USB, modem and encryption handlers below share one pattern. The PL
        /// locality with the message's OID receives the result through OnPollingResult, a missing
        /// locality is traced as a warning, and exceptions are caught and traced.
        /// </summary>
        private void UpdatePLLocalityComResult(ResultDataComportLocality lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLLocalLocalityResult - Exception " + e.Message);
            }
        }
        private void UpdatePLLocalityUSBProductInfo(DeviceInfoCV12 lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLUSBLocalityProductInfo - Exception {0}", e.Message);
            }
        }
        private void UpdatePLLocalityUSBDataCounters(ResultDataUSBDataCounters lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLUSBLocalityDataCounters - Exception {0}", e.Message);
            }
        }
        private void UpdatePLLocalityModemInfo(ResultDataModem lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($" Exception {e.Message}"));
            }
        }
        private void UpdatePLLocalityModemDataCounters(ResultDataModemDataCounters lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "PollerObjects::UpdatePLModemLocalityDataCounters - Exception {0}", e.Message);
            }
        }

        /// <summary>
        /// A found connection that is not a CV17 is skipped silently by the null-conditional call.
        /// </summary>
        private void UpdatePLLocalityConnectionIPInfo(ResultDataIPUnitSetup lcInfo)
        {
            try
            {
                PLLocalityConnection connection;
                if (FindPLLocalityConnection(lcInfo.OID, out connection))
                {
                    var c = connection as PLLocalityConnectionCV17;
                    c?.OnUpdateLocalityConnectionInfo(lcInfo);
                }
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality not found {lcInfo.OID}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("PollerObjects::UpdatePLIPLocalityInfo - Exception {0}", e.ToString());
            }
        }

        private void UpdateLocalityEncryptionStatus(ResultDataEncryptionStatus lcData)
        {
            try
            {
                PLLocality locality;
                if (FindPLLocality(lcData.OID, out locality))
                    locality.OnPollingResult(lcData);
                else
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Locality is the wrong type {lcData.OID.ToHex()}"));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception {e.Message}"));
            }
        }


        /// <summary>
        /// IO events are addressed by ControlPointOid, not by the message OID. An unknown control
        /// point is ignored, and exceptions are not caught here.
        /// </summary>
        private void UpdatePLControlpointFromIOEvent(ResultDataIOEvent ioEvent)
        {
            PLControlPoint controlpoint;
            if (FindPLControlpoint(ioEvent.ControlPointOid, out controlpoint))
                controlpoint.OnIOEvent(ioEvent.Input, ioEvent.Output);
        }

        /// <summary>
        /// Before the PL control point handles the result, the message's SetupValues are
        /// overwritten with those of the LD control point of the same OID. If no LD object exists,
        /// the message keeps its own values.
        /// </summary>
        private void UpdatePLControlpointResult(ResultDataControlpoint cpData)
        {
            PLControlPoint controlpoint;
            if (FindPLControlpoint(cpData.OID, out controlpoint))
            {
                var liveDataObject = m_LDObjectsHandler.GetObject<LDControlPoint>(cpData.OID);
                if (liveDataObject != null)
                    cpData.SetupValues = liveDataObject.SetupValues;

                controlpoint.OnPollingResult(cpData);
            }
        }
        /// <summary>
        /// Returns true when a PL object was created or refilled. Null and other LD types, such as
        /// persons and DAS groups, return false and get no PL object.
        /// </summary>
        private bool AddOrUpdatePollerObject(ILDBaseType ldObject)
        {
            bool isDirty = false;
            if (ldObject != null)
            {
                if (ldObject is LDControlPoint)
                    isDirty = AddOrUpdateControlpoint(ldObject as LDControlPoint);
                else if (ldObject is ILocalityLiveData)
                    isDirty = AddOrUpdateLocality(ldObject as ILocalityLiveData);
                else if (ldObject is ILocalityConnectionLiveData)
                    isDirty = AddOrUpdateLocalityConnection(ldObject as ILocalityConnectionLiveData);
            }
            return isDirty;
        }
        /// <summary>
        /// A PL control point is built only when some locality's live data lists this control point
        /// with a positive OID and the security timetables load as ok or empty. Otherwise nothing
        /// is created and false is returned.
        /// </summary>
        private bool AddOrUpdateControlpoint(LDControlPoint controlPoint)
        {
            long localityOid;
            if (controlPoint != null && FindLocalityOidForControlUnit(controlPoint.OID, out localityOid) && localityOid > 0)
            {
                List<SecurityTimetable> securitytimeTables;
                if (m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable.LoadAll(out securitytimeTables).IsOkOrEmptyResult)
                {
                    PLControlPoint plControlPoint;
                    if (FindPLControlpoint(controlPoint.OID, out plControlPoint))
                        plControlPoint.Fill(controlPoint, securitytimeTables, localityOid);
                    else
                    {
                        // New control points start with PollingMethod.ProgrammedDelay and get the
                        // full set of security timetables.
                        plControlPoint = new PLControlPoint(controlPoint, localityOid, PollingMethod.ProgrammedDelay, securitytimeTables);
                        m_PLObjectsHandler.Add(plControlPoint);
                    }
                    // The handler is attached on every update, including when an existing
                    // PLControlPoint is refilled. It is detached first, so a repeated update of
                    // the same control point keeps a single subscription.
                    plControlPoint.DataDirty -= OnControlPointDataDirty;
                    plControlPoint.DataDirty += OnControlPointDataDirty;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An existing PL locality is refilled in place only if it is one of the four known
        /// subclasses and its ConnectionType still equals the new setup's. In any other case,
        /// including a missing one, AddLiveData removes it and builds a new one, so a changed
        /// connection type can yield a different PL subclass.
        /// </summary>
        private bool AddOrUpdateLocality(ILocalityLiveData newLocality)
        {
            if (newLocality == null)
                return false;
            PLLocality oldLocality;
            bool decideOnLocalityConstruction = FindPLLocality(newLocality.OID, out oldLocality);

            // When no PL locality was found, oldLocality is null, no `is` test matches and the
            // flag becomes false. `&=` keeps a false lookup result false.
            if (oldLocality is PLLocalityCV72 || oldLocality is PLLocalityCV12 || oldLocality is PLLocalityCV10 || oldLocality is PLLocalityHayesModem)
                decideOnLocalityConstruction &= oldLocality.ConnectionType == newLocality.Locality.ConnectionSetup.ConnectionType;
            else
                decideOnLocalityConstruction = false;

            if (decideOnLocalityConstruction)
            {
                // Each cast calls the Fill of that concrete subclass.
                if (oldLocality is PLLocalityCV72)
                    (oldLocality as PLLocalityCV72).Fill(newLocality);
                else if (oldLocality is PLLocalityCV12)
                    (oldLocality as PLLocalityCV12).Fill(newLocality);
                else if (oldLocality is PLLocalityCV10)
                    (oldLocality as PLLocalityCV10).Fill(newLocality);
                else if (oldLocality is PLLocalityHayesModem)
                    (oldLocality as PLLocalityHayesModem).Fill(newLocality);
                else
                    oldLocality.Fill(newLocality);
            }
            else
                AddLiveData(newLocality);
            return true;
        }
        /// <summary>
        /// Unlike localities, an existing PL connection is always refilled in place without a type
        /// check. Only a missing one is built through the factory.
        /// </summary>
        private bool AddOrUpdateLocalityConnection(ILocalityConnectionLiveData newLocalityConnection)
        {
            if (newLocalityConnection == null)
                return false;
            PLLocalityConnection oldLocalityConnection;
            if (FindPLLocalityConnection(newLocalityConnection.OID, out oldLocalityConnection))
            {
                if (oldLocalityConnection is PLLocalityConnectionHayesModem)
                    (oldLocalityConnection as PLLocalityConnectionHayesModem).Fill(newLocalityConnection);
                else if (oldLocalityConnection is PLLocalityConnectionCV17)
                    (oldLocalityConnection as PLLocalityConnectionCV17).Fill(newLocalityConnection);
                else
                    oldLocalityConnection.Fill(newLocalityConnection);
            }
            else
                AddLiveData(newLocalityConnection);
            return true;
        }
        /// <summary>
        /// Scans every locality's control point list. If several localities list the control point,
        /// the last one enumerated supplies the OID. If none does, the result is false and the OID
        /// is 0.
        /// </summary>
        private bool FindLocalityOidForControlUnit(long oid, out long localityOid)
        {
            bool result = false;
            localityOid = 0;
            foreach (var liveData in LiveData.Where(liveData => liveData.Locality.ControlPoints.Any(c => c.OID == oid)))
            {
                localityOid = liveData.OID;
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Removing first keeps a single PL object per OID. The modem test runs before the
        /// connection-method tests, so a modem locality becomes a Hayes modem whatever its method.
        /// Otherwise IP gives CV72, USB gives CV12, and anything else gives CV10.
        /// </summary>
        private void AddLiveData(ILocalityLiveData liveData)
        {
            RemovePLLocality(liveData);
            if (liveData.Locality.IsModem())
                AddPLModemLocality(liveData);
            else if (liveData.Locality.ConnectionSetup.ConnectionMethod == LocalityConnectionMethod.Ip)
                AddPLIPLocality(liveData);
            else if (liveData.Locality.ConnectionSetup.ConnectionMethod == LocalityConnectionMethod.Usb)
                AddPLUSBLocality(liveData);
            else
                AddPLLocality(liveData);
        }
        private void RemovePLLocality(ILocalityLiveData liveData)
        {
            m_PLObjectsHandler.Remove(liveData.OID);
        }
        private void AddPLLocality(ILocalityLiveData liveData)
        {
            m_PLObjectsHandler.Add(new PLLocalityCV10(liveData));
        }
        private void AddPLUSBLocality(ILocalityLiveData liveData)
        {
            m_PLObjectsHandler.Add(new PLLocalityCV12(liveData));
        }
        private void AddPLIPLocality(ILocalityLiveData liveData)
        {
            m_PLObjectsHandler.Add(new PLLocalityCV72(liveData));
        }
        private void AddPLModemLocality(ILocalityLiveData liveData)
        {
            m_PLObjectsHandler.Add(new PLLocalityHayesModem(liveData));
        }
        /// <summary>
        /// Removes any PL connection under the same OID, then lets the factory choose the concrete
        /// PLLocalityConnection subclass for this live data.
        /// </summary>
        private void AddLiveData(ILocalityConnectionLiveData liveData)
        {
            RemovePLLocalityConnection(liveData.OID);
            PLLocalityConnectionFactory connectionFactory = new PLLocalityConnectionFactory(liveData);
            AddPLLocalityConnection(connectionFactory.GetPLLocalityConnection());
        }
        private void AddPLLocalityConnection(PLLocalityConnection connection)
        {
            m_PLObjectsHandler.Add(connection);
        }
        private void RemovePLLocalityConnection(long oid)
        {
            m_PLObjectsHandler.Remove(oid);
        }
        /// <summary>
        /// For a locality or control point, the current LD object is re-read by OID and pushed
        /// through AddOrUpdatePollerObject; if the lookup fails, updatedObject stays null and
        /// nothing happens. A timetable change reloads all security timetables and hands them to
        /// every PL control point. Other object types are ignored.
        /// </summary>
        private void UpdateChangedPollerObject(ObjectChanged objectChanged)
        {
            ILDBaseType updatedObject = null;
            UniLockObjectType changedObjectType = UniLockOID.GetTypeFromOID(objectChanged.OID);
            switch (changedObjectType)
            {
                case UniLockObjectType.LcLocality: ILocalityLiveData locality; FindLocalityLiveData(objectChanged.OID, out locality); updatedObject = locality; break;
                case UniLockObjectType.LcControlPoint: LDControlPoint controlPoint; FindControlPoint(objectChanged.OID, out controlPoint); updatedObject = controlPoint; break;
                case UniLockObjectType.InfTimetable:
                    List<SecurityTimetable> securitytimeTables;
                    if (m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable.LoadAll(out securitytimeTables).IsOkOrEmptyResult)
                    {
                        foreach (var plControlpoint in PLControlpoints)
                        {
                            plControlpoint.OnUpdateSpecialTables(securitytimeTables);
                        }
                    }
                    break;

            }
            if (updatedObject != null)
                AddOrUpdatePollerObject(updatedObject);
        }
        /// <summary>
        /// Works for any PL object kind; an OID that is missing or not a PLPollerObject is ignored.
        /// </summary>
        private void UpdateOnlineStatus(ObjectOnlineStatus onlineStatus)
        {
            IUniLockObject updatedObject;
            GetPollerObject(onlineStatus.ObjectOID, out updatedObject);
            if (updatedObject != null && updatedObject is PLPollerObject)
                ((PLPollerObject)updatedObject).OnUpdateStatus(onlineStatus);
        }
        /// <summary>
        /// The Find result is not checked; the null test on locality decides instead.
        /// </summary>
        private void UpdatePollingTimeStatus(PollingTimeStatus pollingTimeStatus)
        {
            PLLocality locality;
            FindPLLocality(pollingTimeStatus.OID, out locality);
            if (locality != null)
                locality.OnPollingTimeUpdated(pollingTimeStatus);
        }
        /// <summary>
        /// The OID type decides which PL objects hear the event. A control point event goes to its
        /// parent locality and grandparent connection, a locality event goes to itself and its
        /// parent connection, and a connection event goes only to itself.
        /// </summary>
        private void UpdateLogEventString(LogEventString logEventString)
        {
            switch (UniLockOID.GetTypeFromOID(logEventString.ObjectOID))
            {
                case UniLockObjectType.LcControlPoint:
                    // For events that belongs to a controlpoint, we need to inform both the current locality and locality connection 
                    // using it. The current locality might not be the locality responsible of polling the data, and needs the information
                    // to show on the information window when it is polling a foreign controlpoint.
                    UpdateEventLogStringLocality(logEventString, logEventString.ParentOID);
                    UpdateEventLogStringLocalityConnection(logEventString, logEventString.GrandParentOID);
                    break;
                case UniLockObjectType.LcLocality:
                    // For events that belongs to localities, we need to inform both the current locality and locality connection
                    // using it. The current connection might not be the connection normally used to poll the data.
                    UpdateEventLogStringLocality(logEventString, logEventString.ObjectOID);
                    UpdateEventLogStringLocalityConnection(logEventString, logEventString.ParentOID);
                    break;
                case UniLockObjectType.LcLocalityConnection:
                    UpdateEventLogStringLocalityConnection(logEventString, logEventString.ObjectOID);
                    break;
            }
        }
        private void UpdateEventLogStringLocalityConnection(LogEventString logEventString, long localityConnectionOID)
        {
            PLLocalityConnection locality;
            if (FindPLLocalityConnection(localityConnectionOID, out locality))
                locality.OnLogEventString(logEventString);
        }
        private void UpdateEventLogStringLocality(LogEventString logEventString, long localityOID)
        {
            PLLocality locality;
            if (FindPLLocality(localityOID, out locality))
                locality.OnLogEventString(logEventString);
        }
        /// <summary>
        /// Catches everything from the worker, including the ArgumentOutOfRangeException it throws
        /// for an unknown event ID, and traces only the message.
        /// </summary>
        private void UpdatePollingEvent(PollingEvent newPollingEvent)
        {
            try
            {
                UpdatePollingEvent_exe(newPollingEvent);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {e.Message}"));
            }
        }
        /// <summary>
        /// The object name is resolved once from the LD store and used as the event's object name;
        /// GetEventDescription looks it up again for the text.
        /// </summary>
        private void UpdatePollingEvent_exe(PollingEvent newPollingEvent)
        {
            long localityOID = 0;
            long localityConnectionOID = 0;
            var objectName = GetObjectName(newPollingEvent.ObjectOID);

            switch ((PollerEventNumber)newPollingEvent.EventID)
            {
                // These events are expected on control points, with the parent being the locality
                // and the grandparent the connection. For another object type, both OIDs stay 0
                // after the warning and processing continues with lookups for OID 0.
                case PollerEventNumber.IDLE:
                case PollerEventNumber.POLLING:
                    if (UniLockOID.GetTypeFromOID(newPollingEvent.ObjectOID) == UniLockObjectType.LcControlPoint)
                    {
                        localityOID = newPollingEvent.ParentOID;
                        localityConnectionOID = newPollingEvent.GrandParentOID;
                    }
                    else
                        SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"updateNotifyType not correct: Expected: {UniLockObjectType.LcControlPoint}, Actual: {UniLockOID.GetTypeFromOID(newPollingEvent.ObjectOID)}"));
                    break;

                // These events are addressed to the locality itself, and its parent OID is the
                // connection.
                case PollerEventNumber.PRINT_REPORT:
                case PollerEventNumber.FIRMWARE_UPDATE:
                case PollerEventNumber.UTC_TIME_UPDATE:
                case PollerEventNumber.CANCEL_STATE:
                case PollerEventNumber.LOCAL_TIME_UPDATE:
                    localityOID = newPollingEvent.ObjectOID;
                    localityConnectionOID = newPollingEvent.ParentOID;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"PollerObjects::UpdatePollingEvent_exe  EventID = {newPollingEvent.EventID}");
            }

            // The same PLPollingEvent instance is delivered to both the locality and the
            // connection, each only if found.
            PLPollingEvent pollEvent = new PLPollingEvent(newPollingEvent, objectName, GetEventDescription(newPollingEvent));
            PLLocality locality;
            if (FindPLLocality(localityOID, out locality))
                locality.OnPollingEvent(pollEvent);
            PLLocalityConnection connection;
            if (FindPLLocalityConnection(localityConnectionOID, out connection))
                connection.OnPollingEvent(pollEvent);
        }
        /// <summary>
        /// Builds the text from the event number and the object's LD name, which is empty if the
        /// OID is unknown.
        /// </summary>
        private string GetEventDescription(PollingEvent pollerEvent)
        {
            return LogUtils.GetEventText((PollerEventNumber)pollerEvent.EventID, GetObjectName(pollerEvent.ObjectOID));
        }
        private void GetPollerObject(long oid, out IUniLockObject updatedObject)
        {
            updatedObject = m_PLObjectsHandler.GetObject(oid);
        }
        /// <summary>
        /// Raised by a PL control point when its data becomes dirty. All security timetables are
        /// reloaded from the database and handed to that one control point only.
        /// </summary>
        private void OnControlPointDataDirty(long oid)
        {
            PLPollerObject pollerObject;
            if (LoadPollerObject(oid, out pollerObject))
            {
                var plControl = pollerObject as PLControlPoint;
                List<SecurityTimetable> securitytimeTables;
                if (plControl != null && m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable.LoadAll(out securitytimeTables).IsOkOrEmptyResult)
                {
                    plControl.OnUpdateSpecialTables(securitytimeTables);
                }
            }
        }
        /// <summary>
        /// The order matters. The LD object is stored first, then a control point is linked into
        /// its locality's list, and only then is the PL object built. AddOrUpdateControlpoint finds
        /// the locality by searching those lists, so an unlinked control point would get no PL
        /// object. A locality must therefore already be present before its control points arrive.
        /// </summary>
        private void AddLDObject(object newObject)
        {
            m_LDObjectsHandler.Add(newObject as IUniLockObject);

            var ldBaseType = newObject as ILDBaseType;
            if (ldBaseType != null)
            {
                // The decision uses the type encoded in the OID, not the runtime type.
                if (UniLockOID.GetTypeFromOID(ldBaseType.OID) == UniLockObjectType.LcControlPoint)
                    AddControlpointToLocality(newObject as LDControlPoint);
                AddOrUpdatePollerObject(newObject as ILDBaseType); //Only unilock objects
            }
        }
        /// <summary>
        /// Swaps the locality's entry that has this control point's OID for the new instance. If
        /// the locality is not loaded, a warning is traced and nothing is linked.
        /// </summary>
        private void AddControlpointToLocality(LDControlPoint controlpoint)
        {
            ILocalityLiveData liveData;
            if (FindLocalityLiveData(controlpoint.LocalityOID, out liveData))
            {
                var oldControlpoint = liveData.Locality.ControlPoints.SingleOrDefault(cp => cp.OID == controlpoint.OID);
                // Nothing is replaced when the stored entry is this very object.
                if (controlpoint != oldControlpoint)
                {
                    liveData.Locality.ControlPoints.Remove(oldControlpoint, false);
                    liveData.Locality.ControlPoints.Add(controlpoint, false);
                }
            }
            else
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Unable to find locality (OID={controlpoint.LocalityOID}) for ControlUnit '{controlpoint.Name}'");
        }
        /// <summary>
        /// Both overloads remove the OID from the LD and PL stores together, so the paired objects
        /// disappear at the same time.
        /// </summary>
        private void Remove(uint oid)
        {
            m_LDObjectsHandler.Remove(oid);
            m_PLObjectsHandler.Remove(oid);
        }
        private void Remove(long oid)
        {
            m_LDObjectsHandler.Remove(oid);
            m_PLObjectsHandler.Remove(oid);
        }
    }
}
