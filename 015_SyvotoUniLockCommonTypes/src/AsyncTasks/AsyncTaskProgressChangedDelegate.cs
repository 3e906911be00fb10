/*
 * Progress callback shape: a number and text, plus optional sub-task number and data.
 */
namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public delegate void AsyncTaskProgressChangedDelegate(int progress, string text, int subTaskNo = 0, IAsyncTaskData data = null);
}
