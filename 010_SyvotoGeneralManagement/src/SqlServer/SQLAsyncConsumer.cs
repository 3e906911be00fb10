/*
 * Abstract base for SMO backup or restore consumers: subclasses expose their BackupRestoreBase
 * object and call the protected methods to raise progress and completion events, which are skipped
 * when no handler is subscribed.
 */
using System;
using Microsoft.SqlServer.Management.Smo;

namespace Syvoto.General.Management.SqlServer
{
  public abstract class SQLAsyncConsumer : SQLConsumer
  {
    public event Action<int> PercentageComplete;
    public event Action Complete;
    
    internal abstract BackupRestoreBase BackupRestoreObject { get; }

    protected void SignalComplete()
    {
      if (this.Complete != null)
      {
        this.Complete();
      }
    }

    protected void SignalPercentageComplete(int percentage)
    {
      if (this.PercentageComplete != null)
      {
        this.PercentageComplete(percentage);
      }
    }
  }
}
