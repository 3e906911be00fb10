/*
 * Hosts the alarm view: the constructor builds an AlarmView view model from the caller's web API
 * connection, URL, credentials and operator group plus a new SignalR connection, and binds it as
 * the data context. The code-behind reacts only to UI events. Grid selection shows the chosen
 * alarm's log as JSON, new log entries trigger auto-scroll, and the Space key toggles the Selected
 * flag of the highlighted alarms.
 */
namespace WebAPITestClient {
    public partial class AlarmWindow : System.Windows.Window {

        private WebAPITestClient.ViewModels.AlarmView m_View;

        /// <summary>
        /// Shared by all instances and built once in the static constructor, so enum values in the
        /// displayed JSON appear as names instead of numbers.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonSerializer JsonSerializer;

        public AlarmWindow(string url, WebAPITestClient.Models.Credentials credentials, WebAPITestClient.DataProviders.IWebAPIConnection webApiConnection, string selectedOperatorGroupGuid) {
            this.InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.InitBindings(url, credentials, webApiConnection, selectedOperatorGroupGuid);
        }

        private void InitBindings(string url, WebAPITestClient.Models.Credentials credentials, WebAPITestClient.DataProviders.IWebAPIConnection webApiConnection, string selectedOperatorGroupGuid) {
            this.m_View = new WebAPITestClient.ViewModels.AlarmView(new WebAPITestClient.HelperClasses.ViewSpecific.WpfContext(), new WebAPITestClient.DataProviders.SignalRConnection(), webApiConnection, url, credentials, selectedOperatorGroupGuid);
            this.DataContext = this.m_View;
            // Every change to LogEntries, including additions, is routed to the auto-scroll check
            // below.
            this.m_View.LogEntries.CollectionChanged += this.OnAlarmViewCollectionChanged;
            this.Closed += this.m_View.OnWindowClosing;
        }

        private void SelectedLogChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            System.Windows.Controls.DataGrid dataGrid = (System.Windows.Controls.DataGrid)(sender);

            if (dataGrid.SelectedItem != null) {
                // Only the alarm's Log is serialized, not its container, and JObject.ToString
                // yields indented JSON for the detail pane; clearing the selection empties that
                // pane.
                this.m_View.ActiveLog = Newtonsoft.Json.Linq.JObject.FromObject(((WebAPITestClient.ViewModels.AlarmView.AlarmContainer)(dataGrid.SelectedItem)).Log, AlarmWindow.JsonSerializer).ToString();
            }
            else {
                this.m_View.ActiveLog = string.Empty;
            }
        }

        private void OnAlarmViewCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            if (this.m_View.AutoScroll) {
                this.ScrollToBottom();
            }
        }

        private void ScrollToBottom() {
            // The child count check skips the call while the visual tree has no children yet;
            // beyond that, the code assumes the first child of the first child is a ScrollViewer,
            // and the cast fails otherwise.
            if (this.LogListBox != null && System.Windows.Media.VisualTreeHelper.GetChildrenCount(this.LogListBox) != 0) {
                System.Windows.DependencyObject itemsHost = System.Windows.Media.VisualTreeHelper.GetChild(System.Windows.Media.VisualTreeHelper.GetChild(this.LogListBox, 0), 0);
                System.Windows.Controls.ScrollViewer scrollViewer = ((System.Windows.Controls.ScrollViewer)(itemsHost));
                scrollViewer.ScrollToBottom();
            }
        }

        private void LogListBox_OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
            System.Windows.Controls.DataGrid dataGrid = ((System.Windows.Controls.DataGrid)(sender));

            if (e.Key == System.Windows.Input.Key.Space) {
                System.Collections.Generic.List<WebAPITestClient.ViewModels.AlarmView.AlarmContainer> seletectedAlarms = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<WebAPITestClient.ViewModels.AlarmView.AlarmContainer>(dataGrid.SelectedItems));

                // The first selected alarm decides the new state: if it is checked, every selected
                // alarm is unchecked, and vice versa, so a mixed selection becomes uniform. With
                // nothing selected the flag is null and nothing changes.
                bool? toggleFlag = System.Linq.Enumerable.FirstOrDefault(seletectedAlarms)?.Selected;

                if (toggleFlag != null) {
                    foreach (WebAPITestClient.ViewModels.AlarmView.AlarmContainer alarm in seletectedAlarms) {
                        alarm.Selected = !((bool)(toggleFlag));
                    }
                }
            }
        }

        static AlarmWindow() {
            Newtonsoft.Json.JsonSerializer tempJsonSerializer = new Newtonsoft.Json.JsonSerializer();
            tempJsonSerializer.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
            JsonSerializer = tempJsonSerializer;
        }
    }
}
