/*
 * Declares the contract for a client-side SignalR hub connection. It connects to a hub by URL and
 * name with credentials, reports connection state, and invokes hub methods by name. It also raises
 * events as the server pushes state changes, object updates, logs, cleared alarm ids and area
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.Models;

namespace WebAPITestClient.DataProviders
{
    public interface ISignalRConnection
    {
        event Action<StateChange> ConnectionStateChanged;
        event Action<object> ObjectStatusUpdated;
        event Action<ISetupEvent> ObjectUpdated;
        event Action<Log> LogReceived;
        event Action<IEnumerable<long>> AlarmsCleared;
        event Action<OperationAreaChanged> AreaChanged;
        event Action<OperationAreaPersonChanged> AreaPersonChanged;
        bool AutoReconnect { get; set; }

        HubConnection HubConnection { get; set; }
        Task Connect(string url, string hubName, Credentials credentials, string operatorGroupGuid = null);

        void Disconnect();

        ConnectionState GetConnectionState();

        bool IsConnected();

        Task CallMethodOnServer(string method);

        /// <summary>
        /// The overloads differ only in argument shape: no argument, one value of type T, or a
        /// sequence of T values.
        /// </summary>
        Task CallMethodOnServer<T>(string method, T id);

        Task CallMethodOnServer<T>(string method, IEnumerable<T> ids);
    }
}
