/*
 * Runs the admin task named by the first command-line argument and returns its outcome as the
 * process exit code. When the second argument is "UseArgumentFile", the arguments are taken from
 * the argument file, but only if that file names the same task. Each kind of failure maps to its
 * own result code.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using UniLock.Deps;

using Syvoto.General.Management.SystemInfo;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DbTypes;

using UniLockAdmin.AdminTasks;

namespace UniLockAdmin
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] Args)
		{
			Application.EnableVisualStyles();

			// Initialize the trace system.
			SyvotoTrace.Init(UnilockFolders.GetFolder(FolderType.UnilockProgram), typeof(Program).Namespace, SourceLevels.Warning, 30);

			InstallSettings.ClrTarget = Hardware.OSBit.X86;

			DatabaseOperation.Result opStatus = DatabaseOperation.Result.Failed;
			try
			{
				if (Args.Length > 0)
				{
					try
					{
						IAdminTask adminTask;
						if (Args.Length > 1 && Args[1] == "UseArgumentFile")
						{ // *** Check if should get parameter from argument file ***
							SyvotoTrace.Tracer.TraceInformation("UniLockAdmin::Main  Load arguments from argument file");
							string[] fileArgs = UACArgumentFile.ReadArgumentFile();
							// If the file holds arguments for a different task, the command-line
							// arguments are kept unchanged.
							if (fileArgs[0] == Args[0])
							{ // *** The argument file has arguments for the current task ***
								Args = fileArgs; // *** Get arguments from file ***
							}
						}
						if (TaskFinder.FindTask(Args[0], out adminTask))
						{
							// *** The task is found ***
							try
							{
								// *** Run the task ***
								object[] TaskArgs = TaskArguments.GetParsedArgumentList(Args);
								// True maps to Success and false to Failed; the extended result
								// check below can replace this value.
								opStatus = adminTask.DoTask(TaskArgs) ? DatabaseOperation.Result.Success : DatabaseOperation.Result.Failed;
								if (adminTask is IExtendedResultInfo)
								{
									DatabaseOperation.Result? extTaskResult = ((IExtendedResultInfo)adminTask).TaskResult;
									// A null TaskResult leaves the boolean outcome in place; any
									// other value overrides it.
									if (extTaskResult != null)
										opStatus = (DatabaseOperation.Result)extTaskResult;
								}
							}
							catch (ArgumentException ArgEx)
							{ // *** Argument format error ***
								SyvotoTrace.Tracer.TraceError("UniLockAdmin::Main  ArgumentException  {0}", ArgEx);
								opStatus = DatabaseOperation.Result.Argument;
							}
						}
						else
						{ // *** The task is not found ***
							opStatus = DatabaseOperation.Result.Target;
						}
					}
					catch (IndexOutOfRangeException iorEx)
					{
						SyvotoTrace.Tracer.TraceError("UniLockAdmin::Main  IndexOutOfRangeException  {0}", iorEx);
						// Index errors, such as an empty argument file array, are reported as
						// Target, the same as an unknown task.
						opStatus = DatabaseOperation.Result.Target;
					}
				}
				else
				{
					// Started without arguments, the program only shows an information message and
					// exits with Target.
					MessageBox.Show("Dette program anvendes internt af UniLock.", "UniLock Adgangseditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					opStatus = DatabaseOperation.Result.Target;
				}
			}
			catch (Exception e)
			{
				SyvotoTrace.Tracer.TraceError("UniLockAdmin::Main  Exception  {0}", e);
				opStatus = DatabaseOperation.Result.Failed;
			}
			// The enum value becomes the process exit code, which the launching process can read.
			return (int)opStatus;
		}
	}
}
