/*
 * Replaces a local database with staged files. It can first set up SQL Server logins, then
 * detaches the named database, copies the log file and then the data file from staging to the
 * target, and attaches the database again. Each step runs only while the ULDbInstallInfo result is
 * still success. The final result is stored in TaskResult and returned as a bool, and a failure
 * also shows an error dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Sql;
using System.Windows.Forms;
using System.Collections.Generic;


using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Policy;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Winforms;

using Syvoto.General.Management.SqlServer;

using Syvoto.UniLock.Common.Types.DbTypes;

using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;

namespace UniLockAdmin.AdminTasks
{
	public class UACLocalDatabaseCopyAndAttach : IAdminTask, IExtendedResultInfo
	{
		/// <summary>
		/// Stays null until DoTask runs; after that it holds the result of the last call, including
		/// MissingArgument when the argument check throws.
		/// </summary>
		public DatabaseOperation.Result? TaskResult { private set; get; } = null;

		public bool DoTask(params object[] taskArguments)
		{
			// Arguments are: 0 database name, 1 staged data file path, 2 target data file path, 3
			// target log file path, then optionally 4 the current account and 5 onward the account
			// names for logins. The casts below run outside the try, so a non-string value throws
			// InvalidCastException to the caller.
			if (taskArguments.Length < 4)
			{
				TaskResult = DatabaseOperation.Result.MissingArgument;
				SyvotoTrace.Tracer.TraceCritical("UACLocalDatabaseCopyAndAttach::DoTask  Missing vital arguments");
				throw new ArgumentException("The Task is missing vital arguments!");
			}
			ULDbInstallInfo dbInstallInfo = new ULDbInstallInfo(DatabaseOperation.Result.Success);

			string dbName = (string)taskArguments[0];
			string dataMdfStagedFullPath = (string)taskArguments[1];
			string dataMdfTargetFullPath = (string)taskArguments[2];
			string logLdfTargetFullPath = (string)taskArguments[3];

			try
			{
				// Logins are set up only with six or more arguments, which means at least one
				// account name. The forwarded array is argument 0, argument 4, then the rest, in
				// the order UACSqlServerLogins reads them. Its bool result is not checked here,
				// because that task shows its own message on failure.
				if (taskArguments.Length > 5)
				{
					var sqlServerLogins = new UACSqlServerLogins();
					var accountNames = new List<object>() { taskArguments[0], taskArguments[4] };
					accountNames.AddRange(taskArguments.Skip(5));
					sqlServerLogins.DoTask(accountNames.ToArray());
				}

				// The database is detached before its files are overwritten; a failed detach skips
				// every copy and the attach.
				if (UTDatabase.Instance.DetachDatabases(dbName, true) != DatabaseOperation.Result.Success)
				{
					dbInstallInfo.Result = DatabaseOperation.Result.UnkSqlServerException;
				}
				else
				{
					// Both log paths are built from the data paths by swapping SysNameDataDB for
					// SysNameLogDB. String.Replace swaps every occurrence, including any inside
					// folder names.
					string dataMdfTempFullPath = dataMdfStagedFullPath.Replace(UTDatabase.Instance.DbNameInfo.SysNameDataDB, UTDatabase.Instance.DbNameInfo.SysNameLogDB);
					string logLdfTempFullPath = dataMdfTargetFullPath.Replace(UTDatabase.Instance.DbNameInfo.SysNameDataDB, UTDatabase.Instance.DbNameInfo.SysNameLogDB);

					// When there is no staged log file, any existing target log is deleted
					// instead; a failed delete is only traced and leaves the result at success.
					if (File.Exists(dataMdfTempFullPath))
					{
						dbInstallInfo.Result = UTDatabase.Instance.CopyDatabaseFile(dataMdfTempFullPath, logLdfTempFullPath);
					}
					else if (!UTDatabase.Instance.DeleteFile(logLdfTempFullPath))
					{
						SyvotoTrace.Tracer.TraceError("UACLocalDatabaseCopyAndAttach::DoTask  database={0} - could not delete", logLdfTempFullPath);
					}

					// The log-copy result above is assigned, so a failed log copy stops the data
					// copy and attach.
					if (dbInstallInfo.IsOk)
					{
						dbInstallInfo.Result = UTDatabase.Instance.CopyDatabaseFile(dataMdfStagedFullPath, dataMdfTargetFullPath);

						if (dbInstallInfo.IsOk)
						{
							RuntimePolicyHelper.IsLegacyV2RuntimeEnabled();

							dbInstallInfo.Result = UTDatabase.Instance.AttachDatabases(dbName, logLdfTargetFullPath);
						}
					}
				}
			}
			catch (UnauthorizedAccessException ex)
			{
				SyvotoTrace.Tracer.TraceError("UACLocalDatabaseCopyAndAttach::DoTask  UnauthorizedAccessException  {0}", ex.ToString());
				dbInstallInfo.Result = DatabaseOperation.Result.FileUnauthorizedAccess;
				dbInstallInfo.ErrorDetails = ex;
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("UACLocalDatabaseCopyAndAttach::DoTask  Exception  {0}", ex.ToString());
				dbInstallInfo.Result = DatabaseOperation.Result.UnknownException;
				dbInstallInfo.ErrorDetails = ex;
			}
			finally
			{
				// Set in finally so that TaskResult also reflects the exceptions caught above.
				TaskResult = dbInstallInfo.Result;
			}

			if(dbInstallInfo.IsOk)
			{
				return true;
			}
			else
			{
				SyvotoTrace.Tracer.TraceError("UACLocalDatabaseCopyAndAttach::DoTask  Error  {0}", dbInstallInfo.Result);
				dbInstallInfo.ShowError();
				return false;
			}
		}
	}
}
