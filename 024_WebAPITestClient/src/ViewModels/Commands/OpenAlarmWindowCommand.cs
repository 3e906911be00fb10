using System;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands
{
    /// <inheritdoc />
    public class OpenAlarmWindowCommand : ICommand
    {
        /// <summary>
        /// The main view this command belongs to.
        /// </summary>
        private readonly MainView m_Viewmodel;

        /// <summary>
        /// Constructor to set main view.
        /// </summary>
        /// <param name="viewmodel">The <see cref="MainView"/></param>
        public OpenAlarmWindowCommand(MainView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes the alarm window.
        /// </summary>
        public AlarmWindow InitAlarmWindow()
        {
            // The window gets the main view's shared WebAPIConnection, so every alarm window uses
            // the same connection instance.
            return new AlarmWindow(m_Viewmodel.Url, new Models.Credentials { Username = m_Viewmodel.Username, Password = m_Viewmodel.Password }, m_Viewmodel.WebAPIConnection, m_Viewmodel.SelectedOperatorGroupGuid);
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
            // The wait cursor is cleared right after Show returns, so it only covers window
            // construction and the first show.
            m_Viewmodel.WaitCursorActive = true;
            var window = InitAlarmWindow();
            window.Closed += AlarmWindow_Closed;
            window.Show();
            // The window is tracked only after Show succeeds; if construction or Show throws, the
            // list is left unchanged and the wait cursor stays on.
            m_Viewmodel.AlarmWindowList.Add(window);
            m_Viewmodel.WaitCursorActive = false;
        }

        /// <summary>
        /// Event handler for when alarm window is closed.
        /// </summary>
        private void AlarmWindow_Closed(object sender, EventArgs e)
        {
            // IndexOf returns -1 if the sender is not in the list, and the indexer then throws, so
            // every shown window must have been added here.
            var index = m_Viewmodel.AlarmWindowList.IndexOf(sender as AlarmWindow);
            var window = m_Viewmodel.AlarmWindowList[index];
            // Unsubscribing releases this command's handler so the closed window is not kept alive
            // by the event.
            window.Closed -= AlarmWindow_Closed;
            m_Viewmodel.AlarmWindowList.Remove(window);
        }
    }
}
