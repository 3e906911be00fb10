/*
 * Sends the DAS arming time override to the object chosen in the status tab, with the Timeshift
 * text as the "time" query value, and shows the formatted response body. Timeshift is passed
 * exactly as typed, without parsing or trimming. Like the other status commands, it targets the
 * operation control point endpoint and needs a connection and a chosen object.
 */
using System;
using System.Linq;
using System.Windows.Input;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.UniLockConstants;
using System.Collections.Generic;
namespace WebAPITestClient.ViewModels.Commands.StatusViewCommands.StatusResourceCommands
{
    public class DASArmingTimeOverrideCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public DASArmingTimeOverrideCommand(MainView viewmodel)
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
            var query = new[] { new KeyValuePair<string, string>("time", m_Viewmodel.Timeshift) };
            var response = await m_Viewmodel.WebAPIConnection.ExecuteCommand(UnilockEndpoints.OperationControlPoint, m_Viewmodel.SelectedStatusGuidValue.ToString(), UniLockConstants.Commands.DASArmingTimeOverride, query);
            m_Viewmodel.StatusObjectString = response.Response.Content.ParseToFormatetString();
        }
    }
}
