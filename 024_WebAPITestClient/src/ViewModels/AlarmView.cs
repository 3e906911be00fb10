/*
 * Keeps a live list of alarm logs for one operator group. The constructor wires SignalR events and
 * connects to the log hub. Each connect then triggers SyncAlarms, which reloads the full alarm
 * list over the Web API, and pushed events add new alarms or remove cleared ones. Only logs whose
 * IsAlarm is true enter LogEntries, each wrapped in an AlarmContainer with a selection flag. Each
 * change to LogEntries is followed by refreshing the two clear commands' can-execute state, and
 * collection edits from events go through Execute.OnUIThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.AlarmWindowCommands;

namespace WebAPITestClient.ViewModels
{
    public class AlarmView : Observable
    {
        /// <summary>
        /// Operator group GUID handed to SignalRConnection.Connect; it is not read anywhere else in
        /// this class.
        /// </summary>
        private readonly string m_SelectedOperatorGroupGuid;

        public AlarmView(IContext wpfContext, ISignalRConnection signalRConnection, IWebAPIConnection webAPIConnection, string url, Credentials credentials, string selectedOperatorGroupGuid)
        {
            m_SelectedOperatorGroupGuid = selectedOperatorGroupGuid;
            WpfContext = wpfContext;
            SignalRConnection = signalRConnection;
            WebAPIConnection = webAPIConnection;
            Url = url;
            Credentials = credentials;
            // StringEnumConverter lets enum fields written as names in the JSON be converted when
            // SyncAlarms reads the log list.
            JsonSerializer = new JsonSerializer { Converters = { new StringEnumConverter() } };
            ClearAlarmViewCommand = new ClearAlarmViewCommand(this);
            ClearSelectedAlarmsCommand = new ClearSelectedAlarmsCommand(this);
            GetAlarmsCommand = new GetAlarmsCommand(this);

            // Handlers are attached before Connect so that the first state change and any early
            // pushed events reach this view.
            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            SignalRConnection.LogReceived += OnLogReceived;
            SignalRConnection.AlarmsCleared += OnAlarmsCleared;
            SignalRConnection.Connect(Url, "LogHub", Credentials, m_SelectedOperatorGroupGuid);
        }

        public JsonSerializer JsonSerializer { get; set; }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. On a failed reply
        /// LogEntries is left as it was, but the command states are still refreshed.
        /// </summary>
        public async void SyncAlarms()
        {
            var response = await WebAPIConnection.GetAlarms();
            if (response.Response.IsSuccessful)
            {
                string data = response.Response.Content;
                // Only a body starting with '[' is parsed as a JSON array of logs. Any other body
                // gives null, so the list is cleared and stays empty.
                var alarms = data.StartsWith("[") ? JArray.Parse(data).ToObject<List<Log>>(JsonSerializer) : null;
                Execute.OnUIThread(() =>
                {
                    // Clearing rather than replacing the collection keeps the same instance that
                    // the view is bound to.
                    LogEntries.Clear();
                    alarms?.ForEach(log =>
                    {
                        // Null entries and non-alarm logs in the array are dropped, the same
                        // filter that OnLogReceived applies.
                        if ((log != null) && (log.IsAlarm == true))
                        {
                            var logContainer = new AlarmContainer() { Selected = false, Log = log };
                            LogEntries.Add(logContainer);
                        }
                    });
                });
            }
            ClearAlarmViewCommand.RaiseCanExecuteChanged();
            ClearSelectedAlarmsCommand.RaiseCanExecuteChanged();
        }

        private bool m_SubscribeLogsAlarm;
        public bool SubscribeLogsAlarm
        {
            get => m_SubscribeLogsAlarm;
            set
            {
                SetProperty(ref m_SubscribeLogsAlarm, value);
                // The server calls run on every set, even when the value is unchanged, which lets
                // OnConnectionStateChanged re-send the subscriptions by assigning the property to
                // itself. For example, true sends SubscribeAlarms and then SubscribeAlarmsCleared.
                SignalRConnection.CallMethodOnServer(value ? "SubscribeAlarms" : "UnsubscribeAlarms");
                SignalRConnection.CallMethodOnServer(value ? "SubscribeAlarmsCleared" : "UnsubscribeAlarmsCleared");
            }
        }

        /// <summary>
        /// Reports each new state to the WPF context. On Connected it records the connection id,
        /// renews the alarm subscriptions if they were switched on, and resyncs the list so it
        /// matches the server after a reconnect.
        /// </summary>
        private void OnConnectionStateChanged(StateChange stateChange)
        {
            WpfContext.ReceiveConnectionEvent(this, stateChange.NewState);
            if (stateChange.NewState == ConnectionState.Connected)
            {
                ConnectionId = SignalRConnection.HubConnection.ConnectionId;
                if (SubscribeLogsAlarm)
                {
                    SubscribeLogsAlarm = SubscribeLogsAlarm;
                }
                Execute.OnUIThread(SyncAlarms);
            }
            else
            {
                ConnectionId = string.Empty;
            }
        }

        private ConnectionState m_ConnectionState;
        public ConnectionState ConnectionState
        {
            get => m_ConnectionState;
            set
            {
                SetProperty(ref m_ConnectionState, value);
                // ConnectionStatus holds the enum member's name; for example,
                // ConnectionState.Connected gives "Connected".
                ConnectionStatus = Enum.GetName(typeof(ConnectionState), value);
            }
        }

        private ObservableCollection<AlarmContainer> m_LogEntries;
        public ObservableCollection<AlarmContainer> LogEntries
        {
            // Created on first read, so LogEntries is never null even before the first sync.
            get => m_LogEntries ?? (m_LogEntries = new ObservableCollection<AlarmContainer>());
            set
            {
                SetProperty(ref m_LogEntries, value);
                ClearAlarmViewCommand.RaiseCanExecuteChanged();
                ClearSelectedAlarmsCommand.RaiseCanExecuteChanged();
            }
        }

        private string m_ConnectionStatus;
        public string ConnectionStatus
        {
            get => m_ConnectionStatus;
            set => SetProperty(ref m_ConnectionStatus, value);
        }

        private string m_ConnectionId;
        public string ConnectionId
        {
            // A null id reads as an empty string, so bindings never receive null.
            get => m_ConnectionId ?? string.Empty;
            set => SetProperty(ref m_ConnectionId, value);
        }

        public IWebAPIConnection WebAPIConnection { get; set; }
        public ISignalRConnection SignalRConnection { get; set; }
        private Credentials m_Credentials;
        public Credentials Credentials
        {
            get => m_Credentials;            
            set => SetProperty(ref m_Credentials, value);
        }

        private string m_Url;
        public string Url
        {
            get => m_Url;            
            set => SetProperty(ref m_Url, value);
        }
        public IContext WpfContext { get; set; }

        /// <summary>
        /// Detaches from the server when the window closes. Any error is shown in a message box
        /// instead of escaping the closing handler.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                SignalRConnection.Disconnect();
                SignalRConnection = null;
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(exception.ToString());
            }
        }

        public ClearAlarmViewCommand ClearAlarmViewCommand { get; set; }
        public ClearSelectedAlarmsCommand ClearSelectedAlarmsCommand { get; set; }
        public GetAlarmsCommand GetAlarmsCommand { get; set; }

        private string m_ActiveLog;
        public string ActiveLog
        {
            get => m_ActiveLog;            
            set
            {
                SetProperty(ref m_ActiveLog, value);
                ClearAlarmViewCommand.RaiseCanExecuteChanged();
            }
        }

        private bool m_AutoScroll;
        public bool AutoScroll
        {
            get => m_AutoScroll;
            set => SetProperty(ref m_AutoScroll, value);
        }

        /// <summary>
        /// The add runs on the UI thread, and null or non-alarm logs are ignored, matching the
        /// SyncAlarms filter.
        /// </summary>
        private void OnLogReceived(Log log)
        {
            Execute.OnUIThread(() =>
            {
                if ((log != null) && (log.IsAlarm == true))
                {
                    LogEntries.Add(new AlarmContainer { Selected = false, Log = log });
                    ClearAlarmViewCommand.RaiseCanExecuteChanged();
                    ClearSelectedAlarmsCommand.RaiseCanExecuteChanged();
                }
            });
        }
        private void OnAlarmsCleared(IEnumerable<long> ids)
        {
            // Ids are lifted to long? so Contains can compare them with Log.Id. For example, ids
            // [5, 9] remove every container whose log id is 5 or 9, and ids with no matching entry
            // are ignored.
            var logsToFind = ids.Select(x => (long?) x).ToList();
            // Matches are copied into a list first, so the later Remove calls never modify
            // LogEntries while it is being enumerated.
            var logs = LogEntries.Where(x => logsToFind.Contains(x.Log.Id))
                .ToList();

            Execute.OnUIThread(() =>
            {
                foreach (var log in logs)
                {
                    LogEntries.Remove(log);
                }
                ClearAlarmViewCommand.RaiseCanExecuteChanged();
                ClearSelectedAlarmsCommand.RaiseCanExecuteChanged();
            });
        }

        /// <summary>
        /// Pairs a log with a Selected flag. Both raise change notifications through SetProperty,
        /// so a view can bind row selection to them.
        /// </summary>
        public class AlarmContainer : Observable
        {
            private bool m_Selected;

            public bool Selected
            {
                get => m_Selected;                
                set => SetProperty(ref m_Selected, value);
            }

            private Log m_Log;
            public Log Log
            {
                get => m_Log;
                set => SetProperty(ref m_Log, value);
            }
        }
    }
}
