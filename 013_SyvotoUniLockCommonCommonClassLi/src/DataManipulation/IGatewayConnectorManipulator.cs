/*
 * Declares access to gateway connectors: loading one or all of them, saving and reading a polling
 * state per connector oid, deleting unused connections and listing the modem setup oids in use.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IGatewayConnectorManipulator
    {
        UniLockDBResult Load(long oid, out GatewayConnector localityConnection);

        UniLockDBResult LoadAll(out List<GatewayConnector> allLocalityConnections);

        /// <summary>
        /// SavePollingState and LoadPollingState exchange a single bool per connector oid. Only the
        /// save takes session info and log flags.
        /// </summary>
        UniLockDBResult SavePollingState(bool pollingState, long localityConnectionOid, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult LoadPollingState(out bool pollingState, long localityConnectionOid);

        /// <summary>
        /// usedOids is a HashSet of long, so duplicates in the caller's data collapse to one entry.
        /// </summary>
        UniLockDBResult DeleteUnusedConnections(HashSet<long> usedOids);

        UniLockDBResult LoadUsedModemSetupOids(out HashSet<long> usedModemSetupOids);
    }
}
