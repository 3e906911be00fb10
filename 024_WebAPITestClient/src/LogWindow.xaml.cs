/*
 * Shows log entries that arrive through a LogView view model, which gets a new SignalR connection,
 * the URL, credentials and operator group. Each change to LogEntries refreshes the clear command
 * and drives auto-select and auto-scroll. Selecting an entry renders it as JSON in ActiveLog, and
 * typing in the search box filters the list by that same JSON text. The static serializer is used
 * by both the detail view and the filter, so both see enum names.
 */
namespace WebAPITestClient {
    public partial class LogWindow : System.Windows.Window {

        private const System.Windows.Automation.ScrollAmount HorizontalScrollAmount = System.Windows.Automation.ScrollAmount.NoAmount;

        private const System.Windows.Automation.ScrollAmount VerticalScrollAmount = System.Windows.Automation.ScrollAmount.LargeIncrement;

        private WebAPITestClient.ViewModels.LogView m_View;

        private static readonly Newtonsoft.Json.JsonSerializer jsonSerializer;

        public LogWindow(string url, WebAPITestClient.Models.Credentials credentials, string selectedOperatorGroupGuid) {
            this.InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.InitBindings(url, credentials, selectedOperatorGroupGuid);
        }

        private void InitBindings(string url, WebAPITestClient.Models.Credentials credentials, string selectedOperatorGroupGuid) {
            this.m_View = new WebAPITestClient.ViewModels.LogView(new WebAPITestClient.HelperClasses.ViewSpecific.WpfContext(), new WebAPITestClient.DataProviders.SignalRConnection(), url, credentials, selectedOperatorGroupGuid);
            this.DataContext = this.m_View;
            this.m_View.LogEntries.CollectionChanged += this.LogEntries_CollectionChanged;
            this.Closed += this.m_View.OnWindowClosing;
        }

        private void LogEntries_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            // Each change asks bound controls to re-query ClearLogsCommand's CanExecute.
            this.m_View.ClearLogsCommand.RaiseCanExecuteChanged();

            if (this.m_View.AutoSelect && e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add) {
                this.LogListBox.SelectedItem = System.Linq.Enumerable.LastOrDefault(this.m_View.LogEntries);
            }

            // When the collection holds exactly one entry, that entry is selected even with
            // AutoSelect off, so the detail pane fills as soon as the first log appears.
            if (this.m_View.LogEntries.Count == 1) {
                this.LogListBox.SelectedItem = System.Linq.Enumerable.FirstOrDefault(this.m_View.LogEntries);
            }

            if (this.m_View.AutoScroll) {
                this.ScrollToBottom();
            }
        }

        private void ScrollToBottom() {
            // Using the UI Automation scroll pattern needs LogListBox to be a ListView, as the
            // cast requires; a null provider, or a list that cannot scroll vertically, is skipped.
            System.Windows.Automation.Provider.IScrollProvider scrollProvider = ((System.Windows.Automation.Provider.IScrollProvider)(((System.Windows.Automation.Peers.ListViewAutomationPeer)(System.Windows.Automation.Peers.UIElementAutomationPeer.CreatePeerForElement(this.LogListBox))).GetPattern(System.Windows.Automation.Peers.PatternInterface.Scroll)));

            if (scrollProvider != null && scrollProvider.VerticallyScrollable) {
                // Scrolls one large increment (a page) down and nothing horizontally, so each
                // collection change advances by a page rather than jumping straight to the last
                // item.
                scrollProvider.Scroll(System.Windows.Automation.ScrollAmount.NoAmount, System.Windows.Automation.ScrollAmount.LargeIncrement);
            }
        }

        private void SelectedLogChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            System.Windows.Controls.ListView listView = ((System.Windows.Controls.ListView)(sender));

            if (listView.SelectedItem != null) {
                this.m_View.ActiveLog = Newtonsoft.Json.Linq.JObject.FromObject(((WebAPITestClient.Models.Log)(listView.SelectedItem)), LogWindow.jsonSerializer).ToString();
            }
            else {
                this.m_View.ActiveLog = string.Empty;
            }
        }

        private void tbSearchFilter_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            if (this.LogListBox != null) {
                // Assigning Filter makes the view re-evaluate all items. The predicate reads the
                // box's current text on each call and compares lowercase invariant strings, so
                // matching ignores case; empty text keeps every item.
                this.LogListBox.Items.Filter = (obj => {
                    string filterText = TbSearchFilter?.Text.ToLowerInvariant();
                    if (obj == null || string.IsNullOrEmpty(filterText)) {
                        return true;
                    }
                    // Matching runs on the full serialized JSON, so property names and enum names
                    // can match as well as values, and every item is serialized again on each
                    // filter pass.
                    return Newtonsoft.Json.Linq.JObject.FromObject(((WebAPITestClient.Models.Log)(obj)), LogWindow.jsonSerializer).ToString().ToLowerInvariant().Contains(filterText);
                });
            }
        }

        private void OnSpecificLogTypeSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Selection changes in the log type picker are handled entirely by the view model.
            this.m_View.OnSpecificLogTypeSelectionChanged(sender, e);
        }

        static LogWindow() {
            Newtonsoft.Json.JsonSerializer tempJsonSerializer = new Newtonsoft.Json.JsonSerializer();
            tempJsonSerializer.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
            LogWindow.jsonSerializer = tempJsonSerializer;
        }
    }
}
