namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

  /// <summary>
  /// A receiver of the progress and completion events of server tasks; it tells whether the
  /// event was its own.
  /// </summary>
  public interface IAsyncTaskEvents {
    IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent);

    IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent);
  }

  public delegate IAsyncTaskEventResult AsyncTaskEventDelegate(ULPollerServerEventArgs taskEvent);
}
