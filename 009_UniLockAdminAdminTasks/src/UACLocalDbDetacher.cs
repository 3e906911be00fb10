/*
 * Detaches the databases of a given SQL Server instance and records the outcome in TaskResult for
 * callers reading IExtendedResultInfo. DoTask validates the arguments, optionally runs
 * UACSqlServerLogins first, then calls DetachTask. DetachTask turns the database result into a
 * boolean and shows an error when it is not ok.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.SharedLibrary.Security;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Policy;

namespace UniLockAdmin.AdminTasks
{
    public class UACLocalDbDetacher : IAdminTask, IExtendedResultInfo
    {
        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            // Reset Task Result
            this.TaskResult = DatabaseOperation.Result.Ok;

            // taskArguments : ServerInstanceName
            if (taskArguments.Length < 1)
            {
                this.TaskResult = DatabaseOperation.Result.InvalidArguments;
                SyvotoTrace.Tracer.TraceCritical("UACLocalDbDetacher::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }

            // With three or more arguments the login task runs first, receiving the same list in
            // the same order; e.g. (instance, a, b) is passed on as (instance, a, b). Its return
            // value is ignored, and with exactly two arguments it does not run.
            if (taskArguments.Length > 2)
            {
                UACSqlServerLogins uacSqlServerLogins = new UACSqlServerLogins();
                List<object> taskArgs = new List<object>() { taskArguments[0], taskArguments[1] };
                taskArgs.AddRange(taskArguments.Skip(2));
                uacSqlServerLogins.DoTask(taskArgs.ToArray());
            }

            string serverInstanceName = (string)taskArguments[0];
            return DetachTask(serverInstanceName);
        }

        public DatabaseOperation.Result? TaskResult { get; private set; }

        #endregion

        /// <summary>
        /// Detach the db in SQL server.
        /// </summary>
        /// <param name="serverInstanceName">SQL server instance name</param>
        /// <returns>false on error</returns>
        private bool DetachTask(string serverInstanceName)
        {
            // This starting value is replaced on both paths, either by the detach result or by
            // GeneralError.
            ULDbInstallInfo titleInstallInfo = new ULDbInstallInfo(DatabaseOperation.Result.CannotCreateDatabaseDetachWork);
            try
            {
                titleInstallInfo.Result = UTDatabase.Instance.DetachDatabases(serverInstanceName, true);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACLocalDbDetacher::DetachTask  Exception  {0}", ex.ToString());
                titleInstallInfo.Result = DatabaseOperation.Result.GeneralError;
                titleInstallInfo.ErrorDetails = ex;
            }
            finally
            {
                // Set in finally so TaskResult reflects the detach result or GeneralError before
                // the error dialog is shown.
                this.TaskResult = titleInstallInfo.Result;
            }

            if (!titleInstallInfo.IsOk)
            {
                SyvotoTrace.Tracer.TraceError("UACLocalDbDetacher::DetachTask  Error  {0}", titleInstallInfo.Result);
                titleInstallInfo.ShowError();
                return false;
            }

            return true;
        }
    }
}
