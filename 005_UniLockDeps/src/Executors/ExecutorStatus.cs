/*
 * Outcome of a run: Success only for exit code zero.
 */
namespace UniLock.Deps.Executors
{
    public enum ExecutorStatus
    {
        Success,
        WithError
    }
}
