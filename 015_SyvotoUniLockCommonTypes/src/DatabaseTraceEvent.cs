/*
 * Database trace event ids; the only one, FailedTest, is 1.
 */
namespace Syvoto.UniLock.Common.Types
{
  public enum DatabaseTraceEvent
  {
    FailedTest = 1,
  }
}
