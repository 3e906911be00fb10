/*
 * Opens a notification window each time the command runs and tracks it in the main view model's
 * NotificationWindowList until it is closed. InitNotificationWindow passes the base Url, a new
 * Credentials object built from Username and Password, and the selected operator group guid.
 * Execute hooks Closed, shows the window and adds it to the list, and the Closed handler undoes
 * both steps. CanExecute always returns true.
 */
using System;
using System.Windows.Input;
using WebAPITestClient.DataProviders;
using WebAPITestClient.Models;

namespace WebAPITestClient.ViewModels.Commands
{
    /// <inheritdoc />
    public class OpenNotificationWindowCommand : ICommand
    {
        /// <summary>
        /// The main view this command belongs to.
        /// </summary>
        private readonly MainView m_Viewmodel;

        /// <summary>
        /// Constructor to set main view.
        /// </summary>
        /// <param name="viewmodel">The <see cref="MainView"/></param>
        public OpenNotificationWindowCommand(MainView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes the notification window.
        /// </summary>
        public NotificationWindow InitNotificationWindow()
        {
            return new NotificationWindow(m_Viewmodel.Url, new Credentials { Username = m_Viewmodel.Username, Password = m_Viewmodel.Password }, m_Viewmodel.SelectedOperatorGroupGuid);
        }

        /// <inheritdoc />
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc />
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // WaitCursorActive stays true while the window is built and shown, and is reset only
            // after the window has been added to the list.
            m_Viewmodel.WaitCursorActive = true;
            var window = InitNotificationWindow();
            window.Closed += NotificationWindow_Closed;
            window.Show();
            m_Viewmodel.NotificationWindowList.Add(window);
            m_Viewmodel.WaitCursorActive = false;
        }

        /// <summary>
        /// Event handler for when notification window is closed.
        /// </summary>
        private void NotificationWindow_Closed(object sender, EventArgs e)
        {
            // The sender is looked up in the list by reference. Its Closed handler is then
            // removed, so the closed window no longer holds a reference to this command.
            var index = m_Viewmodel.NotificationWindowList.IndexOf(sender as NotificationWindow);
            var window = m_Viewmodel.NotificationWindowList[index];
            window.Closed -= NotificationWindow_Closed;
            m_Viewmodel.NotificationWindowList.Remove(window);
        }
    }
}
