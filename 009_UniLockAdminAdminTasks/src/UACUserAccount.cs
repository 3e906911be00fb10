/*
 * Adds the user running this process to the local UniLock group through the shared account helper,
 * creating the group when absent, and turns the returned status into DoTask's bool. The arguments
 * are only counted in the trace, and any exception is traced and reported as false.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.General.Management.WindowsSettings;

namespace UniLockAdmin.AdminTasks
{
    /// <summary>
    /// AddUnilockUser: makes the user that started the editor a member of the local UniLock group,
    /// creating the group when it is missing. Takes no arguments.
    /// </summary>
    public class UACUserAccount : IAdminTask
    {
        private const string UNILOCK_GROUP_NAME = "UniLock";
        private const string UNILOCK_GROUP_DESCRIPTION = "UniLock brugere";

        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACUserAccount::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            bool result = false;
            try
            {
                UserAcountOperation status = UserAcount.CreateGroupAndAddUserToGroup(UNILOCK_GROUP_NAME, UNILOCK_GROUP_DESCRIPTION, Environment.UserName);
                // The status is a set of flags, and any mix that includes the Success bit counts
                // as success.
                result = (status & UserAcountOperation.Success) == UserAcountOperation.Success;
                SyvotoTrace.Tracer.TraceInformation("UACUserAccount::DoTask  Status={0}", status);
            }
            catch (Exception ex)
            {
                // result stays false here, so the caller sees a failure instead of the exception.
                SyvotoTrace.Tracer.TraceError("UACUserAccount::DoTask  Exception  {0}", ex.ToString());
            }
            SyvotoTrace.Tracer.TraceInformation("UACUserAccount::DoTask  Result={0}", result);
            return result;
        }

        #endregion
    }
}
