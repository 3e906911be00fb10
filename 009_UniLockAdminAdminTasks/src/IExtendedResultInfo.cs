using Syvoto.UniLock.Common.Types.DbTypes;

namespace UniLockAdmin.AdminTasks
{
	/// <summary>
	/// A task that reports a more detailed result than DoTask's bool; a non-null TaskResult is the
	/// helper's exit code.
	/// </summary>
	public interface IExtendedResultInfo
	{
		DatabaseOperation.Result? TaskResult { get; }
	}
}
