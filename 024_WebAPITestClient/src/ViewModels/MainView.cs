/*
 * Backs the main window and its edit, log and status tabs, and tracks the windows it opens.
 * CredentialsInputLostFocus, which also runs when the operator group changes, rebuilds the
 * IWebAPIConnection; the request commands check that connection before use. The edit tab loads the
 * ids of a chosen resource type and sends create, read, update and delete requests, showing each
 * response in EditContent and EditDetails. The log tab turns its filter fields into a query and
 * pages with skip and take. The status tab reads and commands operation objects, and it keeps a
 * separate SignalR subscription that follows the chosen object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.UniLockConstants;
using WebAPITestClient.ViewModels.Commands;
using WebAPITestClient.ViewModels.Commands.EditObjectCommands;
using WebAPITestClient.ViewModels.Commands.LogViewCommands;
using WebAPITestClient.ViewModels.Commands.StatusViewCommands.StatusResourceCommands;

namespace WebAPITestClient.ViewModels
{
    /// <summary>
    /// View of the main window: the connection settings, the output of the requests, and the
    /// edit, status and log tabs; opens the other windows.
    /// </summary>
    public class MainView : Observable, IMainView, IEditObjectTab, ILogTabView, IStatusTab
    {
        private string m_Url;
        private string m_Username;
        private string m_Password;
        /// <summary>
        /// Starts empty so the Progress handler can append to it.
        /// </summary>
        private string m_ViewObjectList = string.Empty;
        private bool m_WaitCursorActive;
        private KeyValuePair<string, Guid> m_SelectedOperatorGroup;
        private string m_EditContent;
        private string m_EditDetails;
        private string m_EditRequest;
        private string m_EditRequestLength;
        private bool m_IsGuidSelected;
        private KeyValuePair<string, Guid> m_SelectedResource;
        private string m_TimeOfDayString;
        private KeyValuePair<string, string> m_SelectedResourceTypeEditTab;
        private string m_ActiveLog;
        private bool m_FilterIncludeDescription;
        /// <summary>
        /// The log filter starts at the first page of 100: skip 0, take 100.
        /// </summary>
        private string m_FilterTake = "100";
        private string m_FilterSkip = "0";
        private int m_LogEntryAmount;
        private int m_CurrentLogPage;
        private string m_FilterFromDate;
        private string m_FilterToDate;
        private string m_FilterLogType;
        private string m_FilterControlPointName;
        private string m_FilterPersonName;
        private string m_FilterControlPointId;
        private string m_FilterPersonId;
        private string m_FilterFromTimeOfDay;
        private string m_FilterToTimeOfDay;
        private bool m_IsStatusGuidSelected;
        private KeyValuePair<string, Guid> m_SelectedStatusGuid;
        private KeyValuePair<string, string> m_SelectedStatusResourceType;
        private string m_StatusObjectString;
        private bool m_SubscribedToStatusResource;
        private int m_TestCurrentConnections;
        private ConnectionState m_ConnectionState;
        private string m_Timeshift;

        public MainView(IContext wpfContext)
        {
            WpfContext = wpfContext;
            // Reads and writes enums as their names; it is used when log search results are turned
            // into Log objects.
            JsonSerializer = new JsonSerializer { Converters = { new StringEnumConverter() } };
            AvailableOperatorGroups = new ObservableCollection<KeyValuePair<string, Guid>>();

            NotificationWindowList = new List<NotificationWindow>();
            LogWindowList = new List<LogWindow>();
            StatusWindowList = new List<StatusWindow>();
            AlarmWindowList = new List<AlarmWindow>();
            AreaWindowList = new List<AreaWindow>();
            OpenNotificationWindowCommand = new OpenNotificationWindowCommand(this);
            OpenLogWindowCommand = new OpenLogWindowCommand(this);
            OpenStatusWindowCommand = new OpenStatusWindowCommand(this);
            OpenAlarmWindowCommand = new OpenAlarmWindowCommand(this);
            OpenAreaWindowCommand = new OpenAreaWindowCommand(this);

            LogEntries = new ObservableCollection<Log>();
            GetLogsCommand = new GetLogsCommand(this);
            NextLogPageCommand = new NextLogPageCommand(this);
            PreviousLogPageCommand = new PreviousLogPageCommand(this);

            // The tab property setters call these commands with ?., so the setters do nothing
            // extra while a command is still null.
            InitEditObjectTab();
            InitStatusTab();
        }

        #region Main

        public IContext WpfContext { get; }
        public JsonSerializer JsonSerializer { get; set; }
        public Credentials Credentials { get; set; }
        /// <summary>
        /// Null while the address is not a valid absolute address.
        /// </summary>
        public IWebAPIConnection WebAPIConnection { get; set; }

        public List<NotificationWindow> NotificationWindowList { get; }
        public List<LogWindow> LogWindowList { get; }
        public List<StatusWindow> StatusWindowList { get; }
        public List<AlarmWindow> AlarmWindowList { get; }
        public List<AreaWindow> AreaWindowList { get; }
        public OpenNotificationWindowCommand OpenNotificationWindowCommand { get; }
        public OpenLogWindowCommand OpenLogWindowCommand { get; }
        public OpenStatusWindowCommand OpenStatusWindowCommand { get; }
        public OpenAlarmWindowCommand OpenAlarmWindowCommand { get; }
        public OpenAreaWindowCommand OpenAreaWindowCommand { get; }

        /// <summary>
        /// The service's address, ending with a slash (e.g. https://server:port/).
        /// </summary>
        public string Url { get => m_Url; set => SetProperty(ref m_Url, value); }
        public string Username { get => m_Username; set => SetProperty(ref m_Username, value); }
        public string Password { get => m_Password; set => SetProperty(ref m_Password, value); }

        /// <summary>
        /// Pairs of key and id, filled by UpdateAvailableOperatorGroupList.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, Guid>> AvailableOperatorGroups { get; }

        public KeyValuePair<string, Guid> SelectedOperatorGroup
        {
            get => m_SelectedOperatorGroup;
            set
            {
                // Only a real change rebuilds the connection. SelectedOperatorGroupGuid is
                // derived, so its change is raised by hand.
                if (SetProperty(ref m_SelectedOperatorGroup, value))
                {
                    OnPropertyChanged(nameof(SelectedOperatorGroupGuid));
                    // The operator group is sent as a header of every request.
                    CredentialsInputLostFocus();
                }
            }
        }

        /// <summary>
        /// The chosen operator group's id, or null when none is chosen.
        /// </summary>
        public string SelectedOperatorGroupGuid => SelectedOperatorGroup.Key == null ? null : SelectedOperatorGroup.Value.ToString();

        /// <summary>
        /// The requests and responses of the main window's connection, as text.
        /// </summary>
        public string ViewObjectList { get => m_ViewObjectList; set => SetProperty(ref m_ViewObjectList, value); }

        /// <summary>
        /// Not notified through SetProperty. Instead it sets the application-wide wait cursor
        /// through the dispatcher, so it can be set from any thread; with no current Application,
        /// only the field changes.
        /// </summary>
        public bool WaitCursorActive
        {
            get => m_WaitCursorActive;
            set
            {
                m_WaitCursorActive = value;
                Application.Current?.Dispatcher.Invoke(() => Mouse.OverrideCursor = value ? Cursors.Wait : null);
            }
        }

        /// <summary>
        /// Makes a new connection from the entered address and credentials; nothing is made while
        /// the address is not a valid absolute address.
        /// </summary>
        public void CredentialsInputLostFocus()
        {
            // Credentials are rebuilt from the current text boxes on every call, even when the
            // address is rejected.
            Credentials = new Credentials { Username = Username, Password = Password };
            if (!Uri.TryCreate($"{Url}api/", UriKind.Absolute, out Uri webApiUrl))
            {
                WebAPIConnection = null;
                return;
            }
            // A new connection is built on every call, carrying the chosen operator group id,
            // which may be null.
            WebAPIConnection = new WebAPIConnection(webApiUrl, Credentials, SelectedOperatorGroupGuid);
            // Each progress message is appended to ViewObjectList as its own line, on the UI
            // thread.
            WebAPIConnection.Progress += text => Execute.OnUIThread(() => ViewObjectList += text + Environment.NewLine);
        }

        /// <summary>
        /// Loads the operator groups the user can choose; with refresh false a loaded list is kept.
        /// </summary>
        public async void UpdateAvailableOperatorGroupList(bool refresh)
        {
            if (WebAPIConnection == null || (!refresh && AvailableOperatorGroups.Any()))
            {
                return;
            }
            var response = await WebAPIConnection.GetResourceList(UnilockEndpoints.OperatorGroup);
            // After a failed request, the previous list stays.
            if (!response.Response.IsSuccessful)
            {
                return;
            }
            AvailableOperatorGroups.Clear();
            foreach (var group in TextUtils.ExtractObjectReference(response.Response.Content))
            {
                AvailableOperatorGroups.Add(group);
            }
        }

        #endregion

        #region Edit tab

        public ClearRequestCommand ClearRequestCommand { get; set; }
        public CreateResourceCommand CreateResourceCommand { get; set; }
        public DeleteResourceCommand DeleteResourceCommand { get; set; }
        public GetResourceCommand GetResourceCommand { get; set; }
        public UpdateResourceCommand UpdateResourceCommand { get; set; }
        public InsertResourceTemplateCommand InsertResourceTemplateCommand { get; set; }
        /// <summary>
        /// Ids of the objects of the chosen type. The list is cleared when the type changes and
        /// refilled by FillResourceGuidList.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, Guid>> ResourceGuidList { get; set; }
        public ObservableCollection<KeyValuePair<string, string>> ResourceTypes { get; set; }
        /// <summary>
        /// A copy of ResourceTypes' pairs in its own collection, so changing one list does not
        /// change the other.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, string>> EditResourceTypes { get; set; }

        public string EditContent
        {
            get => m_EditContent;
            set
            {
                // Re-raises the template command, which a non-blank EditContent enables.
                SetProperty(ref m_EditContent, value);
                InsertResourceTemplateCommand?.RaiseCanExecuteChanged();
            }
        }

        public string EditDetails { get => m_EditDetails; set => SetProperty(ref m_EditDetails, value); }

        public string EditRequest
        {
            get => m_EditRequest;
            set
            {
                SetProperty(ref m_EditRequest, value);
                // The length in characters, with null counted as 0; for example, "{}" gives 2.
                EditRequestLength = (value ?? string.Empty).Length.ToString(CultureInfo.InvariantCulture);
                // Create and update both need non-blank request text, so both are checked again.
                CreateResourceCommand?.RaiseCanExecuteChanged();
                UpdateResourceCommand?.RaiseCanExecuteChanged();
            }
        }

        public string EditRequestLength { get => m_EditRequestLength; set => SetProperty(ref m_EditRequestLength, value); }

        public bool IsGuidSelected
        {
            get => m_IsGuidSelected;
            set
            {
                // Get, update and delete all need a chosen object.
                SetProperty(ref m_IsGuidSelected, value);
                GetResourceCommand?.RaiseCanExecuteChanged();
                UpdateResourceCommand?.RaiseCanExecuteChanged();
                DeleteResourceCommand?.RaiseCanExecuteChanged();
            }
        }

        public KeyValuePair<string, Guid> SelectedResource
        {
            get => m_SelectedResource;
            set
            {
                SetProperty(ref m_SelectedResource, value);
                // A default pair, with a null key, means no object is chosen, so these commands
                // disable.
                IsGuidSelected = !string.IsNullOrWhiteSpace(value.Key);
                // SelectedGuid is derived, so its change is raised here.
                OnPropertyChanged(nameof(SelectedGuid));
            }
        }

        public Guid? SelectedGuid
        {
            // Null while nothing is chosen, so the empty Guid of a default pair is never reported.
            get => IsGuidSelected ? SelectedResource.Value : null;
            // Picks the listed pair with that id; an id that is not in the list selects the
            // default pair, which means nothing is chosen.
            set => SelectedResource = ResourceGuidList.FirstOrDefault(x => x.Value == value);
        }

        public string TimeOfDayString { get => m_TimeOfDayString; set => SetProperty(ref m_TimeOfDayString, value); }

        public KeyValuePair<string, string> SelectedResourceTypeEditTab
        {
            get => m_SelectedResourceTypeEditTab;
            set
            {
                // Only a real type change resets the list and the selection, so choosing the same
                // type again keeps them.
                if (SetProperty(ref m_SelectedResourceTypeEditTab, value))
                {
                    // The old ids belong to another type, and the list stays empty until
                    // FillResourceGuidList runs.
                    ResourceGuidList.Clear();
                    // Reset through the property so IsGuidSelected and the commands follow.
                    SelectedResource = new KeyValuePair<string, Guid>();
                    CreateResourceCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Updates of gateways use PUT; the other setup resources take PATCH.
        /// </summary>
        public bool SelectedTypeRequiresPut => SelectedResourceTypeEditTab.Value == UnilockEndpoints.Gateway;

        public void InitEditObjectTab()
        {
            // Pairs of display name and endpoint offered in the edit tab; the endpoints come from
            // UnilockEndpoints.
            ResourceTypes = new ObservableCollection<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ControlPoint", UnilockEndpoints.ControlPoint),
                new KeyValuePair<string, string>("DASGroup", UnilockEndpoints.DASGroup),
                new KeyValuePair<string, string>("Gateway", UnilockEndpoints.Gateway),
                new KeyValuePair<string, string>("Person", UnilockEndpoints.Person),
                new KeyValuePair<string, string>("PersonGroup", UnilockEndpoints.PersonGroup),
                new KeyValuePair<string, string>("SecurityLevelTimeTable", UnilockEndpoints.SecurityLevelTimeTable),
                new KeyValuePair<string, string>("SharedException", UnilockEndpoints.SharedException),
                new KeyValuePair<string, string>("TimeTable", UnilockEndpoints.TimeTable),
                new KeyValuePair<string, string>("Operator", UnilockEndpoints.Operator),
                new KeyValuePair<string, string>("OperatorGroup", UnilockEndpoints.OperatorGroup),
                new KeyValuePair<string, string>("SpecialDayCalender", UnilockEndpoints.SpecialDayCalender),
                new KeyValuePair<string, string>("OperationArea", UnilockEndpoints.OperationArea),
                new KeyValuePair<string, string>("OperationControlPoint", UnilockEndpoints.OperationControlPoint),
                new KeyValuePair<string, string>("OperationGateway", UnilockEndpoints.OperationGateway),
                new KeyValuePair<string, string>("OperationGatewayConnector", UnilockEndpoints.OperationGatewayConnector)
            };
            EditResourceTypes = new ObservableCollection<KeyValuePair<string, string>>(ResourceTypes);
            ResourceGuidList = new ObservableCollection<KeyValuePair<string, Guid>>();
            ClearRequestCommand = new ClearRequestCommand(this);
            CreateResourceCommand = new CreateResourceCommand(this);
            DeleteResourceCommand = new DeleteResourceCommand(this);
            GetResourceCommand = new GetResourceCommand(this);
            UpdateResourceCommand = new UpdateResourceCommand(this);
            InsertResourceTemplateCommand = new InsertResourceTemplateCommand(this);
        }

        /// <summary>
        /// Does nothing without a connection or a chosen type; otherwise it requests that type's id
        /// list.
        /// </summary>
        public async Task FillResourceGuidList()
        {
            if (WebAPIConnection == null || string.IsNullOrWhiteSpace(SelectedResourceTypeEditTab.Value))
            {
                return;
            }
            FillResourceGuidList(await WebAPIConnection.GetResourceList(SelectedResourceTypeEditTab.Value));
        }

        /// <summary>
        /// On a failed response the list ends empty and the selection is cleared.
        /// </summary>
        public void FillResourceGuidList(IAPIResponse response)
        {
            // Saved first, since the list is about to be emptied and refilled.
            var selected = SelectedResource;
            ResourceGuidList.Clear();
            if (response.Response.IsSuccessful)
            {
                foreach (var item in TextUtils.ExtractObjectReference(response.Response.Content))
                {
                    ResourceGuidList.Add(item);
                }
            }
            // The selection is kept when the reloaded list still holds it.
            SelectedResource = ResourceGuidList.FirstOrDefault(x => x.Value == selected.Value);
        }

        /// <summary>
        /// Shows the response body in the result box and its status and time in the details.
        /// </summary>
        public void OutputEditResponse(IAPIResponse apiResponse)
        {
            // The local time of the response in 24-hour form, for example 14:05:09.
            TimeOfDayString = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            // Setting EditContent also re-checks the template command.
            EditContent = apiResponse.Response.Content.ParseToFormatetString();
            // The first line holds the numeric status and its description, for example 404 Not
            // Found, the next the elapsed milliseconds, and the last the error message.
            EditDetails = $"{(int)apiResponse.Response.StatusCode} {apiResponse.Response.StatusDescription}{Environment.NewLine}" +
                          $"{apiResponse.Timespent.TotalMilliseconds} ms{Environment.NewLine}{apiResponse.Response.ErrorMessage}";
        }

        /// <summary>
        /// Button handler that reformats the typed request. Setting EditRequest updates its length
        /// and re-checks the commands.
        /// </summary>
        public void ReformatClick(object sender, RoutedEventArgs e)
        {
            EditRequest = EditRequest.ParseToFormatetString();
        }

        #endregion

        #region Log tab

        public ObservableCollection<Log> LogEntries { get; set; }
        public GetLogsCommand GetLogsCommand { get; set; }
        public NextLogPageCommand NextLogPageCommand { get; set; }
        public PreviousLogPageCommand PreviousLogPageCommand { get; set; }
        /// <summary>
        /// The view sets this to scroll the results back to the top; null is allowed and skipped.
        /// </summary>
        public Action ScrollLogToTop { get; set; }

        public string ActiveLog { get => m_ActiveLog; set => SetProperty(ref m_ActiveLog, value); }
        public bool FilterIncludeDescription { get => m_FilterIncludeDescription; set => SetProperty(ref m_FilterIncludeDescription, value); }
        /// <summary>
        /// Skip and take are kept as the text of the filter boxes and parsed where they are used;
        /// text that does not parse counts as 0 when paging.
        /// </summary>
        public string FilterTake { get => m_FilterTake; set => SetProperty(ref m_FilterTake, value); }
        public string FilterSkip { get => m_FilterSkip; set => SetProperty(ref m_FilterSkip, value); }
        public string FilterFromDate { get => m_FilterFromDate; set => SetProperty(ref m_FilterFromDate, value); }
        public string FilterToDate { get => m_FilterToDate; set => SetProperty(ref m_FilterToDate, value); }
        public string FilterLogType { get => m_FilterLogType; set => SetProperty(ref m_FilterLogType, value); }
        public string FilterControlPointName { get => m_FilterControlPointName; set => SetProperty(ref m_FilterControlPointName, value); }
        public string FilterPersonName { get => m_FilterPersonName; set => SetProperty(ref m_FilterPersonName, value); }
        public string FilterControlPointId { get => m_FilterControlPointId; set => SetProperty(ref m_FilterControlPointId, value); }
        public string FilterPersonId { get => m_FilterPersonId; set => SetProperty(ref m_FilterPersonId, value); }
        public string FilterFromTimeOfDay { get => m_FilterFromTimeOfDay; set => SetProperty(ref m_FilterFromTimeOfDay, value); }
        public string FilterToTimeOfDay { get => m_FilterToTimeOfDay; set => SetProperty(ref m_FilterToTimeOfDay, value); }

        /// <summary>
        /// The number of logs in the last result; Next is enabled only when this reaches take.
        /// </summary>
        public int LogEntryAmount
        {
            get => m_LogEntryAmount;
            set
            {
                SetProperty(ref m_LogEntryAmount, value);
                NextLogPageCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The zero-based page of the last search; Previous is enabled while it is above 0.
        /// </summary>
        public int CurrentLogPage
        {
            get => m_CurrentLogPage;
            set
            {
                SetProperty(ref m_CurrentLogPage, value);
                PreviousLogPageCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Replaces the shown logs with a new result, records its size for paging and scrolls to
        /// the top.
        /// </summary>
        public void HandleLogSearchResult(IEnumerable<Log> logs)
        {
            LogEntries.Clear();
            foreach (var log in logs)
            {
                LogEntries.Add(log);
            }
            LogEntryAmount = LogEntries.Count;
            ScrollLogToTop?.Invoke();
        }

        /// <summary>
        /// The page shown, from the skip and take of the filter.
        /// </summary>
        public void CalculateLogPageNumber()
        {
            // Example: skip 250 with take 100 gives page 2 by integer division. A take of 0, a
            // negative take or text that is not a number gives page 0, so there is never a
            // division by zero.
            int.TryParse(FilterSkip, out int skip);
            CurrentLogPage = int.TryParse(FilterTake, out int take) && take > 0 ? skip / take : 0;
        }

        /// <summary>
        /// The query of the log search: the filter fields that are filled in.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetFilter()
        {
            // includeDescription is always sent, as true or false.
            var filter = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("includeDescription", FilterIncludeDescription ? "true" : "false")
            };
            // Blank values are left out and the rest are trimmed.
            void Add(string name, string value)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    filter.Add(new KeyValuePair<string, string>(name, value.Trim()));
                }
            }
            // Example: skip 0, take 100 and the control point name " Door 1 " give
            // includeDescription=false, skip=0, take=100, ControlPointName=Door 1.
            Add("skip", FilterSkip);
            Add("take", FilterTake);
            Add("fromDate", FilterFromDate);
            Add("toDate", FilterToDate);
            Add("fromTimeOfDay", FilterFromTimeOfDay);
            Add("toTimeOfDay", FilterToTimeOfDay);
            Add("LogType", FilterLogType);
            // The name and id filters use the enum member names as query keys, for example
            // ControlPointName and ControlPoint.
            Add(WebAPILogStringType.ControlPointName.ToString(), FilterControlPointName);
            Add(WebAPILogStringType.PersonName.ToString(), FilterPersonName);
            Add(WebAPIUniLockObjectType.ControlPoint.ToString(), FilterControlPointId);
            Add(WebAPIUniLockObjectType.Person.ToString(), FilterPersonId);
            return filter;
        }

        public async Task GetLogsRequest()
        {
            // Without a connection nothing happens, not even a page update.
            if (WebAPIConnection == null)
            {
                return;
            }
            // The wait cursor is turned off in finally, so a failed request does not leave it on.
            WaitCursorActive = true;
            try
            {
                var response = await WebAPIConnection.GetLogs(GetFilter());
                // Only a successful response whose body is a JSON array replaces the shown logs;
                // any other response keeps the previous result.
                if (response.Response.IsSuccessful && JToken.Parse(response.Response.Content) is JArray logs)
                {
                    HandleLogSearchResult(logs.ToObject<List<Log>>(JsonSerializer));
                }
                // Runs after every request, so the page matches the skip and take that the paging
                // commands just set.
                CalculateLogPageNumber();
            }
            finally
            {
                WaitCursorActive = false;
            }
        }

        #endregion

        #region Status tab

        public DASArmCommand DASArmCommand { get; set; }
        public ClearStatusCommand ClearStatusCommand { get; set; }
        public DASDisarmCommand DASDisarmCommand { get; set; }
        public GetStatusResourceCommand GetStatusResourceCommand { get; set; }
        public DASArmingTimeOverrideCommand DASArmingTimeOverrideCommand { get; set; }
        public UnlockThenLockCommand UnlockThenLockCommand { get; set; }
        public ObservableCollection<KeyValuePair<string, Guid>> StatusResourceGuidList { get; set; }
        public ObservableCollection<KeyValuePair<string, string>> StatusResourceTypes { get; set; }
        /// <summary>
        /// The connection to the operation hub used for the status subscription; InitConnection
        /// replaces it and CloseConnection clears it.
        /// </summary>
        public ISignalRConnection StatusSubscribtionSignalRConnection { get; set; }
        /// <summary>
        /// The id sent with the last subscribe call, used to unsubscribe. It is reset to the empty
        /// Guid once an unsubscribe call completes.
        /// </summary>
        public Guid SubscribedGuid { get; set; }
        /// <summary>
        /// The extra hub connections of the load test.
        /// </summary>
        public List<ISignalRConnection> TestConnections { get; set; }

        /// <summary>
        /// The time argument of the arming time override.
        /// </summary>
        public string Timeshift { get => m_Timeshift; set => SetProperty(ref m_Timeshift, value); }

        public bool IsStatusGuidSelected
        {
            get => m_IsStatusGuidSelected;
            set
            {
                // All five status commands need a chosen object.
                SetProperty(ref m_IsStatusGuidSelected, value);
                GetStatusResourceCommand?.RaiseCanExecuteChanged();
                DASArmCommand?.RaiseCanExecuteChanged();
                DASDisarmCommand?.RaiseCanExecuteChanged();
                DASArmingTimeOverrideCommand?.RaiseCanExecuteChanged();
                UnlockThenLockCommand?.RaiseCanExecuteChanged();
            }
        }

        public KeyValuePair<string, Guid> SelectedStatusGuid
        {
            get => m_SelectedStatusGuid;
            set
            {
                // An unchanged selection does nothing, so choosing the same object again does not
                // end its subscription.
                if (!SetProperty(ref m_SelectedStatusGuid, value)) { return; }
                // A default pair, with a null key, means nothing is chosen and disables the status
                // commands.
                IsStatusGuidSelected = !string.IsNullOrWhiteSpace(value.Key);
                OnPropertyChanged(nameof(SelectedStatusGuidValue));
                // Choosing another object ends the subscription of the one before.
                if (SubscribedToStatusResource) { SubscribedToStatusResource = false; }
            }
        }

        public Guid? SelectedStatusGuidValue
        {
            // Null while nothing is chosen, so the empty Guid of a default pair is never reported.
            get => IsStatusGuidSelected ? SelectedStatusGuid.Value : null;
            // An id that is not in the list selects the default pair, which clears the selection.
            set => SelectedStatusGuid = StatusResourceGuidList.FirstOrDefault(x => x.Value == value);
        }

        public KeyValuePair<string, string> SelectedStatusResourceType
        {
            get => m_SelectedStatusResourceType;
            set => SetProperty(ref m_SelectedStatusResourceType, value);
        }

        public string StatusObjectString
        {
            get => m_StatusObjectString;
            set
            {
                SetProperty(ref m_StatusObjectString, value);
                ClearStatusCommand?.RaiseCanExecuteChanged();
            }
        }

        public bool SubscribedToStatusResource
        {
            get => m_SubscribedToStatusResource;
            // Every set sends a call. False unsubscribes SubscribedGuid; true subscribes the
            // chosen object with the method that matches its type, so setting true again
            // subscribes again.
            set
            {
                SetProperty(ref m_SubscribedToStatusResource, value);
                if (!value)
                {
                    // SubscribedGuid is reset only after the unsubscribe call completes. With no
                    // connection the whole chain is skipped and the id stays.
                    StatusSubscribtionSignalRConnection?.CallMethodOnServer(SignalRMethods.OperationUnsubscribe, SubscribedGuid)
                        .ContinueWith(task => { SubscribedGuid = Guid.Empty; });
                    return;
                }
                // Areas, gateways and connectors each have their own method; any other type,
                // control points included, falls to the control point method.
                var method = SelectedStatusResourceType.Value switch
                {
                    UnilockEndpoints.OperationArea => SignalRMethods.AreaHubSubscribeArea,
                    UnilockEndpoints.OperationGateway => SignalRMethods.OperationSubscribeGateway,
                    UnilockEndpoints.OperationGatewayConnector => SignalRMethods.OperationSubscribeGatewayConnector,
                    _ => SignalRMethods.OperationSubscribeControlpoint,
                };
                StatusSubscribtionSignalRConnection?.CallMethodOnServer(method, SelectedStatusGuid.Value);
                // Recorded as soon as the call starts, without waiting for it to complete.
                SubscribedGuid = SelectedStatusGuid.Value;
            }
        }

        public int TestCurrentConnections { get => m_TestCurrentConnections; set => SetProperty(ref m_TestCurrentConnections, value); }

        /// <summary>
        /// The state of the status subscription connection, set from its events.
        /// </summary>
        public ConnectionState ConnectionState { get => m_ConnectionState; set => SetProperty(ref m_ConnectionState, value); }

        public void InitStatusTab()
        {
            // The types offered for status; each one matches a case of the subscription switch,
            // with control points handled by the default case.
            StatusResourceTypes = new ObservableCollection<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("OperationControlPoint", UnilockEndpoints.OperationControlPoint),
                new KeyValuePair<string, string>("OperationGateway", UnilockEndpoints.OperationGateway),
                new KeyValuePair<string, string>("OperationGatewayConnector", UnilockEndpoints.OperationGatewayConnector)
            };
            StatusResourceGuidList = new ObservableCollection<KeyValuePair<string, Guid>>();
            TestConnections = new List<ISignalRConnection>();
            DASArmCommand = new DASArmCommand(this);
            ClearStatusCommand = new ClearStatusCommand(this);
            DASDisarmCommand = new DASDisarmCommand(this);
            GetStatusResourceCommand = new GetStatusResourceCommand(this);
            DASArmingTimeOverrideCommand = new DASArmingTimeOverrideCommand(this);
            UnlockThenLockCommand = new UnlockThenLockCommand(this);
        }

        /// <summary>
        /// Connects the status subscription to the operation hub.
        /// </summary>
        public async Task InitConnection()
        {
            // Any earlier status connection is closed first, so only one exists at a time.
            CloseConnection();
            StatusSubscribtionSignalRConnection = new SignalRConnection();
            // State changes update ConnectionState on the UI thread. On each connection, an active
            // subscription is sent again by setting the flag to true.
            StatusSubscribtionSignalRConnection.ConnectionStateChanged += stateChange =>
            {
                Execute.OnUIThread(() => ConnectionState = stateChange.NewState);
                if (stateChange.NewState == ConnectionState.Connected && SubscribedToStatusResource)
                {
                    SubscribedToStatusResource = true;
                }
            };
            StatusSubscribtionSignalRConnection.ObjectStatusUpdated += OnStatusObjectUpdated;
            // Connects with the current address, credentials and operator group, using the plain
            // service address rather than the api/ one.
            await StatusSubscribtionSignalRConnection.Connect(Url, "OperationHub", Credentials, SelectedOperatorGroupGuid);
        }

        public void CloseConnection()
        {
            StatusSubscribtionSignalRConnection?.Disconnect();
            StatusSubscribtionSignalRConnection = null;
        }

        public async Task FillStatusResourceGuidList()
        {
            if (WebAPIConnection == null || string.IsNullOrWhiteSpace(SelectedStatusResourceType.Value))
            {
                return;
            }
            FillStatusResourceGuidList(await WebAPIConnection.GetResourceList(SelectedStatusResourceType.Value));
        }

        public void FillStatusResourceGuidList(IAPIResponse response)
        {
            // Unlike the edit tab, the previous selection is not kept. The first listed object is
            // chosen, or none when the list is empty, which also ends a running subscription when
            // the object changes.
            StatusResourceGuidList.Clear();
            if (response.Response.IsSuccessful)
            {
                foreach (var item in TextUtils.ExtractObjectReference(response.Response.Content))
                {
                    StatusResourceGuidList.Add(item);
                }
            }
            SelectedStatusGuid = StatusResourceGuidList.FirstOrDefault();
        }

        public void OnStatusObjectUpdated(object obj)
        {
            // Pushed updates replace the status text on the UI thread with the object formatted as
            // text.
            Execute.OnUIThread(() => StatusObjectString = TextUtils.ParseToFormatetString(obj));
        }

        /// <summary>
        /// Load test: opens the given number of extra connections to the operation hub.
        /// </summary>
        public async Task LoadTestSubscribe(string text)
        {
            // Text that is not a whole number opens nothing and 0 opens none; a negative count
            // makes Enumerable.Range throw.
            if (!int.TryParse(text, out int count))
            {
                return;
            }
            // All connections are created, counted in and registered before any of them connects,
            // so the counter sees every one.
            var connections = Enumerable.Range(0, count).Select(i => (ISignalRConnection)new SignalRConnection()).ToList();
            foreach (var connection in connections)
            {
                connection.ConnectionStateChanged += TestOnConnectionStateChanged;
                TestConnections.Add(connection);
            }
            // Starts every connection at once and completes when all of the connection tasks have
            // completed.
            await Task.WhenAll(connections.Select(x => x.Connect(Url, "OperationHub", Credentials, SelectedOperatorGroupGuid)));
        }

        public void LoadTestUnsubscribe()
        {
            // Disconnects each load test connection and detaches the counter, then resets the
            // count to 0 directly.
            foreach (var connection in TestConnections)
            {
                connection.Disconnect();
                connection.ConnectionStateChanged -= TestOnConnectionStateChanged;
            }
            TestConnections.Clear();
            TestCurrentConnections = 0;
        }

        /// <summary>
        /// Counts the load test connections that are connected.
        /// </summary>
        public void TestOnConnectionStateChanged(StateChange stateChange)
        {
            // Recounts all connections on every state change instead of tracking changes one by
            // one, so the shown number matches their states; for example, 5 connections with 3
            // connected show 3.
            Execute.OnUIThread(() => TestCurrentConnections = TestConnections.Count(x => x.HubConnection?.State == ConnectionState.Connected));
        }

        #endregion
    }
}
