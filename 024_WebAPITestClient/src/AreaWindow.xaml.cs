/*
 * Shows an area view: the full constructor builds an AreaView from the URL, credentials, both
 * connections and the chosen operator group, sets it as the data context, and ties its closing
 * handler to the window's Closed event.
 */
using System.Windows;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels;

namespace WebAPITestClient
{
    public partial class AreaWindow : Window
    {
        private AreaView m_View;

        /// <summary>
        /// Sets up only the XAML, so bindings have no data context here.
        /// </summary>
        public AreaWindow()
        {
            InitializeComponent();
        }


        public AreaWindow(string url, Credentials credentials, IWebAPIConnection webApiConnection, ISignalRConnection signalRConnection, string selectedOperatorGroupGuid)
        {
            InitializeComponent();

            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            InitBindings(url, credentials, webApiConnection, signalRConnection, selectedOperatorGroupGuid);
        }

        private void InitBindings(string url, Credentials credentials, IWebAPIConnection webApiConnection, ISignalRConnection signalRConnection, string selectedOperatorGroupGuid)
        {
            m_View = new AreaView(url, credentials, webApiConnection, signalRConnection, new WpfContext(), selectedOperatorGroupGuid);
            DataContext = m_View;
            // Closed is raised after the window has closed, so the view's handler runs then.
            Closed += m_View.OnWindowClosing;
        }
    }
}
