using System;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands
{
    /// <inheritdoc />
    public class OpenLogWindowCommand : ICommand
    {
        /// <summary>
        /// The main view this command belongs to.
        /// </summary>
        private readonly MainView m_Viewmodel;

        /// <summary>
        /// Constructor to set main view.
        /// </summary>
        /// <param name="viewmodel">The <see cref="MainView"/></param>
        public OpenLogWindowCommand(MainView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes the log window.
        /// </summary>
        public LogWindow InitLogWindow()
        {
            // No connection object is passed; the log window builds its access from the Url,
            // credentials and operator group.
            return new LogWindow(m_Viewmodel.Url, new Models.Credentials { Username = m_Viewmodel.Username, Password = m_Viewmodel.Password }, m_Viewmodel.SelectedOperatorGroupGuid);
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
            // The wait cursor only spans synchronous construction and Show.
            m_Viewmodel.WaitCursorActive = true;
            var window = InitLogWindow();
            window.Closed += LogWindow_Closed;
            window.Show();
            m_Viewmodel.LogWindowList.Add(window);
            m_Viewmodel.WaitCursorActive = false;
        }

        /// <summary>
        /// Event handler for when log window is closed.
        /// </summary>
        private void LogWindow_Closed(object sender, EventArgs e)
        {
            // IndexOf gives -1 for an untracked sender, which makes the indexer throw.
            var index = m_Viewmodel.LogWindowList.IndexOf(sender as LogWindow);
            var window = m_Viewmodel.LogWindowList[index];
            // Removing the handler prevents the list owner's command from holding the closed
            // window.
            window.Closed -= LogWindow_Closed;
            m_Viewmodel.LogWindowList.Remove(window);
        }
    }
}
