/*
 * An always-enabled area window command that reloads the area list through the view model's
 * FillAreaList. It refills what ClearAreaCommand empties, and the command parameter is not used.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.AreaWindowCommands
{
    public class ReSyncCommand : ICommand
    {
        private readonly AreaView m_Viewmodel;

        public ReSyncCommand(AreaView viewmodel)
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
            m_Viewmodel.FillAreaList();
        }
    }
}
