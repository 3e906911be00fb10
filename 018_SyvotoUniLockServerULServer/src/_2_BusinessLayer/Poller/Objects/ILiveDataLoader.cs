/*
 * Looks up live data by OID at three levels: generic, locality and locality connection. Each
 * lookup returns a bool and hands the data back through an out parameter. The first method also
 * returns the locality's polling thread when one is available.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface ILiveDataLoader
    {
        bool GetLiveDataAndThreadIfAvaileable(long oid, out ILocalityLiveData livedata, out PollerThreadBase thread);

        bool GetLiveData(long oid, out ILiveData liveData);

        bool GetLocalityLiveData(long oid, out ILocalityLiveData liveData);

        bool GetLocalityConnectionLiveData(long oid, out ILocalityConnectionLiveData liveData);
    }
}
