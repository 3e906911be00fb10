/*
 * Makes sure a list of Windows accounts have logins on a SQL Server instance, using
 * SqlServerLoginVerifier, and shows an error listing the accounts when that fails or throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Tracing;


using Syvoto.General.Management.SqlServer;

using Syvoto.UniLock.Common.UnilockCommonResources;

namespace UniLockAdmin.AdminTasks
{
	public class UACSqlServerLogins : IAdminTask
	{
		public bool DoTask(params object[] taskArguments)
		{
			// Arguments are: 0 instance name, 1 current account, 2 onward account names, so at
			// least one account name is required.
			if (taskArguments.Length < 3)
			{
				SyvotoTrace.Tracer.TraceCritical("UACSqlServerLogins::DoTask  Missing vital arguments");
				throw new ArgumentException("The Task is missing vital arguments!");
			}

			int argumentIndex = 0;
			string dbSqlInstanceName = (string)taskArguments[argumentIndex++];
			string currentAccountName = (string)taskArguments[argumentIndex++];
			// Account names are copied from index 2 to the end; a non-string argument throws
			// InvalidCastException before the try.
			List<string> accountNames = GetAccountNames(argumentIndex, taskArguments);

			bool result = false;
			try
			{
				// The list is passed by ref, so the failure message below shows the list as the
				// verifier left it.
				result = new SqlServerLoginVerifier(dbSqlInstanceName, currentAccountName).VerifyWindowsUsers(ref accountNames);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceCritical("UACSqlServerLogins::DoTask  Exception  {0}  currentAccountName='{1}'  serverInstanceName='{2}'", ex.ToString(), currentAccountName, dbSqlInstanceName);
			}
			finally
			{
				// Runs in finally so that both a false result and a caught exception produce the
				// message.
				if (!result)
				{
					UMessageBox.Show(string.Format(UnilockResources.DbInstall_CreateServerLoginFailed, dbSqlInstanceName, string.Join("\r\n", accountNames), currentAccountName),
						null, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			return result;
		}

		private List<string> GetAccountNames(int startIndex, params object[] taskArguments)
		{
			var accountNames = new List<string>();

			for (int taskArgumentsIndex = startIndex; taskArgumentsIndex < taskArguments.Length; taskArgumentsIndex++)
			{
				accountNames.Add((string)taskArguments[taskArgumentsIndex]);
			}

			return accountNames;
		}
	}
}
