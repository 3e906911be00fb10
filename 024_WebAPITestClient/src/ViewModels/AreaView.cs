/*
 * Mirrors the server's operation areas, and the people in them, for one operator group. The
 * constructor subscribes to SignalR events and starts InitializeConnection, which connects to the
 * area hub, subscribes to all areas and loads the list through FillAreaList; every Connected state
 * repeats that subscribe-and-reload. Pushed notices go to the WPF context, while UpdateArea and
 * UpdatePerson apply such notices to Areas, rebuilding each area's PersonsInArea array.
 * PeopleInArea is a copy of the selected AreaObject's people, refreshed through
 * UpdateActiveAreasPeople, and request outcomes drive LastRequestFailed and the resync notice.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.AreaWindowCommands;

namespace WebAPITestClient.ViewModels
{
    public class AreaView : Observable
    {
        private readonly string m_SelectedOperatorGroupGuid;
        /// <summary>
        /// Shared by all instances. StringEnumConverter lets enum values given as names in the
        /// JSON, such as the area type, be read into the models.
        /// </summary>
        private static readonly JsonSerializer jsonSerializer;
        static AreaView()
        {
            jsonSerializer = new JsonSerializer { Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() } };
        }
        public AreaView(
            string url, 
            Credentials credentials, 
            IWebAPIConnection webAPIConnection,
            ISignalRConnection signalRConnection,
            IContext wpfContext,
            string selectedOperatorGroupGuid)
        {
            this.m_SelectedOperatorGroupGuid = selectedOperatorGroupGuid;
            Url = url;
            Credentials = credentials;
            WebAPIConnection = webAPIConnection;
            SignalRConnection = signalRConnection;
            WpfContext = wpfContext;
            // Setting ShowJson explicitly moves JsonVisibility to Collapsed. Left alone, that
            // field would hold Visibility.Visible, the enum's zero value.
            ShowJson = false;
            ReSyncCommand = new ReSyncCommand(this);
            ClearAreaCommand = new ClearAreaCommand(this);
            Areas = new ObservableCollection<OperationArea>();
            PeopleInArea = new ObservableCollection<PersonAreaRelation>();
            // Keeps ClearAreaCommand's enabled state in step with adds and removes on this
            // collection instance.
            Areas.CollectionChanged += (sender, args) => this.ClearAreaCommand.RaiseCanExecuteChanged();


            SignalRConnection.ConnectionStateChanged += OnConnectionStateChanged;
            SignalRConnection.AreaChanged += OnAreaChanged;
            SignalRConnection.AreaPersonChanged += OnAreaPersonChanged;
            // Called without await, so the constructor returns before the connection is up.
            InitializeConnection();
        }

        /// <summary>
        /// Sets nothing: collections, commands and connections all stay null.
        /// </summary>
        public AreaView()
        {

        }

        private bool m_WaitCursorActive;
        public bool WaitCursorActive
        {
            get => m_WaitCursorActive;
            set
            {
                m_WaitCursorActive = value;
                // Dispatcher.Invoke runs the cursor change synchronously on the UI thread, so the
                // setter can be used from any thread. A null cursor restores the normal one.
                Application.Current.Dispatcher.Invoke(() => Mouse.OverrideCursor = value ? Cursors.Wait : null);
            }
        }

        public ClearAreaCommand ClearAreaCommand { get; set; }
        public ReSyncCommand ReSyncCommand { get; set; }

        public string Url { get; }
        public Credentials Credentials { get; }             
        public IWebAPIConnection WebAPIConnection { get; set; }
        public ISignalRConnection SignalRConnection { get; set; }
        public IContext WpfContext { get; }

        private ObservableCollection<OperationArea> m_Areas;
        public ObservableCollection<OperationArea> Areas
        {
            get => m_Areas;
            set
            {
                SetProperty(ref m_Areas, value);
                ClearAreaCommand.RaiseCanExecuteChanged();
            }
        }

        private ConnectionState m_ConnectionState;
        public ConnectionState ConnectionState
        {
            get => m_ConnectionState;
            set
            {
                SetProperty(ref m_ConnectionState, value);
                ConnectionStatus = Enum.GetName(typeof(ConnectionState), value);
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
            get => m_ConnectionId;
            set => SetProperty(ref m_ConnectionId, value);
        }

        private OperationArea m_AreaObject;
        public OperationArea AreaObject
        {
            get => m_AreaObject;
            set
            {
                // Only a real change reloads PeopleInArea and SelectedObject. Setting null empties
                // the people list but leaves SelectedObject as it was, and the command refresh
                // runs either way.
                if (SetProperty(ref m_AreaObject, value))
                {
                    UpdateActiveAreasPeople();
                    if (value != null)
                    {
                        SelectedObject = value;
                    }
                }
                ClearAreaCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableCollection<PersonAreaRelation> m_PeopleInArea;
        public ObservableCollection<PersonAreaRelation> PeopleInArea
        {
            get => m_PeopleInArea;
            set
            {
                SetProperty(ref m_PeopleInArea, value);
                ClearAreaCommand.RaiseCanExecuteChanged();
            }
        }

        private object m_SelectedObject;
        public object SelectedObject
        {
            get => m_SelectedObject;
            set
            {
                // A null value keeps the previous SelectedObjectStr text.
                if(SetProperty(ref m_SelectedObject, value) && value != null)
                {
                    SelectedObjectStr = TextUtils.ParseToFormatetString(value);
                }
            }
        }

        /// <summary>
        /// Each step starts only after the previous one has finished: connect, subscribe to all
        /// areas, then load the list. Because the method is async void, the constructor never sees
        /// its exceptions.
        /// </summary>
        public async void InitializeConnection()
        {
            await SignalRConnection.Connect(Url, "AreaOperationHub", Credentials, m_SelectedOperatorGroupGuid);
            await SignalRConnection.CallMethodOnServer("SubscribeAllAreas");
            FillAreaList();
        }

        /// <summary>
        /// Refills the existing collection instead of replacing it, so the view's binding stays
        /// attached. With no area selected, or an area without people, the list is left empty.
        /// </summary>
        public void UpdateActiveAreasPeople()
        {
            PeopleInArea.Clear();
            if (AreaObject?.PersonsInArea != null)
            {
                foreach (var person in AreaObject.PersonsInArea)
                {
                    PeopleInArea.Add(person);
                }
            }
        }

        /// <summary>
        /// Applies one person notice to Areas. PersonsInArea is an array, so each change copies it
        /// to a list, edits the list and assigns a new array back.
        /// </summary>
        public void UpdatePerson(OperationAreaPersonChanged obj)
        {
            // A created person goes only into the first area whose type is PersonOverview; with no
            // such area, the notice changes nothing.
            var alarmMonitor = Areas.FirstOrDefault(x => x.Area.AreaType == WebAPIAreaType.PersonOverview);
            switch (obj.ObjectChangedType)
            {
                case WebAPIObjectChangedType.Created:
                    {
                        if (alarmMonitor != null)
                        {
                            var people = alarmMonitor.PersonsInArea.ToList();
                            // LastEvent takes the first area state's State, or null when
                            // AreaStates is empty.
                            people.Add(new PersonAreaRelation
                            {
                                Person = obj.Person,
                                LastEvent = obj.AreaStates.FirstOrDefault()?.State,
                            });
                            alarmMonitor.PersonsInArea = people.ToArray();
                        }
                        break;
                    }
                case WebAPIObjectChangedType.Updated:
                    {
                        // For updates, AreaStates lists the areas the person is now in. An area
                        // with a matching state gets the person added or refreshed, and an area
                        // without one loses the person. Example: a person in A with states for B
                        // only is removed from A and added to B, and every area's array is
                        // rebuilt.
                        var states = obj.AreaStates.ToList();
                        foreach (var area in Areas)
                        {
                            var people = area.PersonsInArea.ToList();
                            var match = people.Find(x => x.Person.Guid == obj.Person.Guid);
                            var state = states.Find(x => x.Area.Guid == area.Area.Guid);
                            if (state != null)
                            {
                                if (match != null)
                                {
                                    match.Person = obj.Person;
                                    match.LastEvent = state.State;
                                    match.AreaStates = obj.AreaStates;
                                }
                                else
                                {
                                    people.Add(new PersonAreaRelation
                                    {
                                        Person = obj.Person,
                                        LastEvent = state.State,
                                        AreaStates = obj.AreaStates
                                    });
                                }
                            }
                            else if (match != null)
                            {
                                people.Remove(match);
                            }
                            area.PersonsInArea = people.ToArray();
                        }
                        break;
                    }
                case WebAPIObjectChangedType.Deleted:
                    {
                        // Only areas that contain the person are rebuilt, and the remaining
                        // entries keep their order.
                        foreach (var area in Areas.Where(x => Array.Exists(x.PersonsInArea, p => p.Person.Guid == obj.Person.Guid)))
                        {
                            area.PersonsInArea = Array.FindAll(area.PersonsInArea, x => x.Person.Guid != obj.Person.Guid);
                        }
                        break;
                    }
                default:
                    // Any other change type throws, so an unhandled enum value is not silently
                    // skipped.
                    throw new ArgumentOutOfRangeException();
            }
        }
        public async void UpdateArea(OperationAreaChanged obj)
        {
            // IndexOf on the FirstOrDefault result gives -1 when no area has the notice's Guid;
            // the cases below use this to tell known areas from unknown ones.
            var areaIndex = Areas.IndexOf(Areas.FirstOrDefault(x => x.Area.Guid == obj.Area.Guid));
            switch (obj.ObjectChangedType)
            {
                case WebAPIObjectChangedType.Created:
                    // The notice is not used as the area itself: the full area, including its
                    // people, is fetched first; a failed fetch adds nothing to the list.
                    var createdArea = await GetFullArea(obj.Area.Guid);
                    if (createdArea != null)
                    {
                        Areas.Add(createdArea);
                    }
                    break;
                case WebAPIObjectChangedType.Updated:
                    // A known area keeps its people and has only its Area data replaced; an
                    // unknown one is fetched in full and appended at the end.
                    if (areaIndex != -1)
                    {
                        this.Areas[areaIndex].Area = obj.Area;
                    }
                    else
                    {
                        var fetchedArea = await GetFullArea(obj.Area.Guid);
                        if (fetchedArea != null)
                        {
                            Areas.Add(fetchedArea);
                        }
                    }
                    break;
                case WebAPIObjectChangedType.Deleted:
                    if (areaIndex != -1)
                    {
                        Areas.RemoveAt(areaIndex);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // The selected area's people list is a copy, so it is refreshed whenever the notice
            // concerns that area.
            if (AreaObject != null && obj.Area.Guid == AreaObject.Area.Guid)
            {
                UpdateActiveAreasPeople();
            }
        }

        /// <summary>
        /// Disconnects and drops both connections. An error while doing so is shown rather than
        /// thrown out of the close event.
        /// </summary>
        public void OnWindowClosing(object sender, EventArgs e)
        {
            try
            {
                SignalRConnection.Disconnect();
                SignalRConnection = null;
                WebAPIConnection = null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private bool m_LastRequestFailed;
        public bool LastRequestFailed
        {
            get => m_LastRequestFailed;
            set
            {
                SetProperty(ref m_LastRequestFailed, value);
                // Hidden, unlike Collapsed, keeps the resync notice's layout space while it is not
                // shown.
                if (value == true)
                {
                    ReSyncRequiredVisibility = Visibility.Visible;
                    return;
                }
                ReSyncRequiredVisibility = Visibility.Hidden;
            }
        }

        private Visibility m_ReSyncRequiredVisibility;
        public Visibility ReSyncRequiredVisibility
        {
            get => m_ReSyncRequiredVisibility;
            set => SetProperty(ref m_ReSyncRequiredVisibility, value);
        }

        /// <summary>
        /// Reloads Areas from the Web API and replaces its contents, sorted by area name. The
        /// request and the collection changes both run inside an Execute.OnUIThread lambda.
        /// </summary>
        public void FillAreaList()
        {
            WaitCursorActive = true;
            Execute.OnUIThread(async () =>
            {
                var response = await WebAPIConnection.GetResourceList("v1/operation/area", 10000, true);        
                // Cleared before the success check, so a failed request leaves the list empty and
                // sets the resync notice visible.
                Areas.Clear();
                if (response.Response.IsSuccessful)
                {
                    LastRequestFailed = false;
                    try
                    {
                        foreach (var area in JArray.Parse(response.Response.Content)
                                     .ToObject<List<OperationArea>>(jsonSerializer)
                                     .OrderBy(x => x.Area.Name)
                            )
                        {
                            Areas.Add(area);
                        }
                    }
                    catch (Exception e)
                    {
                        // An unparsable body leaves the list empty, and LastRequestFailed stays
                        // false because the request itself succeeded.
                        Areas.Clear();
                        return;
                    }
                }
                else
                {
                    Areas.Clear();
                    LastRequestFailed = true;
                }
            });
            WaitCursorActive = false;
        }

        /// <summary>
        /// Fetches one area together with its people. Any failure, whether an unsuccessful reply or
        /// a thrown exception, yields null and sets LastRequestFailed, so callers need only a null
        /// check. The finally block resets the wait cursor on every path.
        /// </summary>
        public async Task<OperationArea> GetFullArea(Guid guid)
        {
            this.WaitCursorActive = true;
            try
            {
                var fullArea = await this.WebAPIConnection.GetFullResource("v1/operation/area", guid.ToString());
                if (fullArea.Response.IsSuccessful)
                {
                    this.LastRequestFailed = false;
                    return JObject.Parse(fullArea.Response.Content).ToObject<OperationArea>(AreaView.jsonSerializer);
                }
                this.LastRequestFailed = true;
                return null;
            }
            catch (Exception e)
            {
                this.LastRequestFailed = true;
                return null;
            }
            finally
            {
                this.WaitCursorActive = false;
            }
        }

        /// <summary>
        /// Forwards the notice to the WPF context with this view as sender; nothing here changes
        /// Areas.
        /// </summary>
        private void OnAreaPersonChanged(OperationAreaPersonChanged obj)
        {
            this.WpfContext.ReceiveAreaPersonChangedEvent(this, obj);
        }

        /// <summary>
        /// Forwards the notice to the WPF context in the same way, without touching Areas.
        /// </summary>
        private void OnAreaChanged(OperationAreaChanged obj)
        {
            this.WpfContext.ReceiveAreaChangedEvent(this, obj);
        }

        /// <summary>
        /// ConnectionState is set on the UI thread, which also updates ConnectionStatus. On
        /// Connected the id is stored and the subscription and full reload are repeated, so the
        /// list is rebuilt after a reconnect; on any other state the id becomes empty.
        /// </summary>
        private async void OnConnectionStateChanged(StateChange stateChange)
        {
            Execute.OnUIThread(() =>
            {
                ConnectionState = stateChange.NewState;
            });
            if (stateChange.NewState == ConnectionState.Connected)
            {
                ConnectionId = SignalRConnection.HubConnection.ConnectionId;
                await SignalRConnection.CallMethodOnServer("SubscribeAllAreas");
                FillAreaList();
            }
            else
            {
                ConnectionId = string.Empty;
            }
        }

        private Visibility m_JsonVisibility;
        public Visibility JsonVisibility
        {
            get => m_JsonVisibility;
            set
            {
                SetProperty(ref m_JsonVisibility, value);
            }
        }

        private bool m_ShowJson;
        /// <summary>
        /// Drives JsonVisibility: true gives Visible, and false gives Collapsed, which takes no
        /// layout space.
        /// </summary>
        public bool ShowJson
        {
            get => m_ShowJson;
            set
            {
                SetProperty(ref m_ShowJson, value);
                if(value == true)
                {
                    JsonVisibility = Visibility.Visible;
                }
                else
                {
                    JsonVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Holds the text that TextUtils.ParseToFormatetString produces for the current
        /// SelectedObject.
        /// </summary>
        private string m_SelectedObjectStr;
        public string SelectedObjectStr
        {
            get => m_SelectedObjectStr;
            set => SetProperty(ref m_SelectedObjectStr, value);
        }
    }
}
