/*
 * A named list type of AsyncTaskEventDelegate items that adds nothing to List.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System.Collections.Generic;

  public class AsyncTaskEventDelegates : List<AsyncTaskEventDelegate> {
    public AsyncTaskEventDelegates() {
    }
  }
}
