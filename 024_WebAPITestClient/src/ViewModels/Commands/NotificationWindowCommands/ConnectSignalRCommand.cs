/*
 * Connects the notification view model to the "SetupHub" SignalR hub, using its URL, credentials
 * and selected operator group. The command is enabled in any state other than Connected.
 */
namespace WebAPITestClient.ViewModels.Commands.NotificationWindowCommands
{
  using System;
  using System.Windows.Input;

  public class ConnectSignalRCommand : ICommand
  {
    private readonly NotificationView m_Viewmodel;

    public ConnectSignalRCommand(NotificationView viewmodel)
    {
      this.m_Viewmodel = viewmodel;
    }


    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Nothing in this class calls this method, so CanExecute is re-queried only when the owner
    /// raises it after ConnectionState changes.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
      this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public bool CanExecute(object parameter)
    {
      // 可以执行如果我们没连接上
      return this.m_Viewmodel.ConnectionState != Microsoft.AspNet.SignalR.Client.ConnectionState.Connected;
    }

    public async void Execute(object parameter)
    {
      await this.m_Viewmodel.SignalRConnection.Connect(this.m_Viewmodel.Url, "SetupHub", this.m_Viewmodel.Credentials, this.m_Viewmodel.SelectedOperatorGroupGuid);
    }
  }
}
