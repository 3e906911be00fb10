/*
 * Saves a gateway locality under an oid, together with its connector, V2 encryption and modem
 * setup. It declares events for the follow-up thread work: starting a polling thread, joining an
 * existing thread, stopping or reconnecting a thread, and sending online status or IP locality
 * info. UnhookAllEvents detaches the subscribers.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public interface ILocalitySaver
    {
        event Action<ILocalityLiveData> StartNewPollingThread;
        /// <summary>
        /// Func-typed event, so raising it returns a bool from the handler; with several
        /// subscribers only the last handler's return value comes back.
        /// </summary>
        event Func<ILocalityLiveData, bool> AddLocalityToExisitingThread;
        event Action<PollerThreadBase> StopThread;
        event Action<long, IObjectOnlineStatus, bool> SendPollingOnlineStatus;
        event Action<ILocalityLiveData> SendIPLocalityInfo;
        event Action<PollerThreadBase, ILocalityLiveData> ReconnectToLocality;
        
        void Save(Int64 oid, Gateway newLocality, GatewayConnector newConnection, DomainSecurityV2 v2Encryption, ModemSetup modemSetup);
        void UnhookAllEvents();
    }
}
