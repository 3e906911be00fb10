/*
 * Empties the log window's received logs and its shown log text, and is enabled while either holds
 * something. LogView's ActiveLog setter re-raises the enabled state itself. The explicit call
 * after clearing covers the collection, which does not notify the command.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.LogViewCommands
{
    public class ClearLogsCommand : ICommand
    {
        private readonly LogView m_Viewmodel;

        public ClearLogsCommand(LogView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            return m_Viewmodel.LogEntries.Any() || !string.IsNullOrEmpty(m_Viewmodel.ActiveLog);
        }

        public void Execute(object parameter)
        {
            m_Viewmodel.LogEntries.Clear();
            m_Viewmodel.ActiveLog = string.Empty;
            RaiseCanExecuteChanged();
        }
    }
}
