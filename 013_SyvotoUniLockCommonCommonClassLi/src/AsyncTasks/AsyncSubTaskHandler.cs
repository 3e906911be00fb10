/*
 * Pairs a sub-task number with the progress and completion callbacks to run for it, all set once
 * in the constructor; AsyncTaskStarter finds handlers by this number, and either callback may be
 * null.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System;
  using Syvoto.UniLock.Common.Types.AsyncTasks;

  public class AsyncSubTaskHandler {
    public AsyncSubTaskHandler(int subTaskNo, Action<IAsyncTaskProgress> handelProgress, Action<IAsyncTaskCompleted> handelCompleted) {
      this.SubTaskNo = subTaskNo;
      this.HandelProgress = handelProgress;
      this.HandelCompleted = handelCompleted;
    }

    public int SubTaskNo { get; private set; }

    public Action<IAsyncTaskProgress> HandelProgress { get; private set; }

    public Action<IAsyncTaskCompleted> HandelCompleted { get; private set; }
  }
}
