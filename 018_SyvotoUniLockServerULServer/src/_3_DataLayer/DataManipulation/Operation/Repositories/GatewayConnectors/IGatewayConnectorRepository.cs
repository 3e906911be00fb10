/*
 * Repository contract for gateway connectors. Saving returns an oid as a long, loads fill out
 * parameters, and cleanup takes a set of used connector oids.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GatewayConnectors
{
    public interface IGatewayConnectorRepository
    {
        long SaveGatewayConnector(GatewayConnector gatewayConnector);
        void Load(long connectionOid, out GatewayConnector connection);
        void LoadAll(out List<GatewayConnector> connectionList);
        void DeleteUnusedConnections(HashSet<long> usedOidList);
        /// <summary>
        /// Fills a HashSet&lt;long&gt;, the same type that DeleteUnusedModemOids in the modem setup
        /// repository takes.
        /// </summary>
        void LoadUsedModemSetupOidList(out HashSet<long> usedModemSetupOidList);
    }
}
