/*
 * Empties the edit tab's three text boxes: the request being written, the last response body and
 * its status details. It is always enabled. Setting EditRequest through MainView also resets the
 * shown length to 0 and re-checks the create and update commands, which then disable.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.EditObjectCommands
{
    public class ClearRequestCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public ClearRequestCommand(MainView viewmodel)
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
            m_Viewmodel.EditRequest = string.Empty;
            m_Viewmodel.EditContent = string.Empty;
            m_Viewmodel.EditDetails = string.Empty;
        }
    }
}
