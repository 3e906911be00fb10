/*
 * Keeps a started task's token and passes it to a delegate supplied by the caller, which does the
 * actual cancelling.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System;
  using Syvoto.UniLock.Common.Types.AsyncTasks;

  public class AsyncTaskCancellation {
    private readonly IAsyncTaskToken m_Token;

    public AsyncTaskCancellation(IAsyncTaskToken token) => m_Token = token;

    public void Cancel(Action<IAsyncTaskToken> cancelDelegate) => cancelDelegate.Invoke(m_Token);
  }
}
