/*
 * Sends the edit tab's request text as a new object of the chosen resource type and shows the
 * response. It then reloads that type's id list so the new object can be picked. It is enabled
 * only with a connection, a chosen type and non-blank request text; MainView re-raises it when the
 * type or the request changes.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.EditObjectCommands
{
    public class CreateResourceCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public CreateResourceCommand(MainView viewmodel)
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
            return m_Viewmodel.WebAPIConnection != null && !string.IsNullOrWhiteSpace(m_Viewmodel.SelectedResourceTypeEditTab.Value) && !string.IsNullOrWhiteSpace(m_Viewmodel.EditRequest);
        }

        public async void Execute(object parameter)
        {
            m_Viewmodel.OutputEditResponse(await m_Viewmodel.WebAPIConnection.CreateResource(m_Viewmodel.SelectedResourceTypeEditTab.Value, m_Viewmodel.EditRequest));
            await m_Viewmodel.FillResourceGuidList();
        }
    }
}
