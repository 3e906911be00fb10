/*
 * Fetches the full object chosen in the edit tab and shows it. OutputEditResponse writes the
 * formatted body into EditContent first, which is why the success branch can copy EditContent into
 * EditRequest. On failure the request text is left as it was.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.EditObjectCommands
{
    public class GetResourceCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public GetResourceCommand(MainView viewmodel)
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
            // This is the same rule as update and delete; the IsGuidSelected setter re-raises all
            // three commands.
            return m_Viewmodel.WebAPIConnection != null && m_Viewmodel.IsGuidSelected;
        }

        public async void Execute(object parameter)
        {
            var response = await m_Viewmodel.WebAPIConnection.GetFullResource(m_Viewmodel.SelectedResourceTypeEditTab.Value, m_Viewmodel.SelectedGuid.ToString());
            m_Viewmodel.OutputEditResponse(response);
            // The fetched object goes into the request box, ready to be changed and sent back.
            if (response.Response.IsSuccessful)
            {
                m_Viewmodel.EditRequest = m_Viewmodel.EditContent;
            }
        }
    }
}
