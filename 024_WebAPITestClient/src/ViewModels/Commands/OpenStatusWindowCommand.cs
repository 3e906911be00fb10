/*
 * Opens a status window each time the command runs and tracks it in the main view model's
 * StatusWindowList until it closes. InitStatusWindow builds a separate web API connection under
 * "api/" and a new SignalR connection for each window. Execute hooks Closed before showing the
 * window and then records it. StatusWindow_Closed unhooks the window and removes it. CanExecute
 * always returns true.
 */
using System;
using System.Windows.Input;
using WebAPITestClient.DataProviders;
using WebAPITestClient.Models;

namespace WebAPITestClient.ViewModels.Commands
{
    /// <inheritdoc />
    public class OpenStatusWindowCommand : ICommand
    {
        /// <summary>
        /// The main view this command belongs to.
        /// </summary>
        private readonly MainView m_Viewmodel;

        /// <summary>
        /// Constructor to set main view.
        /// </summary>
        /// <param name="viewmodel">The <see cref="MainView"/></param>
        public OpenStatusWindowCommand(MainView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <inheritdoc />
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            m_Viewmodel.WaitCursorActive = true;
            var window = InitStatusWindow();
            window.Closed += StatusWindow_Closed;
            window.Show();
            m_Viewmodel.StatusWindowList.Add(window);
            m_Viewmodel.WaitCursorActive = false;
        }

        /// <summary>
        /// Initializes the status window.
        /// </summary>
        public StatusWindow InitStatusWindow()
        {
            // The text is joined directly, so Url needs a trailing slash: "X/" gives "X/api/",
            // while "X" would give "Xapi/".
            var webApiUrl = $"{m_Viewmodel.Url}api/";
            var credentials = new Credentials { Username = m_Viewmodel.Username, Password = m_Viewmodel.Password };
            // The connection is given the view model's Credentials property, while the Credentials
            // object built above goes only to the window. The Uri constructor throws
            // UriFormatException if the string is not absolute.
            var webApiConnection = new WebAPIConnection(new Uri(webApiUrl, UriKind.Absolute), m_Viewmodel.Credentials, m_Viewmodel.SelectedOperatorGroupGuid);
            var signalr = new SignalRConnection();
            return new StatusWindow(m_Viewmodel.Url, credentials, webApiConnection, signalr, m_Viewmodel.SelectedOperatorGroupGuid);
        }

        /// <summary>
        /// Change the state in the command
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void StatusWindow_Closed(object sender, EventArgs e)
        {
            // IndexOf returns -1 for a sender that is not in the list, and the indexer then throws
            // ArgumentOutOfRangeException before anything is removed.
            var index = m_Viewmodel.StatusWindowList.IndexOf(sender as StatusWindow);
            var window = m_Viewmodel.StatusWindowList[index];
            window.Closed -= StatusWindow_Closed;
            m_Viewmodel.StatusWindowList.Remove(window);
        }
    }
}
