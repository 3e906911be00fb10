/*
 * Disconnects the notification view model's SignalR connection. The command is offered only while
 * the view model reports the Connected state.
 */
namespace WebAPITestClient.ViewModels.Commands.NotificationWindowCommands
{
  using System;
  using System.Windows.Input;

  public class DisconnectSignalRCommand : ICommand
  {
    private readonly NotificationView m_Viewmodel;

    public DisconnectSignalRCommand(NotificationView viewmodel)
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
      // 可以执行如果我们连接上了
      return this.m_Viewmodel.ConnectionState == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected;
    }

    /// <summary>
    /// The command does not raise CanExecuteChanged after disconnecting, so the enabled state
    /// updates only when the owner raises it.
    /// </summary>
    public void Execute(object parameter)
    {
      this.m_Viewmodel.SignalRConnection.Disconnect();
    }
  }
}
