/*
 * Queries a locality connection's polling state, thread and setup. By parameter name,
 * GetLocalityConnectionPollingActive takes a locality OID while GetThreadPollingActive takes a
 * locality connection OID, so callers must not swap the two.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface ILocalityConnectionLoader
    {
        bool GetLocalityConnectionPollingActive(long localityOID);

        PollerThreadBase GetLocalityConnectionThread(long localityConnectionOID);

        bool GetThreadPollingActive(long localityConnectionOid);
        ILocalityConnectionSetup GetLocalityConnectionSetup(long localityConnectionOID);
    }
}
