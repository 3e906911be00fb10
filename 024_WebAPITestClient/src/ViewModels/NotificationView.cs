/*
 * Drives a window that shows setup-change notifications pushed over a SignalR connection to the
 * hub named SetupHub. The main constructor stores its dependencies, creates the clear, connect and
 * disconnect commands, hooks the connection's state and object events, and then connects. Each
 * SubscribeTo* setter stores its flag and at once calls a matching Subscribe or Unsubscribe method
 * on the server; SubscribeToAll fans out to all ten flags. Incoming objects and state changes are
 * handed to the WPF context, and on each change to Connected the flags that are on are sent again.
 * OnWindowClosing disconnects and drops the connection.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.AspNet.SignalR.Client;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.NotificationWindowCommands;

namespace WebAPITestClient.ViewModels
{
    public class NotificationView : Observable
    {
        private ConnectionState m_ConnectionState;
        private string m_ConnectionStatus;
        private Credentials m_Credentials;
        private ObservableCollection<ISetupEvent> m_NotificationOutput;

        private bool m_SubscribeToControlPoint;
        private bool m_SubscribeToDASGroup;
        private bool m_SubscribeToGateway;
        private bool m_SubscribeToPerson;
        private bool m_SubscribeToPersonGroup;
        private bool m_SubscribeToSecurityLevelTimeTable;
        private bool m_SubscribeToSharedException;
        private bool m_SubscribeToTimeTable;
        private string m_Url;
        private bool m_SubscribeToAll;
        private bool m_SubscribeToOperator;
        private bool m_SubscribeToArea;
        /// <summary>
        /// Assigned only in the main constructor and passed to Connect; the parameterless
        /// constructor leaves it null.
        /// </summary>
        public readonly string SelectedOperatorGroupGuid;


        /// <summary>
        /// Leaves SignalRConnection, WpfContext and the commands unset, so the SubscribeTo* setters
        /// and the ConnectionState setter would hit a null; only the other constructor gives a
        /// working view.
        /// </summary>
        public NotificationView()
        {

        }



        public NotificationView(IContext wpfContext, ISignalRConnection signalRConnection, string url, Credentials credentials, string selectedOperatorGroupGuid)
        {
            WpfContext = wpfContext;
            SignalRConnection = signalRConnection;
            Url = url;
            Credentials = credentials;
            // The commands and both event handlers are set up before Connect, which is the last
            // step, so anything raised while connecting finds them in place.
            ClearOutput = new NotificationClearCommand(this);
            DisconnectSignalR = new DisconnectSignalRCommand(this);
            ConnectSignalR = new ConnectSignalRCommand(this);
            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            SignalRConnection.ObjectUpdated += OnObjectUpdated;
            // All subscription flags are still false at this point, so no subscription is sent
            // until a flag is set.
            SelectedOperatorGroupGuid = selectedOperatorGroupGuid;
            SignalRConnection.Connect(url, "SetupHub", credentials, SelectedOperatorGroupGuid);
        }

        public NotificationClearCommand ClearOutput { get; set; }

        /// <summary>
        /// The SignalR connectionstate
        /// </summary>
        public ConnectionState ConnectionState
        {
            get => m_ConnectionState;
            set
            {
                // Example: setting Connected stores the state, sets ConnectionStatus to
                // "Connected", and asks both connection commands to re-query CanExecute, so their
                // enabled state follows the connection.
                SetProperty(ref m_ConnectionState, value, nameof(ConnectionState));
                ConnectionStatus = Enum.GetName(typeof(ConnectionState), value);
                DisconnectSignalR.RaiseCanExecuteChanged();
                ConnectSignalR.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The string visualizing the SignalR connectionstate
        /// </summary>
        public string ConnectionStatus
        {
            get => m_ConnectionStatus;
            set => SetProperty(ref m_ConnectionStatus, value, nameof(ConnectionStatus));
        }

        public ConnectSignalRCommand ConnectSignalR { get; }


        public Credentials Credentials
        {
            get => m_Credentials;
            set => SetProperty(ref m_Credentials, value, nameof(Credentials));
        }

        public DisconnectSignalRCommand DisconnectSignalR { get; }

        public ObservableCollection<ISetupEvent> NotificationOutput
        {
            // The collection is created on first read, so callers and bindings get an empty
            // collection instead of null.
            get => m_NotificationOutput ?? (m_NotificationOutput = new ObservableCollection<ISetupEvent>());
            set
            {
                SetProperty(ref m_NotificationOutput, value, nameof(NotificationOutput));
                // ClearOutput re-queries CanExecute only when the whole collection is replaced;
                // items added to the existing collection do not pass through this setter.
                ClearOutput.RaiseCanExecuteChanged();
            }

        }

        public ISignalRConnection SignalRConnection { get; set; }


        /// <summary>
        /// Bool used to trigger a subscription to all possible events.
        /// </summary>
        public bool SubscribeToAll
        {
            // Reports only the last value assigned here; it is not recalculated when a single flag
            // is changed afterwards.
            get => m_SubscribeToAll;
            set
            {
                // Each assignment below goes through a setter that calls the server. Toggling this
                // flag therefore sends ten subscribe or unsubscribe calls, one per resource type,
                // even for flags that already held the value.
                SetProperty(ref m_SubscribeToAll, value, nameof(SubscribeToAll));
                SubscribeToControlPoint = value;
                SubscribeToDASGroup = value;
                SubscribeToGateway = value;
                SubscribeToPerson = value;
                SubscribeToPersonGroup = value;
                SubscribeToSecurityLevelTimeTable = value;
                SubscribeToSharedException = value;
                SubscribeToTimeTable = value;
                SubscribeToOperator = value;
                SubscribeToArea = value;
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of area changes.
        /// </summary>
        public bool SubscribeToArea
        {
            get => m_SubscribeToArea;
            set
            {
                SetProperty(ref m_SubscribeToArea, value, nameof(SubscribeToArea));
                // The server call is made whether or not SetProperty saw a change, so assigning
                // the current value sends the call again. OnConnectionStateChanged relies on this
                // to renew subscriptions.
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesAreas" : "UnsubscribeChangesAreas");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of controlpoint changes.
        /// </summary>
        public bool SubscribeToControlPoint
        {
            get => m_SubscribeToControlPoint;
            set
            {
                SetProperty(ref m_SubscribeToControlPoint, value, nameof(SubscribeToControlPoint));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesControlPoints" : "UnsubscribeChangesControlPoints");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of DAS-group changes.
        /// </summary>
        public bool SubscribeToDASGroup
        {
            get => m_SubscribeToDASGroup;
            set
            {
                SetProperty(ref m_SubscribeToDASGroup, value, nameof(SubscribeToDASGroup));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesDASGroups" : "UnsubscribeChangesDASGroups");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of gateway changes.
        /// </summary>
        public bool SubscribeToGateway
        {
            get => m_SubscribeToGateway;
            set
            {
                SetProperty(ref m_SubscribeToGateway, value, nameof(SubscribeToGateway));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesGateways" : "UnsubscribeChangesGateways");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of person changes.
        /// </summary>
        public bool SubscribeToPerson
        {
            get => m_SubscribeToPerson;
            set
            {
                SetProperty(ref m_SubscribeToPerson, value, nameof(SubscribeToPerson));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesPersons" : "UnsubscribeChangesPersons");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of person-group changes.
        /// </summary>
        public bool SubscribeToPersonGroup
        {
            get => m_SubscribeToPersonGroup;
            set
            {
                SetProperty(ref m_SubscribeToPersonGroup, value, nameof(SubscribeToPersonGroup));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesPersonGroups" : "UnsubscribeChangesPersonGroups");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of security-level timetable changes.
        /// </summary>
        public bool SubscribeToSecurityLevelTimeTable
        {
            get => m_SubscribeToSecurityLevelTimeTable;
            set
            {
                SetProperty(ref m_SubscribeToSecurityLevelTimeTable, value, nameof(SubscribeToSecurityLevelTimeTable));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesSecurityLevelTimeTables" : "UnsubscribeChangesSecurityLevelTimeTables");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of shared exception period changes.
        /// </summary>
        public bool SubscribeToSharedException
        {
            get => m_SubscribeToSharedException;
            set
            {
                SetProperty(ref m_SubscribeToSharedException, value, nameof(SubscribeToSharedException));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesSharedExceptionPeriods" : "UnsubscribeChangesSharedExceptionPeriods");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of timetable changes.
        /// </summary>
        public bool SubscribeToTimeTable
        {
            get => m_SubscribeToTimeTable;
            set
            {
                SetProperty(ref m_SubscribeToTimeTable, value, nameof(SubscribeToTimeTable));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesTimeTables" : "UnsubscribeChangesTimeTables");
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription of operator changes.
        /// </summary>
        public bool SubscribeToOperator
        {
            get => m_SubscribeToOperator;
            set
            {
                SetProperty(ref m_SubscribeToOperator, value, nameof(SubscribeToOperator));
                SignalRConnection.CallMethodOnServer(value ? "SubscribeChangesOperators" : "UnsubscribeChangesOperators");
            }
        }

        public string Url
        {
            get => m_Url;
            set => SetProperty(ref m_Url, value, nameof(Url));
        }

        public IContext WpfContext { get; set; }

        public void OnObjectUpdated(ISetupEvent obj)
        {
            // Nothing is added to NotificationOutput here; the event and this view are handed to
            // the WPF context.
            WpfContext.AddOutputItemEvent(this, obj);
        }

        /// <summary>
        /// Event handler for when the window for is about to close.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                // After this the connection reference is null, so a later SubscribeTo* assignment
                // would throw. Errors from disconnecting are shown in a message box and are not
                // propagated.
                SignalRConnection.Disconnect();
                SignalRConnection = null;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Connectionstate changed event.
        /// </summary>
        /// <param name="stateChange"></param>
        private void OnConnectionStateChanged(StateChange stateChange)
        {
            // The context is told about every state, but subscriptions are resent only when the
            // new state is Connected.
            WpfContext.ReceiveConnectionEvent(this, stateChange.NewState);
            if (stateChange.NewState != ConnectionState.Connected) return;
            // Each flag that is true is assigned to itself, which reruns its setter and resends
            // the Subscribe call on the new connection. Flags that are false are skipped, so no
            // Unsubscribe calls are sent.
            if (SubscribeToArea) { SubscribeToArea = SubscribeToArea; }
            if (SubscribeToControlPoint) { SubscribeToControlPoint = SubscribeToControlPoint; }
            if (SubscribeToDASGroup) { SubscribeToDASGroup = SubscribeToDASGroup; }
            if (SubscribeToGateway) { SubscribeToGateway = SubscribeToGateway; }
            if (SubscribeToPerson) { SubscribeToPerson = SubscribeToPerson; }
            if (SubscribeToPersonGroup) { SubscribeToPersonGroup = SubscribeToPersonGroup; }
            if (SubscribeToSecurityLevelTimeTable) { SubscribeToSecurityLevelTimeTable = SubscribeToSecurityLevelTimeTable; }
            if (SubscribeToSharedException) { SubscribeToSharedException = SubscribeToSharedException; }
            if (SubscribeToTimeTable) { SubscribeToTimeTable = SubscribeToTimeTable; }
            if (SubscribeToOperator) { SubscribeToOperator = SubscribeToOperator; }
        }
    }
}
