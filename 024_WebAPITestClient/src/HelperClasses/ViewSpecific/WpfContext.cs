/*
 * Applies pushed connection, setup, log and area updates to the view models. Each change is
 * wrapped in Execute.OnUIThread, which runs it at once when the caller is already on the UI thread
 * or no dispatcher was set, and otherwise blocks on the dispatcher until it has run. Bound
 * properties and collections therefore change only on the thread that owns them, whichever hub
 * thread the update arrived on.
 */
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels;

namespace WebAPITestClient.HelperClasses.ViewSpecific
{
    /// <summary>
    /// Routes the pushed updates to the views on the WPF UI thread.
    /// </summary>
    public class WpfContext : IContext
    {
        public void AddOutputItemEvent(NotificationView viewModelBase, ISetupEvent obj)
        {
            Execute.OnUIThread(() =>
            {
                viewModelBase.NotificationOutput.Add(obj);
                // This is raised in the same UI-thread call right after the add, so the command
                // rechecks whether it can run against the output that now holds the new item.
                viewModelBase.ClearOutput.RaiseCanExecuteChanged();
            });
        }

        public void ReceiveConnectionEvent(NotificationView viewModelBase, ConnectionState state)
        {
            Execute.OnUIThread(() => viewModelBase.ConnectionState = state);
        }

        public void ReceiveConnectionEvent(AlarmView viewModelBase, ConnectionState state)
        {
            Execute.OnUIThread(() => viewModelBase.ConnectionState = state);
        }

        public void ReceiveConnectionEvent(LogView viewModelBase, ConnectionState state)
        {
            Execute.OnUIThread(() => viewModelBase.ConnectionState = state);
        }

        public void AddLogViewModelLogEntry(LogView viewModelBase, Log log)
        {
            Execute.OnUIThread(() => viewModelBase.LogEntries.Add(log));
        }

        public void ReceiveConnectionEvent(AreaView viewModelBase, ConnectionState state)
        {
            Execute.OnUIThread(() => viewModelBase.ConnectionState = state);
        }

        public void ReceiveAreaChangedEvent(AreaView viewmodel, OperationAreaChanged obj)
        {
            Execute.OnUIThread(() => viewmodel.UpdateArea(obj));
        }

        public void ReceiveAreaPersonChangedEvent(AreaView viewmodel, OperationAreaPersonChanged obj)
        {
            Execute.OnUIThread(() => viewmodel.UpdatePerson(obj));
        }
    }
}
