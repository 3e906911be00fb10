using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Security;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Policy;

namespace UniLockAdmin.AdminTasks
{
    public class UACLocalDbAttacher : IAdminTask, IExtendedResultInfo
    {
        #region IAdminTask Members

        /// <summary>
        /// Arguments are the instance name and the database file path, then optionally login
        /// arguments.
        /// </summary>
        public bool DoTask(params object[] taskArguments)
        {
            // taskArguments : ServerInstanceName, DatabaseFilePath
            if (taskArguments.Length < 2)
            {
                this.TaskResult = DatabaseOperation.Result.InvalidArguments;
                SyvotoTrace.Tracer.TraceCritical("UACLocalDbAttacher::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }

            // With more than three arguments, the login check receives the instance name, then the
            // third argument onward, skipping the file path. Its return value is ignored, so the
            // attach still runs.
            if (taskArguments.Length > 3)
            {
                // Verify the SQL Server login before attaching.
                UACSqlServerLogins uacSqlServerLogins = new UACSqlServerLogins();
                List<object> taskArgs = new List<object>() { taskArguments[0], taskArguments[2] };
                taskArgs.AddRange(taskArguments.Skip(3));
                uacSqlServerLogins.DoTask(taskArgs.ToArray());
            }

            string serverInstanceName = (string)taskArguments[0];
            string databaseFilePath = (string)taskArguments[1];
            return DetachAndAttachTask(serverInstanceName, databaseFilePath);
        }

        public DatabaseOperation.Result? TaskResult { get; private set; }

        #endregion

        /// <summary>
        /// Detach And Attach the db in SQL server.
        /// </summary>
        /// <param name="serverInstanceName">SQL server instance name</param>
        /// <param name="databaseFilePath">db file path</param>
        /// <returns>false on error</returns>
        private bool DetachAndAttachTask(string serverInstanceName, string databaseFilePath)
        {
            // Starts as Ok, so when no exception is thrown the attach result alone decides
            // success.
            ULDbInstallInfo titleInstallInfo = new ULDbInstallInfo(DatabaseOperation.Result.Ok);
            try
            {
                // In order to be able to attach an existing database,
                // we need to first detach it from the server.
                // If we ask to detach a database that is not attached to server,
                // We will receive an error message that we can ignore, and than the attach will work.
                UTDatabase.Instance.DetachDatabases(serverInstanceName, true);
                
                // The value is not used below.
                bool isOldRuntimeEnabled = RuntimePolicyHelper.IsLegacyV2RuntimeEnabled();

                titleInstallInfo.Result = UTDatabase.Instance.AttachDatabases(serverInstanceName, databaseFilePath);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACLocalDbAttacher::DetachAndAttachTask  Exception  {0}", ex.ToString());
                titleInstallInfo.Result = DatabaseOperation.Result.GeneralError;
                titleInstallInfo.ErrorDetails = ex;
            }
            finally
            {
                // TaskResult is set even when an exception occurred, before the error is shown.
                this.TaskResult = titleInstallInfo.Result;
            }

            if (!titleInstallInfo.IsOk)
            {
                SyvotoTrace.Tracer.TraceError("UACLocalDbAttacher::DetachAndAttachTask  Error  {0}", titleInstallInfo.Result);
                titleInstallInfo.ShowError();
                return false;
            }

            return true;
        }
    }
}
