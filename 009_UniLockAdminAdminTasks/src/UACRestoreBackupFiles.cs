/*
 * Copies backup files from one folder to another through a modal RestoreDatabaseDialog and
 * converts the dialog's copy result into a boolean plus a TaskResult value.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace UniLockAdmin.AdminTasks
{
    public class UACRestoreBackupFiles : IAdminTask, IExtendedResultInfo
    {
        #region IAdminTask Members

        public DatabaseOperation.Result? TaskResult { get; private set; }

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACRestoreBackupFiles::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            // Exactly two arguments are required, the source folder then the destination; the
            // exception is raised before TaskResult is touched, so it keeps any earlier value.
            if (taskArguments.Length != 2)
            {
                SyvotoTrace.Tracer.TraceCritical("UACRestoreBackupFiles::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }
            ULDbInstallInfo titleInstallInfo = new ULDbInstallInfo(DatabaseOperation.Result.CannotCreateDatabaseCopyWork);
            string fromDir = (string)taskArguments[0];
            string toDir = (string)taskArguments[1];
            try
            {
                RestoreDatabaseDialog restoreDatabaseDialog = new RestoreDatabaseDialog(fromDir, toDir);
                restoreDatabaseDialog.ShowDialog();
                // CopyFileResult is read only after ShowDialog returns, once the dialog has
                // closed.
                titleInstallInfo.Result = restoreDatabaseDialog.CopyFileResult;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACRestoreBackupFiles::DoTask  Exception  {0}", ex.ToString());
                titleInstallInfo.Result = DatabaseOperation.Result.GeneralError;
                titleInstallInfo.ErrorDetails = ex;
            }
            finally
            {
                this.TaskResult = titleInstallInfo.Result;
            }

            // When IsOk is false, including after an exception set GeneralError, the error is
            // shown and the task yields false.
            if (!titleInstallInfo.IsOk)
            {
                SyvotoTrace.Tracer.TraceError("UACRestoreBackupFiles::DoTask  Error  {0}", titleInstallInfo.Result);
                titleInstallInfo.ShowError();
                return false;
            }

            return true;
        }

        #endregion
    }
}
