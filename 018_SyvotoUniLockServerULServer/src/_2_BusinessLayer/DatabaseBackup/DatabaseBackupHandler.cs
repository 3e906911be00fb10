/*
 * Runs a full SQL Server backup of the system's data and log databases as an async task. Start
 * first checks a static state, so only one backup runs at a time across all handlers. It then
 * queues the work on a background task and returns at once. That work writes each database to a
 * .bak file in a local Temp folder through SMO and can add the log file folder. It then turns the
 * Temp folder into the named destination folder, either by moving it locally or by copying it over
 * a network share opened with a stored account and renaming it there. Progress from SMO and the
 * file copies goes through shared counters and a subtask index into NotifyProgress and the
 * manipulator's SaveProgress. Each run ends by saving a BackupResult, setting the state back to
 * Idle and raising completion for subtask 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.FilesFolders;
using Syvoto.SharedLibrary.Security;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    public class DatabaseBackupHandler : AsyncTaskBase
    {
        /// <summary>
        /// Starting value for the backup count limit; LoadSetup gets it by ref and may replace it
        /// before it reaches the cleanup calls.
        /// </summary>
        private const int MaxNumberOfBackups = 25;

        private readonly IBackupManipulator m_BackupManipulator;
        private readonly string m_BackupPath;
        private readonly BackupSource m_BackupKind;
        /// <summary>
        /// Full destination path of a queued backup, handed to SaveProgress so log entries name the
        /// backup; set only when MakeBackup gets Queued.
        /// </summary>
        private string m_BackupName;
        /// <summary>
        /// Passed by ref to SaveProgress on every progress event, so the manipulator can change it
        /// during the run.
        /// </summary>
        private bool m_LogBackupResult;
        private bool m_BackupStartLogged;
        /// <summary>
        /// Subtask index used for progress and completion. It starts at SqlServerDataBaseFiles and
        /// goes up by one after each database, so each database reports under its own index.
        /// </summary>
        private BackupTaskType m_BackupProgressType;
        /// <summary>
        /// Byte totals for copy progress. BackupSubFolders and the remote-size step add to this
        /// one; OnFileCopyProgressChanged adds to m_BytesCopied.
        /// </summary>
        private long m_BytesToCopy;
        private long m_BytesCopied;
        private int m_ProgressCompleted;
        /// <summary>
        /// Queued while the background work runs. Error handlers overwrite it, and any value other
        /// than Queued makes OnBackupProgressChanged complete the current subtask.
        /// </summary>
        private Result m_BackupResult;
        /// <summary>
        /// The backup path combined with the generated name; it is the final backup folder and the
        /// UserMessage of every progress event.
        /// </summary>
        private string m_DestinationPath = string.Empty;
        /// <summary>
        /// Static, so every handler instance shares it: while one backup is Running, any other
        /// handler's request gets BackupAlreadyInProgress.
        /// </summary>
        private static BackupState m_BackupState;
        /// <summary>
        /// One done flag per subtask index, four in all. RaiseCompleted sets them and nothing here
        /// clears them, so once an index completes, later progress for it is dropped.
        /// </summary>
        private readonly List<bool> m_TasksDone;
        /// <summary>
        /// Set by Stop. It is checked before each database and before the log folder copy.
        /// </summary>
        private bool m_Stopped;

        public DatabaseBackupHandler(IBackupManipulator backupManipulator, string backupPath,
            BackupSource backupKind, bool logBackupResult, TimeSpan timeout = new TimeSpan())
        {
            m_BackupManipulator = backupManipulator;
            m_BackupPath = backupPath;
            m_BackupKind = backupKind;
            m_LogBackupResult = logBackupResult;
            m_TasksDone = new List<bool>() { false, false, false, false};

            // The timeout goes to the base class; when omitted it is a zero TimeSpan.
            SetTimeout(timeout);
        }

        public event Action<FileCopyProgressEvent> FileCopyProgressEvent;

        public override void Start()
        {
            m_Stopped = false;

            // Failures before the work is queued, such as a refusal or an exception during setup,
            // are reported as Failed right here. For a queued backup, completion comes later from
            // the background task.
            var result = MakeBackup();
            if (Result.Queued != result)
            {
                RaiseCompleted(AsyncTaskStatus.Failed, data: GetDatabaseBackupResult(m_BackupKind, result));
            }
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Stopped)
        {
            // Only sets the flag. An SMO backup or file copy already running goes on; the work
            // stops at its next check and returns Aborted.
            m_Stopped = true;
        }

        private Result MakeBackup()
        {
            // Stays FailedBackup if any setup step below throws.
            var result = Result.FailedBackup;

            try
            {
                var maxBackupFiles = MaxNumberOfBackups;
                var backupSubFolders = false;

                // Both values are passed by ref: the default limit and false go in, and the stored
                // setup for this backup kind can overwrite them.
                m_BackupManipulator.LoadSetup(ref maxBackupFiles, ref backupSubFolders, m_BackupKind);

                PollerUserAccount pollerAccount;
                // The network credentials are the account the editor stores for the backup folder:
                // the manual folder's for a manual backup, the automatic folder's for the others
                // (as LoadSetup picks their settings); backups driven by the configuration file use
                // the poller's program function.
                var programFunction = BackupSource.Manual == m_BackupKind
                    ? PollerProgramFunction.BackupFolderManual
                    : PollerProgramFunction.BackupFolderAutomatic;

                if (BackupSource.ConfigurationFile == m_BackupKind)
                {
                    programFunction = PollerProgramFunction.DatabaseBackupPoller;
                }

                m_BackupManipulator.LoadPollerUserAccount(programFunction, out pollerAccount);

                // Reset per backup so SaveProgress can tell whether it has already logged the
                // start of this run.
                m_BackupStartLogged = false;

                string filename;
                result = BackupSqlServerFile(out filename, m_BackupPath, backupSubFolders, m_BackupKind,
                    maxBackupFiles, pollerAccount);

                //
                // The filename is used for log entries, so store it.
                //
                if (Result.Queued == result)
                {
                    m_BackupName = filename;
                }
            }
            catch (DataManipulationException dmex)
            {
                // Both exceptions are only traced. The result stays FailedBackup, and Start
                // reports it as Failed.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dmex.ToString()));
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        private Result BackupSqlServerFile(out string backupName, string backupPath, bool backupSubFolders,
            BackupSource backupKind, int maxBackupFiles, PollerUserAccount pollerAccount = null)
        {
            // While another backup runs, backupName keeps only the bare generated name. MakeBackup
            // ignores it because the result is not Queued.
            backupName = ULDbBackupNames.GetBackupFilename(backupKind);

            if (m_BackupState != BackupState.Idle)
            {
                return Result.BackupAlreadyInProgress;
            }
            // The destination folder is fixed here, before the background work starts, so every
            // progress event and the final BackupResult carry the same path.
            backupName = m_DestinationPath = Path.Combine(backupPath, backupName);

            // Set before the task starts and reset in the finally block of DoBackup, or in the
            // catch below when DoBackup throws outside its try block, so every path out of the
            // background work returns the state to Idle.
            m_BackupState = BackupState.Running;

            // Runs on a thread-pool task, so the caller gets Queued before any database is
            // touched.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    DoBackup(backupPath, backupSubFolders, backupKind, maxBackupFiles, pollerAccount);
                }
                catch (Exception e)
                {
                    // Reached only when DoBackup throws in its folder setup lines before its own
                    // try block. The state must be reset here because DoBackup's finally never
                    // ran.
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message));
                    m_BackupState = BackupState.Idle;
                    RaiseCompleted(AsyncTaskStatus.Failed);
                }
            });
           

            var result = Result.Queued;

            return result;
        }

        private void DoBackup(string backupPath, bool backupSubFolders, BackupSource backupKind, int maxBackupFiles,
            PollerUserAccount pollerAccount = null)
        {
            // When backupPath is the standard backup folder, both Temp paths are equal and the
            // copy step moves the folder locally. Any other path takes the copy-and-rename route.
            var standardBackupFolder = UnilockFolders.GetFolder(FolderType.DatabaseBackup);
            var tempLocalPath = Path.Combine(standardBackupFolder, "Temp");
            var tempDestPath  = Path.Combine(backupPath, "Temp");
            // Progress state is reset per run, because the same handler can be started again.
            m_BackupResult = Result.Queued;
            m_BackupProgressType = BackupTaskType.SqlServerDataBaseFiles;
            m_ProgressCompleted = 0;

            var backupStatus = AsyncTaskStatus.Completed;
            BackupResult databaseBackupResult = null; 

            try
            {
                // Any step result other than Success, including Aborted, skips the copy and
                // becomes ErrorWhileBackingUp in HandleCopyTempFolderToDestinationFolder.
                var backupResult = DoBackupToTempFolder(tempLocalPath);
                backupResult = HandleCopyTempFolderToDestinationFolder(backupPath, backupSubFolders, backupKind,
                    maxBackupFiles, pollerAccount, backupResult, tempLocalPath, tempDestPath, standardBackupFolder);

                databaseBackupResult = GetDatabaseBackupResult(backupKind, backupResult);
                // The manipulator saves the final result before the last progress event and the
                // completion are raised.
                SendDatabaseBackupResult(databaseBackupResult);
                // Sends the final result under the current subtask index, which the database loop
                // has advanced once per database. A result other than Queued completes that index.
                OnBackupProgressChanged(GetBackupProgress(backupResult));
            }
            catch (Exception ) 
            {
                // An exception here, for instance from GetCompletedStatus, still reaches the
                // finally. The task then ends Failed, and databaseBackupResult is null if it had
                // not been built yet.
                backupStatus = AsyncTaskStatus.Failed;
            }
            finally
            {
                // Idle is set before completion is raised, so code that reacts to completion can
                // start a new backup.
                m_BackupState = BackupState.Idle;
                RaiseCompleted(backupStatus, data: databaseBackupResult);
            }
        }

        private Result HandleCopyTempFolderToDestinationFolder(string backupPath, bool backupSubFolders, BackupSource backupKind, int maxBackupFiles,
            PollerUserAccount pollerAccount, Result result, string tempLocalPath, string tempDestPath, string standardBackupFolder)
        {
            if (Result.Success == result)
            {
                result = CopyTempFolderToDestinationFolder(backupPath, backupSubFolders, backupKind, maxBackupFiles,
                    pollerAccount, tempLocalPath, tempDestPath, result, standardBackupFolder);
            }
            else
            {
                // No copy takes place after a failed or aborted database step.
                result = Result.ErrorWhileBackingUp;
            }

            return result;
        }

        private Result CopyTempFolderToDestinationFolder(string backupPath, bool backupSubFolders, BackupSource backupKind,
            int maxBackupFiles, PollerUserAccount pollerAccount, string tempLocalPath, string tempDestPath, Result result,
            string standardBackupFolder)
        {
            var fc = new FileCopy();
            // Counters start at zero for each copy phase, and progress 3 marks the start of the
            // FileCopy subtask.
            m_BytesToCopy = m_BytesCopied = 0;
            m_ProgressCompleted = 3;
            NotifyProgress(m_ProgressCompleted, string.Empty, (int)BackupTaskType.FileCopy);

            // Temp bytes are counted only for a remote destination. In the local default case the
            // folder is moved, which copies no bytes.
            if (!IsDestinationDefaultFolder(tempLocalPath, tempDestPath))
            {
                // Measured before the log folders are added. BackupSubFolders adds their size on
                // its own, so they are not counted here.
                fc.GetTotalFilesSize(tempLocalPath, null, null, ref m_BytesToCopy, true);
            }

            HookFileCopyEvents(fc);

            if (backupSubFolders)
            {
                // Log folders are copied into the local temp folder before it is moved or copied,
                // so they end up inside the backup. Aborted or ErrorBackupSubFolders from this
                // step is kept in place of the copy result below.
                result = BackupSubFolders(fc, tempLocalPath, tempDestPath, result);
            }

            try
            {
                if (IsDestinationDefaultFolder(tempLocalPath, tempDestPath))
                {
                    CopyTempFolderToDefaultDestinationFolder(tempLocalPath);
                }
                else
                {
                    var copyResult = CopyTempFolderToDestinationFolderUsingUserAccount(backupPath, backupKind, maxBackupFiles,
                        pollerAccount, tempDestPath, fc, tempLocalPath);
                    // copyResult is kept only while result is still Success, so an Aborted or
                    // ErrorBackupSubFolders from the log step wins.
                    if (Result.Success == result)
                    {
                        result = copyResult;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}, Error when copying file after backup", false,
                    2, ex.ToString()));
                // Any exception from the move or copy, such as MoveTo finding the destination
                // still there, ends as ErrorBackupSubFolders.
                result = m_BackupResult = Result.ErrorBackupSubFolders;
            }

            // Runs on every path and prunes the local standard folder. The remote destination is
            // pruned separately after a successful rename.
            UTDatabase.CleanupBackupFolders(standardBackupFolder, backupKind, maxBackupFiles);

            // Sends one final event with the byte totals, marked Completed only for Success.
            RaiseFileCopyProgressEvent(result);

            // Unhooked so the FileCopy no longer calls back into this handler.
            UnhookFileCopyEvents(fc);

            return result;
        }

        private Result CopyTempFolderToDestinationFolderUsingUserAccount(string backupPath, BackupSource backupKind,
            int maxBackupFiles, PollerUserAccount pollerAccount, string tempDestPath, FileCopy fc, string tempLocalPath)
        {
            Result result;
            // The share is opened with the poller account for the length of the using block, and
            // the copy runs inside it so the credentials stay in effect.
            using (var accessor = ULNetworkShareAccessor.Access(backupPath, pollerAccount))
            {
                var uri = new Uri(backupPath);
                // A null accessor fails only UNC paths; a local path goes on without it.
                if (uri.IsUnc && (null == accessor))
                {
                    result = Result.ErrorBackupSubFolders;
                }
                else
                {
                    try
                    {
                        result = CopyTempFolderToDestinationFolder(backupPath, backupKind, maxBackupFiles, tempDestPath, fc, tempLocalPath);
                    }
                    catch
                    {
                        // Any exception during the remote copy or rename is caught here and ends
                        // as ErrorBackupSubFolders.
                        result = m_BackupResult = Result.ErrorBackupSubFolders;
                    }
                }
            }

            return result;
        }

        private Result CopyTempFolderToDestinationFolder(string backupPath, BackupSource backupKind, int maxBackupFiles,
            string tempDestPath, FileCopy fc, string tempLocalPath)
        {
            var result = Result.Success;

            // A Temp folder left at the destination by an earlier run is removed, so
            // CopyFileStructure starts from an empty folder.
            if (Directory.Exists(tempDestPath))
            {
                Directory.Delete(tempDestPath, true);
            }

            // The data is copied first into a Temp folder beside the destination. The final backup
            // folder then appears only through a rename after the whole copy has succeeded.
            if (fc.CopyFileStructure(tempLocalPath, tempDestPath, null, null, true))
            {
                if (Directory.Exists(m_DestinationPath))
                {
                    string error = null;

                    try
                    {
                        // Delete failures are only traced. If the folder is still there, MoveTo
                        // throws, and the caller's catch turns that into ErrorBackupSubFolders.
                        Directory.Delete(m_DestinationPath, true);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        error = ex.Message;
                    }
                    catch (ArgumentException ex)
                    {
                        error = ex.Message;
                    }
                    catch (IOException ex)
                    {
                        error = ex.Message;
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception:" + error, false, 2));
                    }
                }

                var tempDirectoryInfo = new DirectoryInfo(tempDestPath);

                // Source and target both lie under backupPath, so this renames the copied Temp
                // folder within the same share.
                tempDirectoryInfo.MoveTo(m_DestinationPath);

                // Recorded in the field only; no progress event is sent from here.
                m_ProgressCompleted = 100;

                // The destination folder is pruned with the configured limit, and only after a
                // successful copy.
                UTDatabase.CleanupBackupFolders(backupPath, backupKind, maxBackupFiles);
            }
            else
            {
                // CopyFileStructure reported failure, so the destination folder is left untouched.
                result = m_BackupResult = Result.ErrorBackupSubFolders;
            }

            return result;
        }

        private void CopyTempFolderToDefaultDestinationFolder(string tempLocalPath)
        {
            if (Directory.Exists(m_DestinationPath))
            {
                string error = null;

                try
                {
                    // Delete errors are only traced. MoveTo below then throws if the old folder
                    // remains, and CopyTempFolderToDestinationFolder's catch handles it.
                    Directory.Delete(m_DestinationPath, true);
                }
                catch (UnauthorizedAccessException ex)
                {
                    error = ex.Message;
                }
                catch (ArgumentException ex)
                {
                    error = ex.Message;
                }
                catch (IOException ex)
                {
                    error = ex.Message;
                }

                if (!string.IsNullOrEmpty(error))
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception:" + error, false, 2));
                }
            }

            var tempDirectoryInfo = new DirectoryInfo(tempLocalPath);

            // The local Temp folder itself becomes the backup folder, so it no longer exists until
            // PrepareTempFolder recreates it next run.
            tempDirectoryInfo.MoveTo(m_DestinationPath);

            m_ProgressCompleted = 100;
        }

        private static bool IsDestinationDefaultFolder(string tempLocalPath, string tempDestPath)
        {
            // A plain string comparison: the same folder written with a different case or a
            // trailing separator counts as remote and takes the copy route.
            return tempLocalPath == tempDestPath;
        }

        private Result BackupSubFolders(FileCopy fc, string tempLocalPath, string tempDestPath, Result result)
        {
            // An abort here skips the log folders; CopyTempFolderToDestinationFolder keeps Aborted
            // as its result.
            if (m_Stopped)
                return Result.Aborted;

            var log = UnilockFolders.GetFolder(FolderType.LogFileRepository);

            long size = 0;

            // The listed folders and files are left out of both the size count and the copy.
            fc.GetTotalFilesSize(log, BackupUtils.GetExcludeFolders(), BackupUtils.GetExcludeFiles(), ref size, false);

            m_BytesToCopy += size;

            // For a remote destination the log bytes are counted twice: once copied into the local
            // Temp and again when Temp is copied out. With a 50 MB Temp and 10 MB of logs the
            // total is 50 + 10 + 10 = 70 MB, which matches the bytes copied.
            if (tempLocalPath != tempDestPath)
                m_BytesToCopy += size;

            // The log folder is copied into the local Temp root, so it travels with the .bak files
            // to the destination.
            if (!fc.CopyFileStructure(log, tempLocalPath, BackupUtils.GetExcludeFolders(), BackupUtils.GetExcludeFiles(), false))
            {
                result = m_BackupResult = Result.ErrorBackupSubFolders;
            }
            return result;
        }

        private Result DoBackupToTempFolder(string tempLocalPath)
        {
            // Kept when no instance name is found, so no database is backed up.
            var result = Result.NoDatabaseBackupPerformed;
            try
            {
                var instanceName = UTDatabase.GetServerInstanceName();

                if (!string.IsNullOrEmpty(instanceName))
                {
                    var server = new Microsoft.SqlServer.Management.Smo.Server(new ServerConnection(instanceName));
                    // Two names: the data database and the log database. A name the server does
                    // not hold is skipped in BackupDatabase.
                    var dbNames = GetDatabaseNames();

                    // Temp is emptied before the first database, so no .bak file from an earlier
                    // run ends up in this backup.
                    PrepareTempFolder(tempLocalPath);

                    foreach (var dbName in dbNames)
                    {
                        // Returns with Temp partly filled. The caller treats Aborted like any
                        // failed step.
                        if (m_Stopped)
                            return Result.Aborted;

                        BackupDatabase(tempLocalPath, server, dbName);
                        // Advances even for a skipped database, so the subtask index always
                        // follows the position in the list.
                        m_BackupProgressType++;
                    }
                    result = Result.Success;
                }
            }
            catch (Exception ex)
            {
                // Any exception, SMO backup failures included, is reduced to
                // NoDatabaseBackupPerformed.
                result = Result.NoDatabaseBackupPerformed;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}, Error backing up to TEMP folder", false, 2, ex.ToString()));
            }

            return result;
        }

        private void PrepareTempFolder(string tempLocalPath)
        {
            FileCopy.DeleteFolder(tempLocalPath);

            // Checked again because the delete above may have left the folder in place; it is only
            // created when missing.
            if (!Directory.Exists(tempLocalPath))
            {
                Directory.CreateDirectory(tempLocalPath);
                FileFolderSecurity.ChangeFolderPermission(tempLocalPath, null);
            }
        }

        private List<string> GetDatabaseNames()
        {
            return new List<string>() { UTDatabase.Instance.DbNameInfo.SysNameDataDB, UTDatabase.Instance.DbNameInfo.SysNameLogDB };
        }

        private void BackupDatabase(string tempLocalPath, Microsoft.SqlServer.Management.Smo.Server server, string dbName)
        {
            if (server.Databases.Contains(dbName))
            {
                // Each database gets its own file named after it in the Temp folder.
                string file = Path.Combine(tempLocalPath, dbName) + ".bak";

                if (File.Exists(file))
                {
                    string error = null;

                    try
                    {
                        // Delete errors are only traced, and the backup to this file is still
                        // attempted.
                        File.Delete(file);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        error = ex.Message;
                    }
                    catch (ArgumentException ex)
                    {
                        error = ex.Message;
                    }
                    catch (IOException ex)
                    {
                        error = ex.Message;
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception:" + error, false, 2));
                    }
                }

                // A full database backup to the single file device added below.
                var backup = new Backup { Action = BackupActionType.Database, Database = dbName, Incremental = false };

                backup.Devices.Add(new BackupDeviceItem(file, DeviceType.File));
                // Asks SMO to raise PercentComplete every 5 percent.
                backup.PercentCompleteNotification = 5;

                HookBackupEvents(backup);

                // Progress 3 is sent before SqlBackup blocks, so listeners see this database's
                // step begin under its own index.
                m_ProgressCompleted = 3;
                NotifyProgress(m_ProgressCompleted, string.Empty, (int)m_BackupProgressType);
                // Synchronous: the progress and completion handlers run during this call, before
                // the events are unhooked.
                backup.SqlBackup(server);

                UnhookBackupEvents(backup);
            }
        }

        private void DatabaseBackupCompleted(object sender, ServerMessageEventArgs e)
        {
            // Reporting 100 makes OnBackupProgressChanged complete this database's subtask.
            m_ProgressCompleted = 100;
            OnBackupProgressChanged(GetBackupProgress(e.Error.Class, GetErrorMessage(e), ProgressType.Modifying));
        }

        private static string GetErrorMessage(ServerMessageEventArgs e)
        {
            // Error class 0 is treated as no error, so no message is passed on.
            if (e.Error.Class == 0)
            {
                return string.Empty;
            }
            return e.Error.Message;
        }

        private void SendDatabaseBackupResult(BackupResult databaseBackupResult)
        {
            m_BackupManipulator.SaveResult(databaseBackupResult);
        }

        private BackupResult GetDatabaseBackupResult(BackupSource backupKind, Result result)
        {
            return new BackupResult
            {
                Kind = backupKind,
                BackupName = m_DestinationPath,
                Result = result
            };
        }

        private void RaiseCompleted(AsyncTaskStatus status, int subTaskType = 0, IAsyncTaskData data = null)
        {
            // The flag is set before notifying, so progress that arrives later for the same index
            // is dropped.
            m_TasksDone[subTaskType] = true;
            NotifyCompleted(status, subTaskType, data);
        }

        private void DatabaseBackupProgressChanged(object sender, PercentCompleteEventArgs e)
        {
            // A nonzero error class turns the run's result into an error. It stays so for the rest
            // of the run, and every later event carries it.
            if (e.Error.Class != 0)
            {
                m_BackupResult = Result.ErrorWhileBackingUp;
            }
            m_ProgressCompleted = e.Percent;
            OnBackupProgressChanged(GetBackupProgress(e.Error.Class, GetErrorMessage(e), ProgressType.Modifying));
        }

        private void RaiseFileCopyProgressEvent(Result result)
        {
            var copyEvent = new FileCopyProgressEvent
            {
                BytesCopied = m_BytesCopied,
                BytesToCopy = m_BytesToCopy
            };

            if (result == Result.Success)
                copyEvent.Status = FileCopyStatus.Completed;
            else
                copyEvent.Status = FileCopyStatus.Failed;

            NotifyProgress(0, string.Empty,  (int)BackupTaskType.FileCopy, copyEvent);
        }

        private ProgressEvent GetBackupProgress(int errorClass, string errorMessage, ProgressType actionType)
        {
            var progressMessage = new ProgressEvent
            {
                ProgressEventType = actionType,
                ProgressSubType = (int)m_BackupProgressType,
                PercentageCompleted = m_ProgressCompleted,
                ErrorClass = errorClass,
                ErrorMessage = errorMessage,
                UserMessage = m_DestinationPath,
                ProgressResult = m_BackupResult
            };
            return progressMessage;
        }

        private void OnBackupProgressChanged(ProgressEvent progressMessage)
        {
            // Drops progress for a subtask that has already completed, so each index completes at
            // most once.
            if (m_TasksDone[progressMessage.ProgressSubType])
                return;

            NotifyProgress(progressMessage.PercentageCompleted, progressMessage.UserMessage, progressMessage.ProgressSubType);

            // Both flags go by ref, so SaveProgress can update them for the next event.
            m_BackupManipulator.SaveProgress(ref m_LogBackupResult, ref m_BackupStartLogged, m_BackupName, progressMessage);

            // A subtask completes at 100 percent or as soon as the result leaves Queued. For
            // example, 55 percent with ErrorWhileBackingUp completes it as Failed.
            if (progressMessage.PercentageCompleted == 100 || progressMessage.ProgressResult != Result.Queued)
            {
                RaiseCompleted(GetCompletedStatus(progressMessage.ProgressResult), progressMessage.ProgressSubType);
            }

        }

        private AsyncTaskStatus GetCompletedStatus(Result progressResult)
        {
            // Success and Queued map to Completed and the listed errors to Failed. Any other
            // value, Aborted among them, throws; in DoBackup that exception is caught and the task
            // ends Failed.
            switch (progressResult)
            {
                case Result.Success:
                case Result.Queued:
                    return AsyncTaskStatus.Completed;

                case Result.NoDatabaseBackupPerformed:
                case Result.ErrorCreatingBackupFolder:
                case Result.ErrorWhileBackingUp:
                case Result.Error:
                case Result.NotExpectedToBeQueued:
                case Result.FileNotFound:
                case Result.InvalidParameter:
                case Result.InvalidRequest:
                case Result.OperatingSystemError:
                case Result.UnknownPollerProgramFunction:
                case Result.UnknownOperation:
                case Result.FailedBackup:
                case Result.DatabaseAlreadyInUse:
                case Result.MaximumAllowedDiskSpaceAvailable:
                case Result.SqlError:
                case Result.ErrorRestorationBackup:
                case Result.ErrorBackupSubFolders:
                case Result.ErrorWhileRestoring:
                case Result.InvalidBackupTempFiles:
                case Result.BackupAlreadyInProgress:
                    return AsyncTaskStatus.Failed;

                default:
                    throw new ArgumentOutOfRangeException($"DatabaseBackupHandler::GetCompletedStatus  Result = {progressResult}");
            }
        }

        private void OnFileCopyProgressChanged(string fileName, long fileSize, long bytesCopied)
        {
            // Adds each event's bytesCopied to the running total.
            m_BytesCopied += bytesCopied;

            // Progress is sent only while the public event has a subscriber, though it goes out
            // through NotifyProgress and not through the event itself.
            if (FileCopyProgressEvent != null)
            {
                NotifyProgress(GetFileCopyPct(), string.Empty, (int)BackupTaskType.FileCopy, GetCopyEvent(fileName));
            }
        }

        private int GetFileCopyPct()
        {
            // Uses double arithmetic, then truncates: 35 of 70 bytes gives 50, and 69.9 becomes
            // 69.
            return (int)(100.0 * m_BytesCopied / m_BytesToCopy);
        }

        private FileCopyProgressEvent GetCopyEvent(string fileName)
        {
            var copyEvent = new FileCopyProgressEvent
            {
                BytesToCopy = m_BytesToCopy,
                BytesCopied = m_BytesCopied,
                CurrentFilename = fileName,
                Status = FileCopyStatus.Copying
            };
            return copyEvent;
        }

        private ProgressEvent GetBackupProgress(Result result)
        {
            var progressMessage = new ProgressEvent
            {
                ProgressEventType = ProgressType.Modifying,
                ProgressSubType = (int)m_BackupProgressType,
                PercentageCompleted = 0,
                UserMessage = m_DestinationPath,
                ProgressResult = result
            };
            return progressMessage;
        }

        private void HookFileCopyEvents(FileCopy fc)
        {
            // Paired with UnhookFileCopyEvents so the handler is attached for exactly one copy
            // phase.
            fc.FileCopyEvent += OnFileCopyProgressChanged;
        }

        private void UnhookFileCopyEvents(FileCopy fc)
        {
            fc.FileCopyEvent -= OnFileCopyProgressChanged;
        }

        private void HookBackupEvents(Backup backup)
        {
            // Attached per Backup object and removed after SqlBackup returns, so each database's
            // events update the current subtask only.
            backup.PercentComplete += DatabaseBackupProgressChanged;
            backup.Complete += DatabaseBackupCompleted;
        }

        private void UnhookBackupEvents(Backup backup)
        {
            backup.PercentComplete -= DatabaseBackupProgressChanged;
            backup.Complete -= DatabaseBackupCompleted;
        }
    }
}
