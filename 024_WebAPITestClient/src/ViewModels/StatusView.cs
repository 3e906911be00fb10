using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json.Linq;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;

namespace WebAPITestClient.ViewModels
{
    /// <summary>
    /// View for status window.
    /// </summary>
    public class StatusView : Observable
    {
        /// <summary>
        /// Holds the hub connection id while connected and is empty otherwise.
        /// </summary>
        private string m_ConnectionId;

        private string m_ConnectionStatus;

        private ConnectionState m_ConnectionState;

        private string m_StatusObjectString;

        private KeyValuePair<string, string> m_SelectedStatusResourceType;

        private JObject m_StatusObject;

        private bool m_IsStatusGuidSelected;

        private KeyValuePair<string, Guid> m_SelectedStatusGuid;

        private bool m_SubscribedToStatusResource;

        private bool m_SubscribedToAllStatus;

        public StatusView() { }
        /// <summary>
        /// Sets up the view and connects to the operation hub.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="credentials"></param>
        /// <param name="webAPIConnection"></param>
        public StatusView(string url, Credentials credentials, IWebAPIConnection webAPIConnection, ISignalRConnection signalRConnection, string selectedOperatorGroupGuid)
        {
            Url = url;
            Credentials = credentials;
            WebAPIConnection = webAPIConnection;
            SignalRConnection = signalRConnection;

            // Set the resources that can be subscribed to for status.
            StatusResourceTypes = new ObservableCollection<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string,string>("OperationControlPoint", "v1/operation/controlpoint"),
                        new KeyValuePair<string,string>("OperationGateway", "v1/operation/gateway"),
                        new KeyValuePair<string,string>("OperationGatewayConnector", "v1/operation/gatewayconnector")
                    };

            StatusResourceGuidList = new ObservableCollection<KeyValuePair<string, Guid>>();
            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            signalRConnection.ObjectStatusUpdated += OnStatusObjectUpdated;
            // The handlers are attached before Connect so the first state change already triggers
            // ConnectionId updates and resubscription.
            SignalRConnection.Connect(Url, "OperationHub", Credentials, selectedOperatorGroupGuid);

        }

        public string Url { get; }
        public Credentials Credentials { get; }
        public IWebAPIConnection WebAPIConnection { get; set; }
        public ISignalRConnection SignalRConnection { get; set; }

        public bool IsStatusGuidSelected
        {
            get => m_IsStatusGuidSelected;
            set => SetProperty(ref m_IsStatusGuidSelected, value, nameof(IsStatusGuidSelected));
        }
        /// <summary>
        /// Used to store the selected status guid.
        /// </summary>
        public KeyValuePair<string, Guid> SelectedStatusGuid
        {
            get => m_SelectedStatusGuid;
            set
            {
                // An unchanged selection returns early, so it neither resets the subscription nor
                // re-evaluates IsStatusGuidSelected.
                if (!SetProperty(ref m_SelectedStatusGuid, value, nameof(SelectedStatusGuid))) { return; }

                // The default pair has a null key, so an empty list leaves nothing selected.
                IsStatusGuidSelected = !string.IsNullOrWhiteSpace(value.Key);

                if (!SubscribedToStatusResource) return;
                // Switching targets unsubscribes the old guid; the user must subscribe again for
                // the new one.
                SubscribedToStatusResource = false;
            }
        }

        public Guid SubscribedGuid { get; set; }

        /// <summary>
        /// Bool used to trigger a subscription to status changes of the selected resource.
        /// </summary>
        public bool SubscribedToStatusResource
        {
            get => m_SubscribedToStatusResource;
            set
            {
                SetProperty(ref m_SubscribedToStatusResource, value, nameof(SubscribedToStatusResource));
                if (!value)
                {
                    // SubscribedGuid is cleared only after the server call finishes, so the
                    // unsubscribe still sends the old guid.
                    SignalRConnection?.CallMethodOnServer("UnsubscribeChange", SubscribedGuid)
                        .ContinueWith(
                            task => { SubscribedGuid = Guid.Empty; });
                    return;
                }

                // This list offers no area entry, so the area case here is never reached from it;
                // any unknown type falls back to control point.
                var method = SelectedStatusResourceType.Value switch
                {
                    "v1/operation/area" => "SubscribeArea",
                    "v1/operation/gateway" => "SubscribeChangesGateway",
                    "v1/operation/gatewayconnector" => "SubscribeChangesGatewayConnector",
                    _ => "SubscribeChangesControlPoint",
                };

                SignalRConnection?.CallMethodOnServer(method, SelectedStatusGuid.Value);
                // The guid is recorded right away, without waiting for the call, so a later
                // unsubscribe targets it.
                SubscribedGuid = SelectedStatusGuid.Value;
            }
        }

        /// <summary>
        /// Bool used to trigger a subscription to all status changes
        /// </summary>
        public bool SubscribedToAllStatus
        {
            get => m_SubscribedToAllStatus;
            set
            {
                SetProperty(ref m_SubscribedToAllStatus, value, nameof(SubscribedToAllStatus));
                // The snapshot of guids is taken at the time of the toggle; guids loaded
                // afterwards are not included in the subscription.
                var guids = StatusResourceGuidList.ToList().Select(x => x.Value).ToList();
                if (!value)
                {
                    SignalRConnection?.CallMethodOnServer("UnsubscribeChanges", guids);
                    return;
                }

                var method = SelectedStatusResourceType.Value switch
                {
                    "v1/operation/area" => "SubscribeAreas",
                    "v1/operation/gateway" => "SubscribeChangesGateways",
                    "v1/operation/gatewayconnector" => "SubscribeChangesGatewayConnectors",
                    _ => "SubscribeChangesControlPoints",
                };

                SignalRConnection?.CallMethodOnServer(method, guids);
            }
        }

        /// <summary>
        /// Used to store the selected status resource type.
        /// </summary>
        public KeyValuePair<string, string> SelectedStatusResourceType
        {
            get => m_SelectedStatusResourceType;
            set
            {
                if (SetProperty(ref m_SelectedStatusResourceType, value, nameof(SelectedStatusResourceType)))
                {
                    // Changing the type reloads the guid list, which in turn resets
                    // SelectedStatusGuid and ends any single-resource subscription.
                    FillStatusResourceGuidList();
                }
            }
        }

        /// <summary>
        /// The object containing the status
        /// </summary>
        public JObject StatusObject
        {
            get => m_StatusObject;
            set
            {
                // The string is updated only when the object actually changes, but a null value
                // always clears the text, even if it was already null.
                if (SetProperty(ref m_StatusObject, value, nameof(StatusObject)) && value != null)
                {
                    StatusObjectString = value.ToString();
                    return;
                }

                if (value == null)
                {
                    StatusObjectString = string.Empty;
                }
            }
        }
        /// <summary>
        /// The text of the object containing the status
        /// </summary>
        public string StatusObjectString
        {
            get => m_StatusObjectString;
            set => SetProperty(ref m_StatusObjectString, value, nameof(StatusObjectString));
        }

        /// <summary>
        /// The list of types possible to subscribe updates from.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, string>> StatusResourceTypes { get; set; }

        /// <summary>
        /// The list of guids that was recorded in latest changes per resource type.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, Guid>> StatusResourceGuidList { get; set; }

        public ConnectionState ConnectionState
        {
            get => m_ConnectionState;
            set
            {
                SetProperty(ref m_ConnectionState, value, nameof(ConnectionState));
                ConnectionStatus = Enum.GetName(typeof(ConnectionState), value);
            }
        }
        public string ConnectionStatus { get => m_ConnectionStatus; set => SetProperty(ref m_ConnectionStatus, value, nameof(ConnectionStatus)); }

        /// <summary>
        /// The current signalR-connection ID.
        /// </summary>
        public string ConnectionId { get => m_ConnectionId ?? string.Empty; set => SetProperty(ref m_ConnectionId, value, nameof(ConnectionId)); }

        /// <summary>
        /// Event handler for incoming websocket-events
        /// </summary>
        /// <param name="obj"></param>
        public void OnStatusObjectUpdated(object obj)
        {
            // Pushes arrive on a SignalR thread; the bound property must be set on the UI thread.
            Execute.OnUIThread(() => { StatusObject = JObject.FromObject(obj); });
        }

        /// <summary>
        /// Fills the get guid combo with guids from current resource type retrieved from a summary call.
        /// </summary>
        public void FillStatusResourceGuidList()
        {
            Execute.OnUIThread(async () =>
            {
                if (!string.IsNullOrWhiteSpace(SelectedStatusResourceType.Value))
                {

                    // Items are removed one at a time instead of replacing the collection, so
                    // bindings keep the same instance.
                    while (StatusResourceGuidList.Any())
                    {
                        // Seems like ObservableCollection automatically updates dependencyproperties so no need to trigger
                        // the full changeset-handler.
                        StatusResourceGuidList.RemoveAt(0);
                    }

                    // Up to 10000 entries are requested; any more are not listed.
                    var summaryResult = await WebAPIConnection.GetResourceList(SelectedStatusResourceType.Value, 10000L, false);
                    var controlPointSummaryList = HandleSummaryResponse(summaryResult);

                    foreach (var item in controlPointSummaryList)
                    {
                        StatusResourceGuidList.Add(item);
                    }

                    // Set defaults after population of the list.
                    SelectedStatusGuid = !StatusResourceGuidList.Any()
                        ? new KeyValuePair<string, Guid>()
                        : StatusResourceGuidList.First();
                }
            });
        }

        /// <summary>
        /// Handle initial call to load a summary.
        /// </summary>
        /// <param name="response"></param>
        public List<KeyValuePair<string, Guid>> HandleSummaryResponse(IAPIResponse response)
        {
            // A failed request gives an empty list, so the guid list is left empty rather than
            // showing an error.
            if (!response.Response.IsSuccessful)
            {
                // error
                return new List<KeyValuePair<string, Guid>>();
            }

            var controlPointSummaryList = TextUtils.ExtractObjectReference(response.Response.Content);
            return controlPointSummaryList;
        }

        /// <summary>
        /// Event handler for when the window for is about to close.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                SignalRConnection.Disconnect();
                SignalRConnection = null;
                WebAPIConnection = null;
            }
            catch (Exception exc)
            {
                System.Windows.MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Updates output textview.
        /// </summary>
        private void UpdateText()
        {
            Execute.OnUIThread(() => { StatusObjectString = StatusObject?.ToString() ?? string.Empty; });
        }

        /// <summary>
        /// Event handler for when the connectionstate changes.
        /// </summary>
        /// <param name="stateChange"></param>
        private void OnConnectionStateChanged(StateChange stateChange)
        {
            Execute.OnUIThread(() => { ConnectionState = stateChange.NewState; });
            // This is read outside the UI dispatch and may run before ConnectionState has been
            // updated.
            ConnectionId = stateChange.NewState == ConnectionState.Connected ? SignalRConnection.HubConnection.ConnectionId : string.Empty;

            // Self-assignment re-runs the setter and resends the subscribe call after a reconnect.
            // A state change while the flag is off sends nothing.
            if (SubscribedToStatusResource) { SubscribedToStatusResource = SubscribedToStatusResource; }

            if (SubscribedToAllStatus) { SubscribedToAllStatus = SubscribedToAllStatus; }
        }
    }
}
