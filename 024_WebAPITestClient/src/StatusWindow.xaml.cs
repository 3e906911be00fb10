/*
 * Hosts a StatusView whose web API and SignalR connections are both supplied by the caller, unlike
 * the alarm and log windows, which create their own SignalR connection. The window only sets the
 * data context and forwards its Closed event.
 */
namespace WebAPITestClient {
    public partial class StatusWindow : System.Windows.Window {

        private WebAPITestClient.ViewModels.StatusView m_View;

        public StatusWindow(string url, WebAPITestClient.Models.Credentials credentials, WebAPITestClient.DataProviders.IWebAPIConnection webAPIConnection, WebAPITestClient.DataProviders.ISignalRConnection signalRConnection, string selectedOperatorGroupGuid) {
            this.InitializeComponent();
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.InitBindings(url, credentials, webAPIConnection, signalRConnection, selectedOperatorGroupGuid);
        }

        private void InitBindings(string url, WebAPITestClient.Models.Credentials credentials, WebAPITestClient.DataProviders.IWebAPIConnection webAPIConnection, WebAPITestClient.DataProviders.ISignalRConnection signalRConnection, string selectedOperatorGroupGuid) {
            this.m_View = new WebAPITestClient.ViewModels.StatusView(url, credentials, webAPIConnection, signalRConnection, selectedOperatorGroupGuid);
            this.DataContext = this.m_View;
            // OnWindowClosing runs after the window has already closed, because it is attached to
            // Closed rather than Closing.
            this.Closed += this.m_View.OnWindowClosing;
        }
    }
}
