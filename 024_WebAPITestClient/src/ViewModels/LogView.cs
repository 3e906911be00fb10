/*
 * Backs a log window that receives logs pushed over its own SignalR connection to the log hub. The
 * constructor attaches the state and log handlers before connecting, so no early event is missed.
 * Setting a Subscribe flag calls the matching subscribe or unsubscribe method on the server, and
 * the combo box handler swaps a single-type subscription. Incoming logs and state changes are
 * handed to the IContext to apply. After each reconnection the chosen subscriptions are sent
 * again, and OnWindowClosing disconnects and drops the connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.UniLockConstants;
using WebAPITestClient.ViewModels.Commands.LogViewCommands;

namespace WebAPITestClient.ViewModels
{
    /// <summary>
    /// View for the log window: the logs pushed by the log hub for the chosen subscriptions.
    /// </summary>
    public class LogView : Observable
    {
        private readonly string m_SelectedOperatorGroupGuid;
        private ConnectionState m_ConnectionState;
        private string m_ConnectionStatus;
        private string m_ConnectionId;
        private string m_ActiveLog;
        private bool m_AutoScroll;
        private bool m_AutoSelect;
        private bool m_SubscribeAllLogs;
        private bool m_SubscribeOperatorLogs;
        private bool m_SubscribeSystemLogs;
        private bool m_SubscribeControlPointLogs;
        private bool m_SubscribeAlarms;
        private bool m_SubscribeInfoLogs;
        /// <summary>
        /// Name of the one log type subscribed through the combo box, or null. It is kept so it can
        /// be unsubscribed when the choice changes and sent again after a reconnection.
        /// </summary>
        private string m_SubscribedLogType;

        public LogView(IContext wpfContext, ISignalRConnection signalRConnection, string url, Credentials credentials, string selectedOperatorGroupGuid)
        {
            m_SelectedOperatorGroupGuid = selectedOperatorGroupGuid;
            WpfContext = wpfContext;
            SignalRConnection = signalRConnection;
            Url = url;
            Credentials = credentials;
            LogEntries = new ObservableCollection<Log>();
            // The names of the WebAPILogType members, offered for the single-type subscription.
            LogTypes = Enum.GetNames(typeof(WebAPILogType));
            ClearLogsCommand = new ClearLogsCommand(this);

            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            SignalRConnection.LogReceived += OnLogReceived;
            // The constructor returns without waiting for the connection; its progress arrives
            // through OnConnectionStateChanged.
            SignalRConnection.Connect(Url, "LogHub", Credentials, m_SelectedOperatorGroupGuid);
        }

        public string Url { get; }
        public Credentials Credentials { get; }
        public IContext WpfContext { get; }
        /// <summary>
        /// Settable because closing sets it to null, after which the null-conditional calls make
        /// subscription changes update only the flags.
        /// </summary>
        public ISignalRConnection SignalRConnection { get; set; }
        public ObservableCollection<Log> LogEntries { get; }
        public string[] LogTypes { get; }
        public ClearLogsCommand ClearLogsCommand { get; }

        public ConnectionState ConnectionState
        {
            get => m_ConnectionState;
            // Also sets ConnectionStatus to the enum member's name, for example Reconnecting, for
            // display.
            set
            {
                SetProperty(ref m_ConnectionState, value);
                ConnectionStatus = Enum.GetName(typeof(ConnectionState), value);
            }
        }

        public string ConnectionStatus
        {
            get => m_ConnectionStatus;
            set => SetProperty(ref m_ConnectionStatus, value);
        }

        public string ConnectionId
        {
            // Bindings never see null; an unset id reads as empty.
            get => m_ConnectionId ?? string.Empty;
            set => SetProperty(ref m_ConnectionId, value);
        }

        public string ActiveLog
        {
            get => m_ActiveLog;
            // Re-raises ClearLogsCommand, which a non-empty ActiveLog enables.
            set
            {
                SetProperty(ref m_ActiveLog, value);
                ClearLogsCommand.RaiseCanExecuteChanged();
            }
        }

        public bool AutoScroll
        {
            get => m_AutoScroll;
            set => SetProperty(ref m_AutoScroll, value);
        }

        /// <summary>
        /// Selects each new log as it arrives.
        /// </summary>
        public bool AutoSelect
        {
            get => m_AutoSelect;
            set => SetProperty(ref m_AutoSelect, value);
        }

        public bool SubscribeAllLogs
        {
            get => m_SubscribeAllLogs;
            set => Subscribe(ref m_SubscribeAllLogs, value, SignalRMethods.LogSubscribeLogs, SignalRMethods.LogUnsubscribeLogs);
        }

        public bool SubscribeOperatorLogs
        {
            get => m_SubscribeOperatorLogs;
            set => Subscribe(ref m_SubscribeOperatorLogs, value, SignalRMethods.LogSubscribeOperatorLogs, SignalRMethods.LogUnsubscribeOperatorLogs);
        }

        public bool SubscribeSystemLogs
        {
            get => m_SubscribeSystemLogs;
            set => Subscribe(ref m_SubscribeSystemLogs, value, SignalRMethods.LogSubscribeSystemLogs, SignalRMethods.LogUnsubscribeSystemLogs);
        }

        public bool SubscribeControlPointLogs
        {
            get => m_SubscribeControlPointLogs;
            set => Subscribe(ref m_SubscribeControlPointLogs, value, SignalRMethods.LogSubscribeControlPointLogs, SignalRMethods.LogUnsubscribeControlPointLogs);
        }

        public bool SubscribeAlarms
        {
            get => m_SubscribeAlarms;
            set => Subscribe(ref m_SubscribeAlarms, value, SignalRMethods.LogSubscribeLogsAlarm, SignalRMethods.LogUnsubscribeLogsAlarm);
        }

        public bool SubscribeInfoLogs
        {
            get => m_SubscribeInfoLogs;
            set => Subscribe(ref m_SubscribeInfoLogs, value, SignalRMethods.LogSubscribeInfoLogs, SignalRMethods.LogUnsubscribeInfoLogs);
        }

        /// <summary>
        /// Subscribes to the log type chosen in the combo box instead of the one chosen before.
        /// </summary>
        public void OnSpecificLogTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The previous type is unsubscribed first, so at most one single-type subscription
            // stays active.
            if (m_SubscribedLogType != null)
            {
                SignalRConnection?.CallMethodOnServer(SignalRMethods.LogUnsubscribeLog, m_SubscribedLogType);
            }
            // A cleared selection or an item that is not a string leaves null, and then no
            // single-type subscription is made.
            m_SubscribedLogType = (sender as Selector)?.SelectedItem as string;
            if (m_SubscribedLogType != null)
            {
                SignalRConnection?.CallMethodOnServer(SignalRMethods.LogSubscribeLog, m_SubscribedLogType);
            }
        }

        /// <summary>
        /// Has an event-handler signature so it can be attached to a window event. A failure is
        /// shown in a message box instead of being thrown.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                SignalRConnection.Disconnect();
                // Cleared only after Disconnect returns, so the null-conditional subscription
                // calls stop reaching the server; if Disconnect throws, the reference stays.
                SignalRConnection = null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Stores the flag and raises the change, then calls the subscribe method for true or the
        /// unsubscribe method for false. The server is called even when the value is unchanged,
        /// which OnConnectionStateChanged relies on to resubscribe. Without a connection, only the
        /// flag changes.
        /// </summary>
        private void Subscribe(ref bool field, bool value, string subscribeMethod, string unsubscribeMethod)
        {
            SetProperty(ref field, value);
            SignalRConnection?.CallMethodOnServer(value ? subscribeMethod : unsubscribeMethod);
        }

        private void OnLogReceived(Log log)
        {
            // The log is passed to the context, which adds it to LogEntries, instead of being
            // added here on the connection's callback.
            WpfContext.AddLogViewModelLogEntry(this, log);
        }

        private void OnConnectionStateChanged(StateChange stateChange)
        {
            WpfContext.ReceiveConnectionEvent(this, stateChange.NewState);
            // Any state other than Connected clears the id and skips resubscribing.
            if (stateChange.NewState != ConnectionState.Connected)
            {
                ConnectionId = string.Empty;
                return;
            }
            // Read only once connected, when the hub connection has its id.
            ConnectionId = SignalRConnection.HubConnection.ConnectionId;

            // A new connection has no subscriptions: send the chosen ones again.
            if (SubscribeAllLogs) { SubscribeAllLogs = true; }
            if (SubscribeOperatorLogs) { SubscribeOperatorLogs = true; }
            if (SubscribeSystemLogs) { SubscribeSystemLogs = true; }
            if (SubscribeControlPointLogs) { SubscribeControlPointLogs = true; }
            if (SubscribeAlarms) { SubscribeAlarms = true; }
            if (SubscribeInfoLogs) { SubscribeInfoLogs = true; }
            // The single-type subscription has no flag setter, so it is sent directly.
            if (m_SubscribedLogType != null) { SignalRConnection.CallMethodOnServer(SignalRMethods.LogSubscribeLog, m_SubscribedLogType); }
        }
    }
}
