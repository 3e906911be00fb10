namespace UniLockAdmin.AdminTasks
{
	/// <summary>
	/// A task the admin helper runs by name; the arguments are the bare values that followed the
	/// task name on the command line. Returns whether the task succeeded.
	/// </summary>
	public interface IAdminTask
	{
		bool DoTask(params object[] taskArguments);
	}
}
