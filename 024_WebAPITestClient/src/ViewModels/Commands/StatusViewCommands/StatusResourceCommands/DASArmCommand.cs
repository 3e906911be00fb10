/*
 * Sends the DAS arm command to the object chosen in the status tab and replaces the status text
 * with the formatted response body. It always targets the operation control point endpoint,
 * whatever status type is selected. It needs a connection and a chosen object, and
 * IsStatusGuidSelected re-raises it.
 */
using System;
using System.Linq;
using System.Windows.Input;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.UniLockConstants;
namespace WebAPITestClient.ViewModels.Commands.StatusViewCommands.StatusResourceCommands
{
    public class DASArmCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public DASArmCommand(MainView viewmodel)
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
            return m_Viewmodel.WebAPIConnection != null && m_Viewmodel.IsStatusGuidSelected;
        }

        public async void Execute(object parameter)
        {
            var response = await m_Viewmodel.WebAPIConnection.ExecuteCommand(UnilockEndpoints.OperationControlPoint, m_Viewmodel.SelectedStatusGuidValue.ToString(), UniLockConstants.Commands.DASArm);
            m_Viewmodel.StatusObjectString = response.Response.Content.ParseToFormatetString();
        }
    }
}
