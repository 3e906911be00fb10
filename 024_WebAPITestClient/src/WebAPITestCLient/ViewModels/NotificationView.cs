/*
 * Backs a window that shows change notifications pushed over a SignalR hub. The constructor
 * attaches connection-state and object-update handlers, then connects to SetupHub with the given
 * URL and credentials. Eight boolean flags each map to one pair of hub method names and call
 * Subscribe or Unsubscribe whenever they are set; SubscribeToAll sets all eight at once. Incoming
 * objects and state changes are handed to WpfContext, and after every transition to Connected the
 * flags that are on are replayed so the hub receives their subscriptions again on the new
 * connection.
 */
using System;
using System.Collections.ObjectModel;
using WebAPITestCLient.DataProviders;
using WebAPITestCLient.HelperClasses;
using WebAPITestCLient.Models;
using WebAPITestCLient.ViewModels.Commands;

namespace WebAPITestCLient.ViewModels
{
    public class NotificationView : Observable
    {
        private Microsoft.AspNet.SignalR.Client.ConnectionState m_ConnectionState;
        private string m_ConnectionStatus;
        private Credentials m_Credentials;
        private ObservableCollection<ISetupEvent> m_NotificationOutput;
        private bool m_SubscribeToControlpoint;
        private bool m_SubscribeToDASGroup;
        private bool m_SubscribeToGateway;
        private bool m_SubscribeToPerson;
        private bool m_SubscribeToPersonGroup;
        private bool m_SubscribeToSecurityLevelTimeTable;
        private bool m_SubscribeToSharedException;
        private bool m_SubscribeToTimeTable;
        private string m_Url;

        public NotificationView(IContext wpfContext,
                                ISignalRConnection signalRConnection,
                                string url,
                                Credentials credentials)
        {
            WpfContext = wpfContext;
            SignalRConnection = signalRConnection;
            // Url and Credentials are stored first because Connect below reads them back through
            // these properties.
            Url = url;
            Credentials = credentials;
            // The commands must exist before any connection activity, since the ConnectionState
            // setter calls RaiseCanExecuteChanged on two of them.
            ClearOutput = new NotificationClearCommand(this);
            DisconnectSignalR = new DisconnectSignalRCommand(this);
            ConnectSignalR = new ConnectSignalRCommand(this);
            // Handlers are attached before Connect so state changes raised while connecting are
            // not missed.
            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            SignalRConnection.ObjectUpdated += OnObjectUpdated;
            SignalRConnection.Connect(Url, "SetupHub", Credentials);
        }

        public NotificationClearCommand ClearOutput { get; set; }

        public Microsoft.AspNet.SignalR.Client.ConnectionState ConnectionState
        {
            get { return m_ConnectionState; }
            set
            {
                SetProperty(ref m_ConnectionState, value);
                // Mirrors the enum as text for display, e.g. Connected gives "Connected", then
                // refreshes the connect and disconnect commands whose enabled state depends on the
                // connection state.
                ConnectionStatus = Enum.GetName(typeof(Microsoft.AspNet.SignalR.Client.ConnectionState), value);
                DisconnectSignalR.RaiseCanExecuteChanged();
                ConnectSignalR.RaiseCanExecuteChanged();
            }
        }

        public string ConnectionStatus
        {
            get { return m_ConnectionStatus; }
            set { SetProperty(ref m_ConnectionStatus, value); }
        }

        public ConnectSignalRCommand ConnectSignalR { get; }

        public Credentials Credentials
        {
            get { return m_Credentials; }
            set { SetProperty(ref m_Credentials, value); }
        }

        public DisconnectSignalRCommand DisconnectSignalR { get; }

        public ObservableCollection<ISetupEvent> NotificationOutput
        {
            // Never returns null: the collection is created on first read, and a null assigned
            // through the setter is replaced by a new empty collection on the next read.
            get { return m_NotificationOutput ?? (m_NotificationOutput = new ObservableCollection<ISetupEvent>()); }
            set
            {
                SetProperty(ref m_NotificationOutput, value);
                // The clear command is re-evaluated when the collection is replaced, not when
                // items are added to it.
                ClearOutput.RaiseCanExecuteChanged();
            }
        }

        public ISignalRConnection SignalRConnection { get; set; }

        private bool m_SubscribeToAll;
        public bool SubscribeToAll
        {
            get { return this.m_SubscribeToAll; }
            // Sets each of the eight flags to the same value, which sends eight hub calls, one
            // Subscribe or Unsubscribe per entity kind; the individual flags can change afterwards
            // without updating this one.
            set
            {
                this.SetProperty(ref this.m_SubscribeToAll, value);
                SubscribeToControlpoint = value;
                SubscribeToDASGroup = value;
                SubscribeToGateway = value;
                SubscribeToPerson = value;
                SubscribeToPersonGroup = value;
                SubscribeToSecurityLevelTimeTable = value;
                SubscribeToSharedException = value;
                SubscribeToTimeTable = value;
            }
        }

        public bool SubscribeToControlpoint
        {
            get { return m_SubscribeToControlpoint; }
            set
            {
                // Every assignment calls the hub, even when the value does not change, because
                // SetProperty's result is not checked; true sends the Subscribe method name, false
                // the matching Unsubscribe name.
                SetProperty(ref m_SubscribeToControlpoint, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesControlpoints");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesControlpoints");
            }
        }

        public bool SubscribeToDASGroup
        {
            get { return m_SubscribeToDASGroup; }
            set
            {
                SetProperty(ref m_SubscribeToDASGroup, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesDASGroups");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesDASGroups");
            }
        }

        public bool SubscribeToGateway
        {
            get { return m_SubscribeToGateway; }
            set
            {
                SetProperty(ref m_SubscribeToGateway, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesGateways");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesGateways");
            }
        }

        public bool SubscribeToPerson
        {
            get { return m_SubscribeToPerson; }
            set
            {
                SetProperty(ref m_SubscribeToPerson, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesPersons");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesPersons");
            }
        }

        public bool SubscribeToPersonGroup
        {
            get { return m_SubscribeToPersonGroup; }
            set
            {
                SetProperty(ref m_SubscribeToPersonGroup, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesPersonGroups");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesPersonGroups");
            }
        }

        public bool SubscribeToSecurityLevelTimeTable
        {
            get { return m_SubscribeToSecurityLevelTimeTable; }
            set
            {
                SetProperty(ref m_SubscribeToSecurityLevelTimeTable, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesSecurityLevelTimeTables");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesSecurityLevelTimeTables");
            }
        }

        public bool SubscribeToSharedException
        {
            get { return m_SubscribeToSharedException; }
            set
            {
                SetProperty(ref m_SubscribeToSharedException, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesSharedExceptionPeriods");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesSharedExceptionPeriods");
            }
        }

        public bool SubscribeToTimeTable
        {
            get { return m_SubscribeToTimeTable; }
            set
            {
                SetProperty(ref m_SubscribeToTimeTable, value);
                if (value)
                    SignalRConnection.Subscribe("SubscribeChangesTimeTables");
                else
                    SignalRConnection.Unsubscribe("UnsubscribeChangesTimeTables");
            }
        }

        public string Url
        {
            get { return m_Url; }
            set { SetProperty(ref m_Url, value); }
        }

        public IContext WpfContext { get; set; }

        /// <summary>
        /// Runs for each pushed object; the object is passed to WpfContext together with this view,
        /// and nothing here changes NotificationOutput directly.
        /// </summary>
        public void OnObjectUpdated(ISetupEvent obj)
        {
            WpfContext.AddOutputItemEvent(this, obj);
        }

        /// <summary>
        /// Disconnects and drops the connection when the window closes; any exception is shown in a
        /// message box instead of propagating out of the close handler. Afterwards the subscription
        /// setters must not be used, because they call through SignalRConnection.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                SignalRConnection.Disconnect();
                SignalRConnection = null;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Every state change is forwarded to WpfContext first; only a transition to Connected
        /// starts the replay below.
        /// </summary>
        private void OnConnectionStateChanged(Microsoft.AspNet.SignalR.Client.StateChange stateChange)
        {
            WpfContext.RecieveConnectionEvent(this, stateChange.NewState);
            if (stateChange.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
            {
                // X = !(X = !X) turns a true flag false and then true again: the inner assignment
                // sends Unsubscribe and yields false, and the outer assigns !false and sends
                // Subscribe. For SubscribeToPerson the hub receives UnsubscribeChangesPersons then
                // SubscribeChangesPersons, and the flag ends true. Flags that are false send
                // nothing.
                if (SubscribeToControlpoint)
                    SubscribeToControlpoint = !(SubscribeToControlpoint = !SubscribeToControlpoint);
                if (SubscribeToDASGroup)
                    SubscribeToDASGroup = !(SubscribeToDASGroup = !SubscribeToDASGroup);
                if (SubscribeToGateway)
                    SubscribeToGateway = !(SubscribeToGateway = !SubscribeToGateway);
                if (SubscribeToPerson)
                    SubscribeToPerson = !(SubscribeToPerson = !SubscribeToPerson);
                if (SubscribeToPersonGroup)
                    SubscribeToPersonGroup = !(SubscribeToPersonGroup = !SubscribeToPersonGroup);
                if (SubscribeToSecurityLevelTimeTable)
                    SubscribeToSecurityLevelTimeTable = !(SubscribeToSecurityLevelTimeTable = !SubscribeToSecurityLevelTimeTable);
                if (SubscribeToSharedException)
                    SubscribeToSharedException = !(SubscribeToSharedException = !SubscribeToSharedException);
                if (SubscribeToTimeTable)
                    SubscribeToTimeTable = !(SubscribeToTimeTable = !SubscribeToTimeTable);
            }
        }
    }
}
