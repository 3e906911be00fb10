/*
 * Opens a new area window each time the command runs and tracks it in the main view model's
 * AreaWindowList until it closes. Execute builds the window through InitAreaWindow, hooks its
 * Closed event, shows it and adds it to the list. InitAreaWindow gives each window its own web API
 * connection and a new SignalR connection. AreaWindow_Closed unhooks the window and removes it
 * from the list. CanExecute always returns true.
 */
using System;
using System.Windows.Input;
using WebAPITestClient.DataProviders;
using WebAPITestClient.Models;

namespace WebAPITestClient.ViewModels.Commands
{
    /// <inheritdoc />
    public class OpenAreaWindowCommand : ICommand
    {
        /// <summary>
        /// The main view this command belongs to.
        /// </summary>
        private readonly MainView m_Viewmodel;

        /// <summary>
        /// Constructor to set main view.
        /// </summary>
        /// <param name="viewmodel">The <see cref="MainView"/></param>
        public OpenAreaWindowCommand(MainView viewmodel)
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
            var window = InitAreaWindow();
            // Closed is hooked before Show, so closing the window always reaches the handler that
            // removes it from the list.
            window.Closed += AreaWindow_Closed;
            window.Show();
            m_Viewmodel.AreaWindowList.Add(window);
            m_Viewmodel.WaitCursorActive = false;
        }

        /// <summary>
        /// Initializes the area window.
        /// </summary>
        public AreaWindow InitAreaWindow()
        {
            // Url is appended to as plain text, so it needs a trailing slash: "X/" gives "X/api/",
            // while "X" would give "Xapi/".
            var webApiUrl = $"{m_Viewmodel.Url}api/";
            var credentials = new Credentials { Username = m_Viewmodel.Username, Password = m_Viewmodel.Password };
            // The absolute Uri constructor throws UriFormatException if the joined string is not
            // an absolute URI. The connection gets the view model's Credentials property, not the
            // object built on the line above.
            var webApiConnection = new WebAPIConnection(new Uri(webApiUrl, UriKind.Absolute), m_Viewmodel.Credentials, m_Viewmodel.SelectedOperatorGroupGuid);
            var signalr = new SignalRConnection();

            return new AreaWindow(m_Viewmodel.Url, credentials, webApiConnection,
                signalr, m_Viewmodel.SelectedOperatorGroupGuid);
        }

        /// <summary>
        /// Change the state in the command
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void AreaWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not in the list gives index -1, so the indexer throws; the
                // catch writes the exception to the console and rethrows it.
                int index = m_Viewmodel.AreaWindowList.IndexOf(sender as AreaWindow);
                AreaWindow window = m_Viewmodel.AreaWindowList[index];
                window.Closed -= AreaWindow_Closed;
                m_Viewmodel.AreaWindowList.Remove(window);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                throw;
            }
        }
    }
}
