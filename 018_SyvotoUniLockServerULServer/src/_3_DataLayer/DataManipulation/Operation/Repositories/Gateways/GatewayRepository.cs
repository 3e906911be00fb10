/*
 * Provides create, read, update, delete and list operations for gateway records through Entity
 * Framework contexts. Each public method opens its own context from the injected factory and
 * disposes it before returning, so no tracked state is shared between calls. Rows of the
 * efGateways entity set are translated to and from Gateway domain objects by LocalityMapper.
 * Lookup helpers return id-to-name maps, identifier lists, counts and control-point usage, and
 * most methods report their outcome as a UniLockDBResult.
 */
using System;
using System.Linq;
using Z.EntityFramework.Plus;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Tracing;
using System.Linq.Expressions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways
{
    /// <summary>
    /// CRUDL operations for Gateway
    /// </summary>
    public class GatewayRepository : IGatewayRepository, IObjectRepository
    {
        /// <summary>
        /// Factory for data contexts; every method asks it for a fresh context inside a using
        /// block.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public GatewayRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        #region IGatewayRepository
        /// <summary>
        /// Returns NameEmpty for a null or empty name, NotUnique if another gateway already has
        /// exactly this name, otherwise OK. An OID of 0 stands for an unsaved gateway, so any row
        /// with the name conflicts; for a saved gateway its own row is skipped. The name is
        /// compared as given, without the trimming Save applies.
        /// </summary>
        public UniLockDBResult IsNameValid(long gatewayOid, string gatewayName)
        {
            if (string.IsNullOrEmpty(gatewayName))
            {
                return UniLockDBResult.NameEmpty;
            }

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (gatewayOid == 0)
                {
                    if (context.Gateways.Any(g => g.Name == gatewayName))
                    {
                        return UniLockDBResult.NotUnique;
                    }
                }

                if (context.Gateways.Any(g => g.OID != gatewayOid && g.Name == gatewayName))
                {
                    return UniLockDBResult.NotUnique;
                }

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Inserts or updates a gateway and commits it with SaveChanges. The caller's ObjectName is
        /// trimmed in place before anything else, so "GW1 " is both checked and stored as "GW1".
        /// The method returns OK whenever it completes.
        /// </summary>
        public UniLockDBResult Save(Gateway gateway, bool checkUnique = false)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            var factories = new PersistenceFactories(true);

            using (UniLockDataContext context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // remove trailing whitespace chars
                gateway.ObjectName = gateway.ObjectName.TrimEnd();

                // if check unique is active then check here for uniquness.
                if (checkUnique)
                {
                    // A conflict is another row, not this OID, that matches either the name or the
                    // Guid.
                    var existingGateway = context.Gateways.FirstOrDefault(loc => 
                        loc.OID != gateway.OID
                        && (loc.Name == gateway.ObjectName
                        || loc.Guid == gateway.Guid)
                    );
            
                    if (existingGateway != null && existingGateway.OID != gateway.OID)
                    {
                        var err = factories.PersistInfo.Get(
                            UniLockDBResultEnums.NotUnique,
                            PersistenceInfo.PersistenceAction.SAVE,
                            factories.ObjectInfo.Get(gateway),
                            factories.MessageInfo.Get($"{nameof(GatewayRepository)}::{nameof(Save)}  locality.OID={gateway.OID}  existingLocality.OID={existingGateway.OID}")
                        );
                        // The NotUnique persistence info, with both OIDs in the message, is handed
                        // to the exception helper before any entity is created or changed.
                        DataManipulationException.Throw(err, FunctionFailSeverity.TODO_Severity);
                    }
                }

                efGateways efGateway = null;
                // Only an object with an existing OID is looked up; if its row is missing, it
                // falls through and is stored under a newly computed OID instead of its own.
                if (gateway.IsNewObject() == false)
                {
                    // we have an OID so pull it for an update
                    efGateway = context.Gateways.FirstOrDefault(o => o.OID == gateway.OID);
                }

                // new because we didntt find it
                // OR
                // new because we have no OID to start with or its 0
                if (efGateway == null)
                {
                    long nextOID;

                    // New OIDs follow the highest one in the table, for example a maximum of 1042
                    // gives 1043. An empty table starts one above the gateway base OID. The value
                    // is narrowed to int for the entity key.
                    if (context.Gateways.Any())
                    {
                        nextOID = context.Gateways.Select(o => o.OID).Max() + 1;
                    }
                    else
                    {
                        nextOID = UniLockOID.GetBaseOID(UniLockObjectType.Gateway) + 1;
                    }

                    efGateway = new efGateways { OID = (int) nextOID };
                    // The new entity is added before mapping, so the mapper fills a tracked object
                    // and SaveChanges inserts it.
                    context.Gateways.Add(efGateway);
                }

                var converter = new LocalityMapper();
                converter.MapToEntityObject(efGateway, gateway);
                context.SaveChanges();
            }

            return result;
        }

        /// <summary>
        /// Maps the matching row to a Gateway and returns OK. With no match, gateway stays null and
        /// the EmptyResultSet result is wrapped in LOAD persistence info and passed to
        /// DataManipulationException.Throw with Warning severity.
        /// </summary>
        public UniLockDBResult Load(long gatewayOid, out Gateway gateway)
        {
            var result = UniLockDBResult.EmptyResultSet;
            gateway = null;

            using (UniLockDataContext context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efLocality = context.Gateways.FirstOrDefault(loc => loc.OID == gatewayOid);

                if (efLocality != null)
                {
                    var converter = new LocalityMapper();
                    gateway = converter.MapToDomainObject(efLocality);
                    result = UniLockDBResult.OK;
                }
                else
                {
                    var factories = new PersistenceFactories(true);
                    var persistInfo = factories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.LOAD, factories.ObjectInfo.Get(gatewayOid), factories.MessageInfo.Get($"{nameof(GatewayRepository)}::{nameof(Load)}  objectOid={gatewayOid}"));
                    DataManipulationException.Throw(persistInfo, FunctionFailSeverity.Warning);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads only the nullable PollingActive column without change tracking.
        /// </summary>
        public UniLockDBResult LoadIsPollingActive(long localityOid, out bool isPollingActive)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            isPollingActive = false;

            try
            {
                using (UniLockDataContext context = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var isActive = context.Gateways
                        .AsNoTracking()
                        .Where(x => x.OID == localityOid)
                        .Select(x => x.PollingActive)
                        .FirstOrDefault();

                    // FirstOrDefault yields null both when no row matches and when the column is
                    // null. Either way the result stays Error and isPollingActive stays false.
                    if (isActive.HasValue)
                    {
                        result = UniLockDBResult.OK;
                        isPollingActive = isActive.Value;
                    }
                }
            }
            catch (global::System.Data.EntityException ex)
            {
                // Only EntityException is caught: it is traced and Error is returned. Other
                // exceptions propagate.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Collects every gateway OID, widened from int to long, into a new set.
        /// </summary>
        public void LoadUsedGatewayOidList(out HashSet<long> usedGatewayOidList)
        {
            usedGatewayOidList = new HashSet<long>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                List<int> validOIDs = context.Gateways.Select(x => x.OID).ToList();
                foreach (var entry in validOIDs)
                {
                    usedGatewayOidList.Add(entry);
                }
            }
        }
        
        /// <summary>
        /// Collects the ConnectionOID of each gateway, skipping nulls. The set removes duplicates
        /// when several gateways share a connector.
        /// </summary>
        public void LoadUsedGatewayConnectorOidList(out HashSet<long> usedGatewayConnectorOidList)
        {
            usedGatewayConnectorOidList = new HashSet<long>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // This is a list of all connectors that have been assigned to any balid locality
                List<int?> validConnectorOIDs = context.Gateways.Select(x => x.ConnectionOID).ToList();
                foreach (var entry in validConnectorOIDs)
                {
                    if (entry.HasValue)
                    {
                        usedGatewayConnectorOidList.Add(entry.Value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads the whole table into memory, then maps each row. Rows the mapper turns into null
        /// are left out of the list.
        /// </summary>
        public void LoadAll(out List<Gateway> allGateways)
        {
            allGateways = new List<Gateway>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var entityConverter = new LocalityMapper();
                List<efGateways> efLocList = context.Gateways.ToList();

                foreach (efGateways efLoc in efLocList)
                {
                    var persistRule = entityConverter.MapToDomainObject(efLoc);
                    if (persistRule != null)
                    {
                        allGateways.Add(persistRule);
                    }
                }
            }
        }
        
        public void NumberOfContinuouslyPolledIPGateways(out int continuousIpLocalitiesCount)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Gateways with no connector are excluded. Only connectors whose connection method
                // is TCP_IP and whose PollingMethod is 0 are counted.
                continuousIpLocalitiesCount = context.Gateways.Count(
                    con => con.GatewayConnectors != null
                           && con.GatewayConnectors.ConnectionMethod == (int)LocalityConnectionType.TCP_IP
                           && con.GatewayConnectors.PollingMethod == 0
                );
            }
        }

        /// <summary>
        /// Builds an OID-to-name map over all gateways and returns EmptyResultSet when the table
        /// has no rows.
        /// </summary>
        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                oidDictionary = new dbOIDDictionary(
                    context.Gateways.ToDictionary(
                        o => (long)o.OID,
                        o => o.Name
                    ));

                return oidDictionary.Elements.Any()
                    ? UniLockDBResult.OK
                    : UniLockDBResult.EmptyResultSet;
            }
        }

        /// <summary>
        /// Keys the map by Guid. ToDictionary throws if two rows share a Guid.
        /// </summary>
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                guidDictionary = context.Gateways.ToDictionary(
                    o => o.Guid,
                    o => o.Name
                );

                return guidDictionary.Any() 
                    ? UniLockDBResult.OK 
                    : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Projects to an anonymous type so only three columns are queried. ToList runs the
                // query while the context is open, and the outer Select builds ObjectIdentifiers
                // lazily over that in-memory list, so the result stays usable after disposal.
                identifierList = context.Gateways
                    .Select(x => new 
                    {
                        OID = x.OID,
                        Name = x.Name,
                        Guid = x.Guid
                    })
                    .ToList()
                    .Select(x => new ObjectIdentifiers
                    {
                        Oid = x.OID,
                        Name = x.Name,
                        Guid = x.Guid
                    });

                return identifierList.Any() 
                    ? UniLockDBResult.OK 
                    : UniLockDBResult.EmptyResultSet;
            }
        }

        public UniLockDBResult Delete(long oid)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The Z.EntityFramework.Plus batch Delete issues the delete in the database
                // without loading entities and returns the number of rows affected. Zero rows maps
                // to NotFound.
                var success = context.Gateways.Where(loc => loc.OID == oid).Delete() > 0;
                return success ? UniLockDBResult.OK : UniLockDBResult.NotFound;
            }
        }

        /// <summary>
        /// Always returns OK. When no gateway matches, FirstOrDefault sets name to null rather than
        /// leaving it empty.
        /// </summary>
        public UniLockDBResult GetName(out string name, long gatewayOid)
        {
            name = string.Empty;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                name = context.Gateways.Where(gw => gw.OID == gatewayOid).Select(gw => gw.Name).FirstOrDefault();
                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                objectCount = context.Gateways.Count();
                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Lists the control points attached to the gateway. Each entry pairs the gateway OID, the
        /// control point OID, and its IDNummer formatted as hex, with a null IDNummer formatted as
        /// 0. EmptyResultSet is returned when none are attached.
        /// </summary>
        public UniLockDBResult LoadUsedByList(long gatewayOid, out List<dbListCustomData> controlPointList)
        {
            controlPointList = new List<dbListCustomData>();

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var controlPoints = context.ControlPoints.Where(x => x.Gateway_OID == gatewayOid);

                foreach (var asset in controlPoints.Select(x => new { OID = x.OID, GatewayOID = gatewayOid, IdNumber = x.IDNummer }).ToList())
                {
                    controlPointList.Add(new dbListCustomData(
                        asset.GatewayOID,
                        asset.OID,
                        ConvertUtil.ConvertToHexString(asset.IdNumber.GetValueOrDefault(), 0, string.Empty, true, 4)
                    ));
                }
            }

            return controlPointList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        /// <summary>
        /// Matches the search text as a substring of Name, HostName or Note and returns OID-to-name
        /// pairs for the hits.
        /// </summary>
        public Dictionary<long, string> PerformSearch(string searchParam)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                return context.Gateways
                    .Where(x => x.Name.Contains(searchParam) || x.HostName.Contains(searchParam) || x.Note.Contains(searchParam))
                    .ToDictionary(x => (long)x.OID, x => x.Name);
            }
        }

        /// <summary>
        /// True as soon as any control point references the gateway OID.
        /// </summary>
        public bool IsUsedByControlPoint(long gatewayOid)
        {
            bool result;

            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                result = context.ControlPoints.Any(x => x.Gateway_OID == gatewayOid);
            }

            return result;
        }

        #endregion
    }
}
