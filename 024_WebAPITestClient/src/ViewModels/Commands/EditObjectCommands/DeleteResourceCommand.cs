/*
 * Deletes the object chosen in the edit tab, found by resource type and selected id, shows the
 * response and reloads the list. After the reload, FillResourceGuidList keeps the selection only
 * if that id is still listed, so a successful delete clears it and disables this command.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.EditObjectCommands
{
    public class DeleteResourceCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public DeleteResourceCommand(MainView viewmodel)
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
            return m_Viewmodel.WebAPIConnection != null && m_Viewmodel.IsGuidSelected;
        }

        public async void Execute(object parameter)
        {
            m_Viewmodel.OutputEditResponse(await m_Viewmodel.WebAPIConnection.DeleteResource(m_Viewmodel.SelectedResourceTypeEditTab.Value, m_Viewmodel.SelectedGuid.ToString()));
            await m_Viewmodel.FillResourceGuidList();
        }
    }
}
