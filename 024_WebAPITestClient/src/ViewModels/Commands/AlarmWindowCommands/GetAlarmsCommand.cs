/*
 * An always-enabled alarm window command that hands straight to the view model's SyncAlarms and
 * ignores its parameter. CanExecute is constantly true, so raising CanExecuteChanged never changes
 * its state.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.AlarmWindowCommands
{
    public class GetAlarmsCommand : ICommand
    {
        private readonly AlarmView m_Viewmodel;

        public GetAlarmsCommand(AlarmView viewmodel)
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
            return true;
        }

        public void Execute(object parameter)
        {
            m_Viewmodel.SyncAlarms();
        }
    }
}
