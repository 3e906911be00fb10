/*
 * Declares the contract for a status tab that fetches resources by type and id and subscribes to
 * their live state over SignalR. It exposes commands for DAS arm, disarm, arming-time override and
 * unlock-then-lock, plus lists of resource types and named ids. Connection members track the
 * subscribed Guid, the SignalR ConnectionState and a set of load-test connections. Methods open
 * and close the connection, fill the id list, and handle state changes and object updates.
 */
using System;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.StatusViewCommands;

namespace WebAPITestClient.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;
    using DataProviders;
    using Microsoft.AspNet.SignalR.Client;
    using Commands.StatusViewCommands.StatusResourceCommands;

    public interface IStatusTab
    {
        DASArmCommand DASArmCommand { get; set; }
        ClearStatusCommand ClearStatusCommand { get; set; }
        DASDisarmCommand DASDisarmCommand { get; set; }
        GetStatusResourceCommand GetStatusResourceCommand { get; set; }
        bool IsStatusGuidSelected { get; set; }
        KeyValuePair<string, Guid> SelectedStatusGuid { get; set; }
        KeyValuePair<string, string> SelectedStatusResourceType { get; set; }
        string StatusObjectString { get; set; }
        ObservableCollection<KeyValuePair<string, Guid>> StatusResourceGuidList { get; set; }
        ObservableCollection<KeyValuePair<string, string>> StatusResourceTypes { get; set; }
        /// <summary>
        /// The single connection used for status subscriptions, as opposed to the TestConnections
        /// list.
        /// </summary>
        ISignalRConnection StatusSubscribtionSignalRConnection { get; set; }
        Guid SubscribedGuid { get; set; }
        /// <summary>
        /// Paired with SubscribedGuid to record whether a status subscription is active, and for
        /// which resource.
        /// </summary>
        bool SubscribedToStatusResource { get; set; }
        List<ISignalRConnection> TestConnections { get; set; }
        /// <summary>
        /// Count of load-test connections, kept beside the TestConnections list.
        /// </summary>
        int TestCurrentConnections { get; set; }

        DASArmingTimeOverrideCommand DASArmingTimeOverrideCommand { get; set; }

        UnlockThenLockCommand UnlockThenLockCommand { get; set; }

        ConnectionState ConnectionState { get; set; }
        /// <summary>
        /// Nullable form of the selection, so it can represent "nothing selected".
        /// </summary>
        Guid? SelectedStatusGuidValue { get; set; }

        void CloseConnection();
        Task FillStatusResourceGuidList();
        void FillStatusResourceGuidList(IAPIResponse response);
        Task InitConnection();
        /// <summary>
        /// Takes its input as text, so any number in it must be parsed by the implementer.
        /// </summary>
        Task LoadTestSubscribe(string text);
        void LoadTestUnsubscribe();
        void InitStatusTab();
        /// <summary>
        /// StateChange comes from the SignalR client library and carries the old and new connection
        /// states.
        /// </summary>
        void TestOnConnectionStateChanged(StateChange stateChange);
        void OnStatusObjectUpdated(object obj);
    }
}
