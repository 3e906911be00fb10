using System.Windows;
using WebAPITestClient.DataProviders;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels;

namespace WebAPITestClient
{
    /// <summary>
    /// Shows the object changes that the setup hub pushes for the chosen object types.
    /// </summary>
    public partial class NotificationWindow : Window
    {
        private NotificationView m_View;

        public NotificationWindow(string url, Credentials credentials, string selectedOperatorGroupGuid)
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            m_View = new NotificationView(new WpfContext(), new SignalRConnection(), url, credentials, selectedOperatorGroupGuid);
            DataContext = m_View;
            Closed += m_View.OnWindowClosing;
        }
    }
}
