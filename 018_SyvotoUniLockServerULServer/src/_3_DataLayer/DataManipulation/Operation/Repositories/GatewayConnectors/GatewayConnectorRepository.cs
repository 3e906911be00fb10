/*
 * Reads, writes and prunes gateway connector rows, converting between entity rows and domain
 * objects through GatewayConnectorMapper. Every method opens its own data context from the
 * injected factory and disposes it before returning, so no entity stays tracked between calls.
 * Saving does one of three things: it updates a row that matches exactly, reuses an existing
 * connector for server polling, or inserts a new row with an OID from the factory's data
 * manipulator. In each case it writes the chosen OID and Guid back into the caller's object. For
 * pruning, the caller supplies the OIDs still in use and every other connector row is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;
using DAO = Syvoto.UniLock.Common.Types.DataContracts.DAO;
using ConnectionMethod = Syvoto.UniLock.Common.Types.DataContracts.Enums.LocalityConnectionType;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GatewayConnectors
{
    public class GatewayConnectorRepository : IGatewayConnectorRepository
    {
        /// <summary>
        /// Supplies both the data contexts and the OID generator used when inserting.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public GatewayConnectorRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null provider is rejected at construction, so later methods can use the factory
            // without checking it.
            if (databaseProvider == null)
            {
                throw new ArgumentException("IDatabaseFactory must be provided");
            }
            m_DatabaseProvider = databaseProvider;
        }

        public void Load(Int64 connectionOid, out DAO.GatewayConnector connection)
        {
            connection = null;
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // When no row has this OID, null is handed to the mapper as is.
                var efConnection = ctx.GatewayConnectors.FirstOrDefault(con => con.OID == connectionOid);
                var mapper = new GatewayConnectorMapper();
                connection = mapper.MapToDomainObject(efConnection);
            }
        }

        public void LoadAll(out List<DAO.GatewayConnector> connectionList)
        {
            connectionList = new List<DAO.GatewayConnector>();
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Loads the whole table in one query, then maps each row; rows the mapper turns
                // into null are left out of the list.
                var efConnectionList = ctx.GatewayConnectors.ToList();
                var mapper = new GatewayConnectorMapper();
                foreach (var efModem in efConnectionList)
                {
                    var modem = mapper.MapToDomainObject(efModem);
                    if (modem != null)
                    {
                        connectionList.Add(modem);
                    }
                }
            }
        }

        public void DeleteUnusedConnections(HashSet<Int64> usedOidList)
        {
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Z.EntityFramework.Plus Delete runs a batch delete directly in the database, so
                // no entities are loaded and no SaveChanges is needed. An empty set removes every
                // connector.
                ctx.GatewayConnectors.Where(x => !usedOidList.Contains(x.OID)).Delete();
            }
        }

        public void LoadUsedModemSetupOidList(out HashSet<Int64> usedModemSetupOidList)
        {
            usedModemSetupOidList = new HashSet<Int64>();
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Only the modem setup OID column is fetched; null values are skipped and repeated
                // OIDs collapse in the set.
                var efModemSetupOidList = ctx.GatewayConnectors.Select(x => new { ModemSetupOID = x.ModemSetupOID }).ToList();
                foreach (var modemSetupOID in efModemSetupOidList)
                {
                    if (modemSetupOID.ModemSetupOID.HasValue)
                    {
                        usedModemSetupOidList.Add(modemSetupOID.ModemSetupOID.Value);
                    }
                }
            }
        }

        public Int64 SaveGatewayConnector(DAO.GatewayConnector gatewayConnector)
        {
            Int64 result;
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                bool isUpdate = false;
                // An update needs OID, Guid, connection method and polling method all to match the
                // stored row; a change to any of them makes this lookup miss.
                var efConnection = ctx.GatewayConnectors.FirstOrDefault(con => con.OID == gatewayConnector.OID && con.Guid == gatewayConnector.Guid
                                                                        && con.ConnectionMethod == (byte)gatewayConnector.ConnectionMethod
                                                                        && con.PollingMethod == (Int32)gatewayConnector.PollingMethod);
                var mapper = new GatewayConnectorMapper();
                if (efConnection != null)
                {
                    // Update
                    isUpdate = true;
                }
                else if (gatewayConnector.PollingMethod == PollingMethod.UniLockServer)
                {
                    // We have a special case when PollingMethod is UniLockServer. A connector of this PollingMethod can always be reused.
                    efConnection = ctx.GatewayConnectors.FirstOrDefault(con => con.ConnectionMethod == (byte)gatewayConnector.ConnectionMethod
                                                                        && con.PollingMethod == (Int32)gatewayConnector.PollingMethod
                                                                        && (gatewayConnector.ConnectionMethod == ConnectionMethod.IpDynDNS || con.COMPort == gatewayConnector.PortNumber));
                    // The reuse lookup above ignores OID and Guid. It matches connection method
                    // and polling method, plus the COM port unless the connection is IpDynDNS. For
                    // example, an IpDynDNS request with OID 0 reuses whichever IpDynDNS
                    // server-polled row comes back first, whatever its port.
                    if (efConnection != null)
                    {
                        // The stored identity, port and polling flag are copied into the caller's
                        // object, so the mapping below writes the existing values back instead of
                        // replacing them with the request's.
                        gatewayConnector.OID = efConnection.OID;
                        gatewayConnector.Guid = efConnection.Guid;
                        gatewayConnector.PortNumber = efConnection.COMPort.GetValueOrDefault();
                        gatewayConnector.PollingActive = efConnection.PollingActive.GetValueOrDefault();
                        isUpdate = true;
                    }
                }

                if (!isUpdate)
                {
                    // Insert
                    efConnection = new efGatewayConnectors();

                    // If the OID request fails, the method throws before anything is added to the
                    // context.
                    if (!m_DatabaseProvider.GetDataManipulator().GetNextOid(out long oid, UniLockObjectType.GatewayConnection).IsOk)
                    {
                        throw new System.Data.EntityException("Could not get new OID for GatewayConnector");
                    }

                    // The new OID and Guid go into the domain object, which the caller also sees
                    // after return; the mapper copies them into the entity below.
                    gatewayConnector.OID = oid;
                    gatewayConnector.Guid = Guid.NewGuid();

                    ctx.GatewayConnectors.Add(efConnection);
                }            
                
                // Mapping runs on every path after the entity is tracked, either by lookup or by
                // Add, so SaveChanges issues an update or an insert to match.
                mapper.MapToEntityObject(gatewayConnector, efConnection);

                ctx.SaveChanges();
                // The OID is read from the saved entity, so in the reuse case the caller gets the
                // OID of the existing row.
                result = efConnection.OID;
            }
            return result;
        }
    }
}
