/*
 * Empties the status tab's shown object text and is enabled while that text is non-empty. The
 * StatusObjectString setter re-raises the command on every change, including pushed status
 * updates, so the button follows what is shown.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.StatusViewCommands.StatusResourceCommands
{
    public class ClearStatusCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public ClearStatusCommand(MainView viewmodel)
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
            return !string.IsNullOrEmpty(m_Viewmodel.StatusObjectString);
        }

        public void Execute(object parameter)
        {
            m_Viewmodel.StatusObjectString = string.Empty;
        }
    }
}
