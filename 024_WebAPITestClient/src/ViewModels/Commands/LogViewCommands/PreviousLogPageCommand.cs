/*
 * Moves the log search one page back by subtracting take from skip, never going below 0, and
 * searching again. For example, skip 250 with take 100 gives 150, and a skip below take gives 0.
 * It is enabled while CurrentLogPage, which each search recomputes as skip / take, is above 0.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.LogViewCommands
{
    public class PreviousLogPageCommand : ICommand
    {
        private readonly ILogTabView m_Viewmodel;

        public PreviousLogPageCommand(ILogTabView viewmodel)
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
            return m_Viewmodel.CurrentLogPage > 0;
        }

        public async void Execute(object parameter)
        {
            int.TryParse(m_Viewmodel.FilterSkip, out var skip);
            int.TryParse(m_Viewmodel.FilterTake, out var take);
            m_Viewmodel.FilterSkip = Math.Max(0, skip - take).ToString();
            await m_Viewmodel.GetLogsRequest();
        }
    }
}
