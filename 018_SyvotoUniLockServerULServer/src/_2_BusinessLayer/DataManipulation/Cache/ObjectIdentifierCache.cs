/*
 * Keeps a process-wide lookup from each object type's Guid and its long Oid to the same
 * ObjectIdentifiers entry. The entries are loaded from IGeneralObjectManipulator and reloaded per
 * type once they are more than 30 minutes old. Every lookup first asks IsRefreshDue, and when a
 * reload is due, RefreshObjectIdentifierList picks the type's pair of static maps and
 * UpdateCollection loads them under a lock and swaps in new maps. A type is forced stale in two
 * ways: an ObjectChanged message passing through the server-to-client handler back-dates its
 * import time, and the global clear event replaces every map and the timestamp table with empty
 * ones. All maps are static and shared by every instance; an instance only supplies the loader and
 * the poller objects used to rename gateway connectors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses;
using ResponseContent = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{


    public class ObjectIdentifierCache : IObjectIdentifierCache
    {
        /// <summary>
        /// Time of the last load per object type, read by IsRefreshDue. A type with no entry, or
        /// one back-dated by RefreshObjectType, counts as due. A global clear replaces this table
        /// with an empty one.
        /// </summary>
        private static ConcurrentDictionary<UniLockObjectType, DateTime> _lastImportDictionary = new ConcurrentDictionary<UniLockObjectType, DateTime>();

        #region Area Caches

        /// <summary>
        /// Each object type below has a Guid-keyed map and an Oid-keyed map that UpdateCollection
        /// fills from the same list, so both hold the same entries unless a repeated key made
        /// TryAdd skip one. The fields are not readonly because reloads and clears assign new
        /// instances instead of changing these.
        /// </summary>
        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _areaGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _areaOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region ControlPoint Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _controlPointGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _controlPointOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region DASGroup Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _dasGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _dasGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region Gateway Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _gatewayGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _gatewayOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region GatewayConnector Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _gatewayConnectorGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _gatewayConnectorOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region PersonGroup Caches


        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _personGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _personGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region Person Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _personGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _personOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region SecurityLevelTimetable Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _securityLevelTimetableGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _securityLevelTimetableOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region SharedException Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _sharedExceptionGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _sharedExceptionOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region Timetable Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _timetableGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _timetableOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region Operator Caches

        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _operatorGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _operatorOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region OperatorGroup Caches


        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _operatorGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _operatorGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion

        #region SpecialDayCalender Caches


        private static ConcurrentDictionary<Guid, ObjectIdentifiers> _specialDayCalenderGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

        private static ConcurrentDictionary<long, ObjectIdentifiers> _specialDayCalenderOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

        #endregion SpecialDayCalender Caches


        /// <summary>
        /// Age, in minutes, after which a type's maps are reloaded. Storing a time of this many
        /// minutes plus one in the past is how the code marks a type as due at once.
        /// </summary>
        private const double RefreshTimeOutMinutes = 30;
        private readonly IGeneralObjectManipulator m_GeneralManipulator;
        /// <summary>
        /// Its Value is read only in the GatewayConnector branch of UpdateCollection, so the poller
        /// objects are resolved on the first connector load.
        /// </summary>
        private readonly Lazy<IPollerObjects> m_PollerObjects;

        #region Cache

        /// <summary>
        /// The clear handler is static and registered here, so it is attached once however many
        /// instances are created.
        /// </summary>
        static ObjectIdentifierCache()
        {
            GlobalCacheHandle.Clear += OnClearCache;
        }

        /// <summary>
        /// Each instance attaches its own handler to SendingMessage, so ObjectChanged notifications
        /// sent to clients also mark the matching cached type as stale.
        /// </summary>
        public ObjectIdentifierCache(IGeneralObjectManipulator generalManipulator, Lazy<IPollerObjects> pollerObjects, IServerToClientMessageHandler serverToClient)
        {
            m_GeneralManipulator = generalManipulator;
            m_PollerObjects = pollerObjects;
            serverToClient.SendingMessage += ServerToClientOnSendingMessage;
        }


        /// <summary>
        /// Assigns fresh empty maps instead of clearing the old ones. Because the timestamp table
        /// is emptied too, the next lookup of any type finds no import time and reloads that type
        /// from the manipulator.
        /// </summary>
        private static void OnClearCache()
        {
            _lastImportDictionary = new ConcurrentDictionary<UniLockObjectType, DateTime>();

            #region Area Caches
            _areaGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _areaOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion


            #region ControlPoint Caches

            _controlPointGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _controlPointOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region DASGroup Caches
            _dasGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _dasGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region Gateway Caches

            _gatewayGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _gatewayOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

            #endregion


            #region GatewayConnector Caches

            _gatewayConnectorGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _gatewayConnectorOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region PersonGroup Caches

            _personGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _personGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region Person Caches

            _personGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();
            _personOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region SecurityLevelTimetable Caches

            _securityLevelTimetableGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _securityLevelTimetableOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region SharedException Caches

            _sharedExceptionGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();
            _sharedExceptionOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

            #endregion

            #region Timetable Caches

            _timetableGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _timetableOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region Operator Caches

            _operatorGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _operatorOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion

            #region OperatorGroup Caches

            _operatorGroupGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _operatorGroupOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();
            #endregion


            #region SpecialDayCalender Caches

            _specialDayCalenderGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();

            _specialDayCalenderOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

            #endregion




        }
        #endregion
        /// <summary>
        /// Sets the import time to 31 minutes ago, so the next IsRefreshDue sees 31 &gt; 30 and
        /// reloads. AddOrUpdate writes the same back-dated value whether or not the type was
        /// already present.
        /// </summary>
        private static void RefreshObjectType(UniLockObjectType objType)
        {
            _lastImportDictionary.AddOrUpdate(objType, DateTime.Now.Subtract(TimeSpan.FromMinutes(RefreshTimeOutMinutes + 1)), (type, time) => DateTime.Now.Subtract(TimeSpan.FromMinutes(RefreshTimeOutMinutes + 1)));
        }

        /// <summary>
        /// Returns the values of the type's Guid map, one entry per distinct Guid. OperatorRights
        /// and any unlisted type return null.
        /// </summary>
        private IEnumerable<ObjectIdentifiers> ObjectIdentifierList(UniLockObjectType objectType)
        {
            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    return _controlPointGuidDictionary.Values.Clone();

                case UniLockObjectType.Gateway:
                    return _gatewayGuidDictionary.Values.Clone();

                case UniLockObjectType.GatewayConnector:
                    return _gatewayConnectorGuidDictionary.Values.Clone();

                case UniLockObjectType.TimeTable:
                    return _timetableGuidDictionary.Values.Clone();

                case UniLockObjectType.SecurityLevelTimetable:
                    return _securityLevelTimetableGuidDictionary.Values.Clone();

                case UniLockObjectType.SharedException:
                    return _sharedExceptionGuidDictionary.Values.Clone();

                case UniLockObjectType.Person:
                    return _personGuidDictionary.Values.Clone();

                case UniLockObjectType.PersonGroup:
                    return _personGroupGuidDictionary.Values.Clone();

                case UniLockObjectType.Operator:
                    return _operatorGuidDictionary.Values.Clone();

                case UniLockObjectType.SpecialDay:
                    return _specialDayCalenderGuidDictionary.Values.Clone();

                case UniLockObjectType.AccessGroup:
                    return _dasGroupGuidDictionary.Values.Clone();

                case UniLockObjectType.OperatorGroup:
                    return _operatorGroupGuidDictionary.Values.Clone();

                case UniLockObjectType.OperatorRights:
                    break;

                case UniLockObjectType.Area:
                    return _areaGuidDictionary.Values.Clone();

                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Maps an object type to its pair of static fields and passes them by ref so
        /// UpdateCollection can replace them. OperatorRights and unlisted types have no maps, and
        /// nothing is loaded for them.
        /// </summary>
        private void RefreshObjectIdentifierList(UniLockObjectType objectType)
        {
            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    UpdateCollection(objectType, ref _controlPointGuidDictionary, ref _controlPointOidDictionary);
                    break;

                case UniLockObjectType.Gateway:
                    UpdateCollection(objectType, ref _gatewayGuidDictionary, ref _gatewayOidDictionary);
                    break;

                case UniLockObjectType.GatewayConnector:
                    UpdateCollection(objectType, ref _gatewayConnectorGuidDictionary, ref _gatewayConnectorOidDictionary);
                    break;

                case UniLockObjectType.TimeTable:
                    UpdateCollection(objectType, ref _timetableGuidDictionary, ref _timetableOidDictionary);
                    break;

                case UniLockObjectType.SecurityLevelTimetable:
                    UpdateCollection(objectType, ref _securityLevelTimetableGuidDictionary, ref _securityLevelTimetableOidDictionary);
                    break;

                case UniLockObjectType.SharedException:
                    UpdateCollection(objectType, ref _sharedExceptionGuidDictionary, ref _sharedExceptionOidDictionary);
                    break;

                case UniLockObjectType.Person:
                    UpdateCollection(objectType, ref _personGuidDictionary, ref _personOidDictionary);
                    break;

                case UniLockObjectType.PersonGroup:
                    UpdateCollection(objectType, ref _personGroupGuidDictionary, ref _personGroupOidDictionary);
                    break;

                case UniLockObjectType.Operator:
                    UpdateCollection(objectType, ref _operatorGuidDictionary, ref _operatorOidDictionary);
                    break;

                case UniLockObjectType.SpecialDay:
                    UpdateCollection(objectType, ref _specialDayCalenderGuidDictionary, ref _specialDayCalenderOidDictionary);
                    break;

                case UniLockObjectType.AccessGroup:
                    UpdateCollection(objectType, ref _dasGroupGuidDictionary, ref _dasGroupOidDictionary);
                    break;

                case UniLockObjectType.OperatorGroup:
                    UpdateCollection(objectType, ref _operatorGroupGuidDictionary, ref _operatorGroupOidDictionary);
                    break;

                case UniLockObjectType.OperatorRights:
                    break;

                case UniLockObjectType.Area:
                    UpdateCollection(objectType, ref _areaGuidDictionary, ref _areaOidDictionary);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads one type. Both current maps are locked, the due check is repeated, and the
        /// identifiers are fetched. Gateway connector names are then patched, and new maps built
        /// from the named entries replace the fields through the ref parameters.
        /// </summary>
        private void UpdateCollection(UniLockObjectType objectType, ref ConcurrentDictionary<Guid, ObjectIdentifiers> guidDictionary, ref ConcurrentDictionary<long, ObjectIdentifiers> oidDictionary)
        {
            // The current instances are kept in locals because the ref parameters are reassigned
            // below; Monitor.Exit must release the same objects that Monitor.Enter locked.
            var guidLock = guidDictionary;
            var oidLock = oidDictionary;
            try
            {
                // Locks are taken on the Guid map first, then on the Oid map, and released in
                // reverse order in the finally block.
                Monitor.Enter(guidLock);
                Monitor.Enter(oidLock);
                // Checked again under the lock because callers test IsRefreshDue before calling,
                // so two threads can both get here. A caller that arrives after the first has
                // stamped the time finds the type not due and returns without loading.
                if (IsRefreshDue(objectType))
                {
                    // The time is stamped before the fetch. If the fetch throws, the type is still
                    // not reloaded until the timeout passes again or RefreshObjectType back-dates
                    // it.
                    _lastImportDictionary.AddOrUpdate(objectType, DateTime.Now, (type, time) => DateTime.Now);

                    // Because the time was already stamped, other threads checking this type
                    // during the fetch see it as not due and read the current maps. Those maps
                    // still hold the previous contents, which are empty on a first load.
                    m_GeneralManipulator.GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> objectIdentifiers, objectType);

                    var list = objectIdentifiers.ToList();
                    // Gateway connectors take their name from the poller's locality connection
                    // with the same Oid when one is found; otherwise the loaded name is kept.
                    if (objectType == UniLockObjectType.GatewayConnector)
                        for (int i = 0; i < list.Count; i++)
                        {
                            var item = list[i];
                            if (m_PollerObjects.Value.FindPLLocalityConnection(item.Oid, out PLLocalityConnection connection))
                                item.Name = connection.Name;

                            // The possibly renamed item is stored back into the list before the
                            // maps are built from it.
                            list[i] = item;
                        }

                    // The maps are replaced by newly filled ones rather than merged, so objects deleted in
                    // the database drop out of the cache on the next reload.
                    var newGuidDictionary = new ConcurrentDictionary<Guid, ObjectIdentifiers>();
                    var newOidDictionary = new ConcurrentDictionary<long, ObjectIdentifiers>();

                    // Entries whose name is null, empty or whitespace are left out of both maps,
                    // so lookups for them fail as if the object did not exist. For connectors this
                    // check runs after renaming.
                    foreach (var objectIdentifier in list.Where(x => !string.IsNullOrWhiteSpace(x.Name)))
                    {
                        // TryAdd keeps the first entry for a repeated Guid or Oid and skips later
                        // ones, so the two maps can differ in size when keys repeat.
                        newGuidDictionary.TryAdd(objectIdentifier.Guid, objectIdentifier);
                        newOidDictionary.TryAdd(objectIdentifier.Oid, objectIdentifier);
                    }

                    // Writing through ref replaces the static fields. A reader that already
                    // fetched the old map reference keeps using the old map until it returns.
                    guidDictionary = newGuidDictionary;
                    oidDictionary = newOidDictionary;
                }
            }
            catch (Exception e)
            {
                // Failures are traced and not rethrown. If the failure happens before the maps are
                // replaced, callers keep seeing the previous contents.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
            finally
            {
                Monitor.Exit(oidLock);
                Monitor.Exit(guidLock);
            }
        }

        /// <summary>
        /// Builds, but does not throw, a NotFound exception. Its Data carries the type, the id as
        /// text, the NotFound error code and Handled set to true for whoever catches it. Without a
        /// type, the message names Unknown.
        /// </summary>
        private ObjectNotFoundException GetObjectNotFound(object id, UniLockObjectType objectType = UniLockObjectType.Unknown)
        {
            return new ObjectNotFoundException($"The {objectType} with id '{id}' could not be found")
            {
                Data =
				{
					{"Type", objectType},
					{"Id", id.ToString() },
					{"ErrorCode", ResponseContent.ErrorCodes.NotFound },
					{"Handled", true }
				}
            };
        }

        /// <summary>
        /// Runs for every message sent to clients, but only ObjectChanged containers mark a type
        /// stale. A Gateway change also marks GatewayConnector, so connector entries reload along
        /// with gateways.
        /// </summary>
        private void ServerToClientOnSendingMessage(IPollerEventDataContainer obj)
        {
            if (obj is ObjectChanged container)
            {
                RefreshObjectType(container.ObjectType);

                if (container.ObjectType == UniLockObjectType.Gateway)
                    RefreshObjectType(UniLockObjectType.GatewayConnector);
            }
        }

        /// <summary>
        /// Throwing form of the Guid lookup. A miss, a type without maps, or an empty map after a
        /// failed load all end in ObjectNotFoundException.
        /// </summary>
        public ObjectIdentifiers GetById(UniLockObjectType objectType, Guid id)
        {
            if (TryGetById(objectType, id, out ObjectIdentifiers identifier))
                return identifier;

            throw GetObjectNotFound(id, objectType);
        }

        /// <summary>
        /// Same as the Guid overload, but searches the type's Oid map.
        /// </summary>
        public ObjectIdentifiers GetById(UniLockObjectType objectType, long id)
        {
            if (TryGetById(objectType, id, out ObjectIdentifiers identifier))
                return identifier;

            throw GetObjectNotFound(id, objectType);
        }

        /// <summary>
        /// Returns the Oid for a Guid. When throwNotFound is false, a miss returns 0 instead of
        /// throwing, so callers must read 0 as not found.
        /// </summary>
        public long FromGuidToOid(Guid guid, UniLockObjectType objectType, bool throwNotFound = true)
        {
            if (TryGetById(objectType, guid, out ObjectIdentifiers identifier))
                return identifier.Oid;
            if (throwNotFound)
                throw GetObjectNotFound(guid, objectType);

            return 0;
        }

        public long FromGuidToOid(Guid guid, UniLockObjectType? objectType, bool throwNotFound = true)
        {
            // A null type becomes Unknown, which no map matches, so the call ends in a not-found
            // exception, or in 0 when throwNotFound is false.
            UniLockObjectType type = objectType ?? UniLockObjectType.Unknown;
            if (TryGetById(type, guid, out ObjectIdentifiers identifier))
                return identifier.Oid;
            if (throwNotFound)
                throw GetObjectNotFound(guid, type);

            return 0;
        }

        public Guid FromOidToGuid(long oid, UniLockObjectType objectType)
        {
            // Any oid of 4 or less, including zero and negatives, returns Guid.Empty without a
            // refresh check or lookup.
            if (oid <= 4)
                return Guid.Empty;

            // A miss also yields Guid.Empty; this method never throws for a missing object.
            return TryGetById(objectType, oid, out ObjectIdentifiers identifier) ? identifier.Guid : Guid.Empty;
        }

        public Guid FromOidToGuid(long oid)
        {
            // The type is derived from the oid by UniLockOID. If that type has no maps, the
            // overload's lookup fails and the result is Guid.Empty.
            UniLockObjectType type = UniLockOID.GetTypeFromOID(oid);
            return FromOidToGuid(oid, type);
        }

        public ObjectIdentifiers GetObjectIdentifier(long oid)
        {
            UniLockObjectType type = UniLockOID.GetTypeFromOID(oid);

            // When the oid yields Unknown, null is returned and the lookup, with its refresh
            // check, is skipped.
            if (type != UniLockObjectType.Unknown)
                return GetObjectIdentifier(oid, type);

            return null;
        }

        public ObjectIdentifiers GetObjectIdentifier(long oid, UniLockObjectType type)
        {
            // Returns null on a miss, although TryGetById itself hands out an empty
            // ObjectIdentifiers in that case.
            return TryGetById(type, oid, out ObjectIdentifiers identifier) ? identifier : null;
        }

        public ObjectIdentifiers GetObjectIdentifier(Guid id, UniLockObjectType type)
        {
            return TryGetById(type, id, out ObjectIdentifiers identifier) ? identifier : null;
        }


        /// <summary>
        /// Refreshes the type if due, then returns its Guid-map values. The result is null for
        /// OperatorRights and unlisted types, and empty for a type whose load failed or found
        /// nothing.
        /// </summary>
        public IEnumerable<ObjectIdentifiers> GetObjectIdentifierList(UniLockObjectType objectType)
        {
            if (IsRefreshDue(objectType))
                RefreshObjectIdentifierList(objectType);

            return ObjectIdentifierList(objectType);
        }

        private bool IsRefreshDue(UniLockObjectType objectType)
        {
            var now = DateTime.Now;
            // The minutes elapsed since the stored import time must exceed 30. A type never loaded
            // gets a time 31 minutes in the past stored by GetOrAdd, so it is due. Example: loaded
            // at time T, a check at T+20 gives 20, which is not due; a check at T+31 gives 31 >
            // 30, which is due. GetOrAdd stores this default for any type, including types without
            // maps.
            bool isDue = now.Subtract(_lastImportDictionary.GetOrAdd(objectType, DateTime.Now.Subtract(TimeSpan.FromMinutes(RefreshTimeOutMinutes + 1)))).TotalMinutes > RefreshTimeOutMinutes;

            return isDue;
        }

        /// <summary>
        /// Refreshes the type if due, then looks the Guid up in the type's Guid map. Types without
        /// maps, such as OperatorRights and Unknown, return false with a new empty
        /// ObjectIdentifiers, not null.
        /// </summary>
        public bool TryGetById(UniLockObjectType objectType, Guid id, out ObjectIdentifiers identifier)
        {

            // For a type with no maps the refresh call does nothing, so its stored time stays
            // back-dated and the check and call repeat on every lookup.
            if (IsRefreshDue(objectType))
                RefreshObjectIdentifierList(objectType);

            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    return _controlPointGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Gateway:
                    return _gatewayGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.GatewayConnector:
                    return _gatewayConnectorGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.TimeTable:
                    return _timetableGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SecurityLevelTimetable:
                    return _securityLevelTimetableGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SharedException:
                    return _sharedExceptionGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Person:
                    return _personGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.PersonGroup:
                    return _personGroupGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Operator:
                    return _operatorGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SpecialDay:
                    return _specialDayCalenderGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.AccessGroup:
                    return _dasGroupGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.OperatorGroup:
                    return _operatorGroupGuidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Area:
                    return _areaGuidDictionary.TryGetValue(id, out identifier);
            }

            // The out parameter must be assigned on this path, so callers get an empty object and
            // must test the return value rather than null.
            identifier = new ObjectIdentifiers();
            return false;
        }

        /// <summary>
        /// Oid counterpart of the Guid lookup, with the same refresh rule and the same empty result
        /// for unmatched types.
        /// </summary>
        public bool TryGetById(UniLockObjectType objectType, long id, out ObjectIdentifiers identifier)
        {

            if (IsRefreshDue(objectType))
                RefreshObjectIdentifierList(objectType);

            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    return _controlPointOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Gateway:
                    return _gatewayOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.GatewayConnector:
                    return _gatewayConnectorOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.TimeTable:
                    return _timetableOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SecurityLevelTimetable:
                    return _securityLevelTimetableOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SharedException:
                    return _sharedExceptionOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Person:
                    return _personOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.PersonGroup:
                    return _personGroupOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Operator:
                    return _operatorOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.SpecialDay:
                    return _specialDayCalenderOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.AccessGroup:
                    return _dasGroupOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.OperatorGroup:
                    return _operatorGroupOidDictionary.TryGetValue(id, out identifier);

                case UniLockObjectType.Area:
                    return _areaOidDictionary.TryGetValue(id, out identifier);
            }

            identifier = new ObjectIdentifiers();
            return false;
        }

        /// <summary>
        /// Counts entries in the type's Guid map without a refresh check. A type that has not been
        /// loaded yet, or was just cleared, reports 0 until some lookup loads it.
        /// </summary>
        public int GetResourceListLength(UniLockObjectType objectType)
        {


            switch (objectType)
            {
                case UniLockObjectType.ControlPoint:
                    return _controlPointGuidDictionary.Count;

                case UniLockObjectType.Gateway:
                    return _gatewayGuidDictionary.Count;

                case UniLockObjectType.GatewayConnector:
                    return _gatewayConnectorGuidDictionary.Count;

                case UniLockObjectType.TimeTable:
                    return _timetableGuidDictionary.Count;

                case UniLockObjectType.SecurityLevelTimetable:
                    return _securityLevelTimetableGuidDictionary.Count;

                case UniLockObjectType.SharedException:
                    return _sharedExceptionGuidDictionary.Count;

                case UniLockObjectType.Person:
                    return _personGuidDictionary.Count;

                case UniLockObjectType.PersonGroup:
                    return _personGroupGuidDictionary.Count;

                case UniLockObjectType.Operator:
                    return _operatorGuidDictionary.Count;

                case UniLockObjectType.SpecialDay:
                    return _specialDayCalenderGuidDictionary.Count;

                case UniLockObjectType.AccessGroup:
                    return _dasGroupGuidDictionary.Count;

                case UniLockObjectType.OperatorGroup:
                    return _operatorGroupGuidDictionary.Count;

                case UniLockObjectType.Area:
                    return _areaGuidDictionary.Count;
            }

            // Unlike the lookups, types without maps, including OperatorRights and Unknown, throw
            // here instead of returning a default.
            throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
        }
    }
}
