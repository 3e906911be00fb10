/*
 * Reads locality connection records by connection type and port number, by Oid, or all at once,
 * and reads or stores a connection's polling state. Each call reports its outcome as a
 * UniLockDBResult and hands data back through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ILocalityConnectionManipulator
    {
        UniLockDBResult Load(out dbLokalitetsForbindelse localityConnection, LocalityConnectionType connectionMethod, byte portNumber);
        UniLockDBResult Load(out dbLokalitetsForbindelse localityConnection, long oid);
        UniLockDBResult LoadAll(out List<dbLokalitetsForbindelse> allLocalityConnections);
        UniLockDBResult SavePollingState(bool pollingState, long localityConnectionOid, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        UniLockDBResult LoadPollingState(out bool pollingState, long localityConnectionOid);
    }
}
