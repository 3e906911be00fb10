/*
 * Declares callbacks, overloaded by view-model type, that hand connection state changes, setup
 * object events, log entries and area or area-person changes to the notification, alarm, log and
 * area views.
 */
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels;

namespace WebAPITestClient.HelperClasses.ViewSpecific
{
    public interface IContext
    {
        void AddOutputItemEvent(NotificationView viewModelBase, ISetupEvent obj);

        void ReceiveConnectionEvent(NotificationView viewModelBase, ConnectionState state);

        /// <summary>
        /// ReceiveConnectionEvent has one overload per view type, and the compile-time type of the
        /// first argument selects which one runs.
        /// </summary>
        void ReceiveConnectionEvent(AlarmView viewModelBase, ConnectionState state);

        void ReceiveConnectionEvent(LogView viewModelBase, ConnectionState state);

        void AddLogViewModelLogEntry(LogView viewModelBase, Log log);

        void ReceiveConnectionEvent(AreaView viewModelBase, ConnectionState state);

        void ReceiveAreaChangedEvent(AreaView viewmodel, OperationAreaChanged obj);

        void ReceiveAreaPersonChangedEvent(AreaView viewmodel, OperationAreaPersonChanged obj);
    }
}
