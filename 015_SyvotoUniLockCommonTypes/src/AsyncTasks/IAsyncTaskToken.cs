/*
 * Identifies a task by Guid, and tokens compare through IEquatable.
 */
using System;

namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public interface IAsyncTaskToken : IEquatable<IAsyncTaskToken>
  {
    Guid ID { get; }
  }
}
