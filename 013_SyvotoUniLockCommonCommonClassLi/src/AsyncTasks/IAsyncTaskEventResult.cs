namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  public enum AsyncTaskEventResultEnum {
    Unhandled,
    Handled
  }

  /// <summary>
  /// Tells whether a receiver handled an async task event.
  /// </summary>
  public interface IAsyncTaskEventResult {
    AsyncTaskEventResultEnum Result { get; }

    bool IsHandled();
  }
}
