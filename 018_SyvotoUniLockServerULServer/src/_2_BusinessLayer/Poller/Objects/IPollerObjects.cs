/*
 * Declares the in-memory store of poller objects: control points, persons, locality and connection
 * live data, polling threads, and the machine, poller status and environment records. Objects
 * enter and leave through object-typed Add and Remove, and client messages update them. Lookups
 * are mostly Find methods keyed by OID, LID or key code, each returning a bool with the result in
 * an out parameter. The store extends IPollerObjectsChanged and IControlUnitContainer, and can be
 * cleared as a whole or one list at a time.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface IPollerObjects : IPollerObjectsChanged, IControlUnitContainer
    {
        IEnumerable<PLControlPoint> PLControlpoints { get; }
        IEnumerable<KeyValuePair<long, LDPerson>> PersonList { get; }
        IEnumerable<ILocalityLiveData> LiveData { get; }
        IEnumerable<ILocalityConnectionLiveData> LocalityConnectionLiveData { get; }
        ThreadListContainer ThreadList { get; }
        int TotalObjectCount { get; }

        dbMachineInfo MachineInfo { get; set; }
        dbPollerStatus PollerStatus { get; set; }
        dbIndstillingsOmgivelse ProgramEnvironment { get; set; }
        bool DatabaseChanged { get; set; }

        /// <summary>
        /// Typed as object, so the compiler cannot check which kinds are accepted; the
        /// implementation decides.
        /// </summary>
        void Add(object newObject);

        void Remove(object removeObject);

        void UpdatePollerObject(IPollerEventDataContainer clientMessage);

        void Clear();

        /// <summary>
        /// ClearPersonList and ClearThreadList each target one list, beside the general Clear.
        /// </summary>
        void ClearPersonList();

        void ClearThreadList();

        bool FindPLControlpoint(long oid, out PLControlPoint controlPoint);
        bool FindPLControlpointFromLID(ushort lid, out PLControlPoint controlPoint);
        bool FindPLLocality(long oid, out PLLocality locality);
        bool FindPLLocalityConnection(long oid, out PLLocalityConnection locality);
        bool FindControlPoint(long controlPointOid, out LDControlPoint controlPoint);
        bool FindControlpointFromLID(ushort controlpointLid, out LDControlPoint controlpoint);
        /// <summary>Locate the DAS group in the list of known ones</summary>
        /// <param name="oid">The DAS Group OID</param>
        /// <param name="dasGroup">The DAS group found or null</param>
        /// <returns>true if the DAS group is found</returns>
        bool FindDASGroup(long oid, out dbDASGroup dasGroup);
        /// <summary>Locate the locality in the list of known ones</summary>
        /// <param name="localityOid"></param>
        /// <param name="locality"></param>
        /// <returns>true if the locality is found</returns>
        bool FindLocalityLiveData(long localityOid, out ILocalityLiveData locality);
        bool FindLocalityConnectionLiveData(long localityConnectionOid, out ILocalityConnectionLiveData locality);
        bool FindPerson(long personOid, out LDPerson person);
        bool FindPersonFromKeyCode(uint keyCode, out LDPerson person);
        /// <summary>
        /// Keyed by locality connection OID; FindThreadForLocality below finds the thread from a
        /// locality OID instead.
        /// </summary>
        bool FindThread(Int64 localityConnectionOid, out PollerThreadBase thread);
        bool FindThreadForLocality(long localityOid, out PollerThreadBase thread);
        /// <summary>
        /// Loads any poller object by OID into a PLPollerObject, with the same bool-and-out shape
        /// as the Find methods.
        /// </summary>
        bool LoadPollerObject(Int64 oid, out PLPollerObject pollerObject);
        /// <summary>Create a list of all known tree nodes</summary>
        /// <param name="treeNodeInfoList">A list of all known nodes</param>
        /// <returns>true for success</returns>
        bool LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeNodeInfoList);
        bool IsPersonListEmpty();
        /// <summary>
        /// Selects a time-limited thread by connection type and port number and returns it
        /// directly, with no found flag.
        /// </summary>
        PollerThreadTimeLimited GetTimeLimitedPollerThread(LocalityConnectionType connectionMetode, byte portNumber);
        bool GetTimePolledLocalityConnectionPolling(long localityConnectionOid);
        /// <summary>
        /// Receives the thread that has ended.
        /// </summary>
        void ThreadEnded(PollerThreadBase pollerThread);

        Boolean FindTimeTable(Int64 oid, out Timetable timetable);
    }
}
