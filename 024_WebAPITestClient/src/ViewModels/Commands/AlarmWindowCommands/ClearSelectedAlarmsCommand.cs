/*
 * Asks the server to clear the alarms that are checked in the alarm window. Execute gathers the
 * ids of the selected entries and skips any log without an id. It calls ClearAlarms only when at
 * least one id remains, so an empty selection sends no request.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.AlarmWindowCommands
{
    public class ClearSelectedAlarmsCommand : ICommand
    {
        private readonly AlarmView m_Viewmodel;

        public ClearSelectedAlarmsCommand(AlarmView viewmodel)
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
            // Enabled while the list has any entry, selected or not; with none selected, Execute
            // does nothing.
            return m_Viewmodel.LogEntries.Any();
        }

        public async void Execute(object parameter)
        {
            // The server clears the alarms and pushes AlarmsCleared, which removes them from the list.
            var ids = m_Viewmodel.LogEntries.Where(x => x.Selected && x.Log.Id != null).Select(x => x.Log.Id.Value).ToList();
            if (ids.Any())
            {
                await m_Viewmodel.WebAPIConnection.ClearAlarms(ids);
            }
        }
    }
}
