/*
 * Prepares a client machine by making the UniLock AppData root folder visible and, when the first
 * argument asks for it, running the dependency installer. The overall result comes only from that
 * installer, since a failure to change the folder attribute is just logged.
 */
using System;
using System.IO;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;

namespace UniLockAdmin.AdminTasks
{
    public class UACClientConfig : IAdminTask
    {
        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACClientConfig::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            bool result = true;
            bool installNetDep = false;
            if (taskArguments.Count() > 0)
            {
                // The argument must be the text "true" or "false" in any letter case; anything
                // else makes bool.Parse throw, and with no arguments the installer is skipped.
                installNetDep = bool.Parse((string)taskArguments[0]);
            }

            // Remove Hidden attribute to UniLock AppData root
            try
            {
                DirectoryInfo root = new DirectoryInfo(UnilockFolders.AppDataRoot);
                if ((root.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                {
                    root.Attributes &= ~FileAttributes.Hidden;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACClientConfig::DoTask  Exception  {0}", ex.ToString());
            }

            if (result && installNetDep)
            {
                //Install UniLock dependencies
                result = new UniLockAdmin.AdminTasks.UACDependencyInstaller().DoTask();
            }

            SyvotoTrace.Tracer.TraceInformation("UACClientConfig::DoTask  Result={0}", result);
            return result;
        }

        #endregion
    }
}
