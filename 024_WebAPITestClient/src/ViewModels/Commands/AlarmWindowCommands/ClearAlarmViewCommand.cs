/*
 * Empties the alarm window's local list and its shown log text. The command is enabled while the
 * list has entries or some log text is shown.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.AlarmWindowCommands
{
    public class ClearAlarmViewCommand : ICommand
    {
        private readonly AlarmView m_Viewmodel;

        public ClearAlarmViewCommand(AlarmView viewmodel)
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
            // Empties the local list only; the alarms stay on the server.
            m_Viewmodel.LogEntries.Clear();
            m_Viewmodel.ActiveLog = string.Empty;
            // Clearing the collection does not notify this command, so the enabled state is
            // re-raised here; CanExecute is now false.
            RaiseCanExecuteChanged();
        }
    }
}
