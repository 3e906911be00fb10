using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways
{
    /// <summary>
    /// Gateway storage that also provides the shared object lookups from IObjectRepository.
    /// </summary>
    public interface IGatewayRepository : IObjectRepository
    {
        /// <summary>
        /// When checkUnique is true the save checks uniqueness first; by default it does not.
        /// </summary>
        UniLockDBResult Save(Gateway gateway, bool checkUnique = false);

        UniLockDBResult Load(long gatewayOid, out Gateway gateway);

        UniLockDBResult LoadIsPollingActive(long localityOid,
            out bool isPollingActive);

        /// <summary>
        /// Together with DeleteUnusedConnections, gives the oid sets used to prune records that
        /// nothing refers to.
        /// </summary>
        void LoadUsedGatewayOidList(out HashSet<long> usedGatewayOidList);
        void LoadUsedGatewayConnectorOidList(out HashSet<long> usedGatewayConnectorOidList);
        void LoadAll(out List<Gateway> allGateways);
        void NumberOfContinuouslyPolledIPGateways(out int continuousIpLocalitiesCount);

        /// <summary>
        /// True when any control point refers to the gateway, which the caller can check before it
        /// deletes one.
        /// </summary>
        bool IsUsedByControlPoint(long gatewayOid);

        /// <summary>
        /// Lists the control points that use the gateway.
        /// </summary>
        UniLockDBResult LoadUsedByList(
            long gatewayOid,
            out List<dbListCustomData> controlPointList);

        /// <summary>
        /// Performs a search using the supplied search parameters to find any Gateways that match 
        /// </summary>
        /// <param name="searchString">The string to search with</param>
        /// <returns>Returns a Dictionary of OIDs and Names that match the search parameters</returns>
        Dictionary<long, string> PerformSearch(string searchString);
    }
}
