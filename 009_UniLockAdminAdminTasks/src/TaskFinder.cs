/*
 * Maps a task name to a newly created IAdminTask instance so a caller can run it by name. FindTask
 * reports success through its return value and hands the task out through the out parameter. A
 * null or unrecognised name leaves the out value null and returns false. Each call builds a fresh
 * object, so no state is shared between lookups.
 */
using Syvoto.SharedLibrary.Tracing;

namespace UniLockAdmin.AdminTasks
{
    static class TaskFinder
    {
        /// <summary>
        /// Names are matched exactly and case-sensitively by the switch; e.g. "ConfigFirewall"
        /// yields a UACFirewall, while "configfirewall" yields nothing.
        /// </summary>
        internal static bool FindTask(string TaskName, out IAdminTask Task)
        {
            // Assigned before the null check because an out parameter must be set on every path,
            // including the null-name one.
            Task = null;
            if (TaskName != null)
            {
                switch (TaskName)
                {
                    // Install or Delete Poller Service
                    case "InstallPollerService":
                    // Both names create the same UACPollerInstall type, and FindTask does not hand
                    // the name to it.
                    case "DeletePollerService":
                        Task = new UACPollerInstall();
                        break;
                    // Manage Poller Service
                    case "ManagePollerService":
                        Task = new UACPollerManagement();
                        break;
                    // Database Copy And Attach
                    case "LocalDatabaseCopyAndAttach":
                        Task = new UACLocalDatabaseCopyAndAttach();
                        break;
                    // Attach The Database
                    case "DatabaseAttach":
                        Task = new UACLocalDbAttacher();
                        break;
                    // Detach The Database
                    case "DatabaseDetach":
                        Task = new UACLocalDbDetacher();
                        break;
                    // SC Admin by Name
                    case "ManageSCByName":
                        Task = new UACServiceAdmin();
                        break;
                    // Dependencies Installer
                    case "DepInstaller":
                        Task = new UACDependencyInstaller();
                        break;
                    // Configure Firewall
                    case "ConfigFirewall":
                        Task = new UACFirewall();
                        break;
                    // Add UniLock User Account
                    case "AddUnilockUser":
                        Task = new UACUserAccount();
                        break;
                    // Configure UniLock Client
                    case "ConfigClientBulk":
                        Task = new UACClientConfig();
                        break;
                    // Remove Explorer Simple File Sharing Option
                    case "RemoveSimpleFileSharing":
                        Task = new UACSimpleFileSharing();
                        break;
                    // Install SQL Server
                    case "InstallSqlServer":
                        Task = new UACSqlServerInstall();
                        break;
                    // External Components Downloader
                    case "DownloadExternalComponents":
                        Task = new UACExternalComponentsDownloadExecuter();
                        break;
                    // Copy Backup Files
                    case "CopyBackupFiles":
                        Task = new UACRestoreBackupFiles();
                        break;
					// VerifyLogin - db_owner
					case "VerifySqlServerLogin":
						Task = new UACSqlServerLogins();
						break;
					// default
					default:
                        break;
                }
            }

            // Success comes from whether any case assigned a task, so a new name needs only a new
            // case that sets Task.
            return Task != null;
        }
    }
}
