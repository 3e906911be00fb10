/*
 * Resets the area window's local state: the chosen area object, its text, and the lists of areas
 * and of people in the area. It is enabled while any area is listed or an object is chosen. With
 * `== true`, a null Areas list counts as empty.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace WebAPITestClient.ViewModels.Commands.AreaWindowCommands
{
    public class ClearAreaCommand : ICommand
    {
        private readonly AreaView m_Viewmodel;

        public ClearAreaCommand(AreaView viewmodel)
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
            return m_Viewmodel.Areas?.Any() == true || m_Viewmodel.AreaObject != null;
        }

        public void Execute(object parameter)
        {
            // Empties the local lists; ReSync loads them again from the server.
            m_Viewmodel.AreaObject = null;
            m_Viewmodel.SelectedObjectStr = string.Empty;
            m_Viewmodel.Areas.Clear();
            m_Viewmodel.PeopleInArea.Clear();
        }
    }
}
