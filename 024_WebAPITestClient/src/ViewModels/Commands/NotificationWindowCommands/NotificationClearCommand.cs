/*
 * Empties the view model's notification output list, and is enabled only while that list exists
 * and holds items.
 */
namespace WebAPITestClient.ViewModels.Commands.NotificationWindowCommands
{
  using System;
  using System.Linq;
  using System.Windows.Input;

  public class NotificationClearCommand : ICommand
  {
    private readonly NotificationView m_Viewmodel;

    public NotificationClearCommand(NotificationView viewmodel)
    {
      this.m_Viewmodel = viewmodel;
    }


    public event EventHandler CanExecuteChanged;

    public void RaiseCanExecuteChanged()
    {
      this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public bool CanExecute(object parameter)
    {
      // For a null list the comparison becomes null == true, which is false, so the command is
      // disabled.
      return this.m_Viewmodel.NotificationOutput?.Any() == true;
    }

    public void Execute(object parameter)
    {
      this.m_Viewmodel.NotificationOutput.Clear();
      // Bound controls re-query CanExecute and now get false for the empty list.
      this.RaiseCanExecuteChanged();
    }
  }
}
