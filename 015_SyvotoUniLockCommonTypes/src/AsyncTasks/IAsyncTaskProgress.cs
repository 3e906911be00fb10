/*
 * A progress notice sent as poller event data, tied to its task by token.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public interface IAsyncTaskProgress : IPollerEventDataContainer
  {
    IAsyncTaskToken Token { get; }

    int Progress { get; }
    string Text { get; }

    int SubTaskNo { get; }
    IAsyncTaskData Data { get; }
  }
}
