/*
 * An always-enabled command that runs the log search of any ILogTabView, such as MainView's log
 * tab, by awaiting GetLogsRequest. It uses the current filter fields, including skip and take,
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.LogViewCommands
{
    public class GetLogsCommand : ICommand
    {
        private readonly ILogTabView m_Viewmodel;

        public GetLogsCommand(ILogTabView viewmodel)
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

        public async void Execute(object parameter)
        {
            await m_Viewmodel.GetLogsRequest();
        }
    }
}
