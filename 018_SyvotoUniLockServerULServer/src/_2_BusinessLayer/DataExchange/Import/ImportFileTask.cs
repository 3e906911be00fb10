/*
 * Runs a timed import of one configured file. On each due run it takes copies of the driver setup
 * and the poller account, opens the source folder under the poller account when the path is
 * remote, copies the file into the run's log folder, deletes the original and imports from the
 * copy. The interval keeper decides when IsDueNow is true. Execute performs one run and raises
 * Finished with the task token and a success flag. The poller account is shared between Execute
 * and the account-updated handler under its own lock, and every step writes to the log opened for
 * that run.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    using System;
    using Factory;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.Types.LogFile.Setup;
    using Syvoto.UniLock.Common.Types.TimedTasks;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using Syvoto.UniLock.Common.CommonClassLib.Operators;
    using Syvoto.UniLock.Common.CommonClassLib.Security;
    using SharedLibrary.Tracing;
    using TimedTasks;
    using TimedTasks.Timing;
    using System.IO;
    using Syvoto.UniLock.Common.UnilockCommonResources;

    public class ImportFileTask : ImportHandlerBase<ImportDriverSetupFile>, IImportFileTask
    {
        #region Constants

        /// <summary>
        /// Seconds before the first run after construction; passed together with ImportFileInterval
        /// to the IntervalKeeper.
        /// </summary>
        private const int InitialDelay = 30; // sec
        private const int ImportFileInterval = 10; // sec

        #endregion

        #region Public Events

        /// <summary>
        /// Raised from Execute's finally block on every call, with this task's token and whether
        /// the import block reached its end.
        /// </summary>
        public event Action<TimedTaskToken, Boolean> Finished;
        /// <summary>
        /// Asks the log writer whether a path matches its log file name; CopyImportFile uses the
        /// answer to rename the copy.
        /// </summary>
        public event Func<LogFileSetupBase, LogFileToken, String, Boolean> NameEqualsLogFileNameDelegate;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the token from the setup's channel number, schedules runs 30 seconds out and then
        /// every 10 seconds, and subscribes to poller account updates and the log-name check;
        /// Dispose removes both subscriptions. The initial account goes through the same update
        /// handler, so the same replacement rules apply to it.
        /// </summary>
        public ImportFileTask(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupFile importDriverSetup, PollerUserAccount pollerAccount)
            : base(bizLayerFactory, importDriverSetup)
        {
            #region Initialize

            Token = TimedTaskToken.ImportFile(importDriverSetup.Info.Id.ChannelNumber);
            m_Timing = new IntervalKeeper(TimeSpan.FromSeconds(ImportFileInterval), TimeSpan.FromSeconds(InitialDelay));
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PollerUserAccount.PollerUserAccountUpdated += OnPollerUserAccountUpdated;

            NameEqualsLogFileNameDelegate += BizLayerFactory.GetLogFileWriteHandler().NameEqualsLogFileName;
            OnPollerUserAccountUpdated(pollerAccount);

            #endregion
        }

        #endregion

        #region IImportFileTask

        public TimedTaskToken Token { get; }

        /// <summary>
        /// Only delegates to the interval keeper; Execute is the call expected when this returns
        /// true.
        /// </summary>
        public Boolean IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public void Execute()
        {
            // Stays false unless the import block below reaches its end. Finished reports it in
            // every case, including when an exception leaves this method, since there is no catch
            // at this level.
            Boolean result = false;
            try
            {
                PollerUserAccount pollerAccount = null;
                // Reschedules before any work, so the next due time is set even when the run below
                // fails or throws.
                m_Timing.SetNextDueTime();

                ImportDriverSetupFile importDriverSetup;
                // Works on a clone taken under the setup's lock, so a concurrent change cannot
                // alter Path or Active halfway through a run.
                lock (ImportDriverSetup)
                {
                    importDriverSetup = ImportDriverSetup.Clone() as ImportDriverSetupFile;
                }

                // pollerAccount stays null when no account has been stored yet; ExecuteImport then
                // refuses remote paths.
                if (m_PollerAccount != null)
                {
                    lock (m_PollerAccountLocker)
                    {
                        pollerAccount = m_PollerAccount.Clone();
                    }
                }

                // An inactive or missing setup means no work, but Finished is still raised, with
                // false.
                if ((importDriverSetup != null) && (importDriverSetup.Active))
                {
                    ExecuteImport(importDriverSetup.Path, pollerAccount, () =>
                    {
                        try
                        {
                            uint totalObjects = 0;
                            uint totalWarnings = 0;
                            uint totalErrors = 0;
                            FileInfo sourceFile;
                            DirectoryInfo sourceDirectory;
                            // False when the folder or file is missing, so an absent file produces
                            // no log at all. With an empty path it returns true but leaves
                            // sourceFile null, which the next check catches.
                            if (GetFileInfo(importDriverSetup, out sourceDirectory, out sourceFile))
                            {
                                if (sourceFile != null)
                                {
                                    // Fresh token so the catch and finally blocks have a value to
                                    // pass if StartLog throws before assigning it.
                                    LogFileToken logFileToken = new LogFileToken();
                                    try
                                    {
                                        String logFolder;

                                        #region Start Logging

                                        Logging.StartLog(out logFileToken, out logFolder);
                                        // The run is recorded under the built-in import operator,
                                        // the same identity DoImport uses for its database
                                        // session.
                                        Logging.ImportStarted(new dbSessionInfo(ImportOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.UnilockClient), sourceFile.ToString());

                                        #endregion

                                        #region DB Conneted for import

                                        // With the database down nothing is copied or deleted, so
                                        // the file is still there and is found again on a later
                                        // interval.
                                        if (IsDatabaseConnected(logFileToken) == false)
                                        {
                                            #region Log

                                            SyvotoTrace.Tracer.TraceError("ImportFileHandler::Execute  database not connected");

                                            #endregion
                                        }
                                        else
                                        {
                                            FileInfo targetFile;
                                            // The source is deleted only after a successful copy,
                                            // and the import reads the copy in the log folder. If
                                            // the delete fails, nothing is imported and the
                                            // original stays in place.
                                            if (CopyImportFile(logFileToken, logFolder, sourceFile, out targetFile) == false)
                                            {
                                                #region Log

                                                SyvotoTrace.Tracer.TraceError("ImportFileHandler::Execute  unable to copy source file");

                                                #endregion
                                            }
                                            else if (DeleteImportFile(logFileToken, sourceFile) == false)
                                            {
                                                #region Log

                                                SyvotoTrace.Tracer.TraceError("ImportFileHandler::Execute  unable to delete source file");

                                                #endregion
                                            }
                                            else
                                            {
                                                DoImport(logFileToken, targetFile, out totalObjects, out totalWarnings, out totalErrors);
                                            }
                                        }

                                        #endregion

                                        // Set even when the database check, copy or delete failed;
                                        // those outcomes show only in the log and the trace.
                                        result = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logging.WriteLog(logFileToken, LogFileItemData.ImportError(DateTime.Now, new LogFileObjectDescriptionDataStorage(sourceFile), ex.Message));
                                        SyvotoTrace.Tracer.TraceError("ImportFileHandler::Execute  Exception  1  {0}", ex.ToString());
                                    }
                                    finally
                                    {
                                        // Counts stay zero unless DoImport got as far as reading
                                        // the importer's summary.
                                        Logging.ImportFinished(totalObjects, totalWarnings, totalErrors);
                                        Logging.CloseLog(logFileToken);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            SyvotoTrace.Tracer.TraceError("ImportFileHandler::Execute  Exception  2  {0}", ex.ToString());
                        }
                    });
                }
            }
            finally
            {
                NotifyFinished(Token, result);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Unsubscribes from the factory's account event and from the log writer; otherwise those
        /// would keep this task referenced and receiving updates after disposal.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().PollerUserAccount.PollerUserAccountUpdated -= OnPollerUserAccountUpdated;
            this.NameEqualsLogFileNameDelegate -= BizLayerFactory.GetLogFileWriteHandler().NameEqualsLogFileName;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Calls the delegate with the current log setup; with several subscribers only the last
        /// one's answer is returned. Any exception is traced and treated as no match, so the copy
        /// keeps its original name.
        /// </summary>
        Boolean NotifyNameEqualsLogFileName(LogFileToken logFileToken, String filePath)
        {
            try
            {
                if (this.NameEqualsLogFileNameDelegate != null)
                {
                    return this.NameEqualsLogFileNameDelegate.Invoke(this.Logging.LogFileSetup, logFileToken, filePath);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportFileHandler::NotifyNameEqualsLogFileName  Exception  {0}", ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Stores the first account it receives. After that, an account replaces the stored one
        /// only when its ProgramFunction equals the stored one's, so updates for other program
        /// functions are ignored.
        /// </summary>
        private void OnPollerUserAccountUpdated(PollerUserAccount pollerAccount)
        {
            lock (m_PollerAccountLocker)
            {
                if (m_PollerAccount == null)
                {
                    m_PollerAccount = pollerAccount;
                }
                else if (m_PollerAccount.ProgramFunction == pollerAccount.ProgramFunction)
                {
                    m_PollerAccount = pollerAccount;
                }
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Written and cloned only under m_PollerAccountLocker.
        /// </summary>
        private PollerUserAccount m_PollerAccount;
        private readonly object m_PollerAccountLocker = new object();

        private readonly IIntervalKeeper m_Timing;

        #region ExecuteImport

        /// <summary>
        /// Runs the action with access to the source folder. Local paths run it directly; remote
        /// paths first open the file's directory under the poller account. An empty path runs
        /// nothing. The action still runs when the account is missing or inadequate or access
        /// fails, and GetFileInfo then decides whether the file is visible. An opened accessor is
        /// disposed afterwards, and any exception from disposing it is swallowed.
        /// </summary>
        private void ExecuteImport(string path, PollerUserAccount pollerAccount, Action action)
        {
            NetworkShareAccessor networkShareAccessor = null;
            if (String.IsNullOrEmpty(path) == false)
            {
                try
                {
                    // the remote folder / local folder test does not work when impersonating with Access() below
                    // so perform the test on non-impersonated network operation
                    if (RemoteFolderChecker.IsPathAndFileLocal(path) == false)
                    {
                        if (pollerAccount == null)
                        {
                            SyvotoTrace.Tracer.TraceError("ImportFileHandler::ExecuteImport  unable to access source path  '{0}', poller user account missing", path);
                        }
                        else if (String.IsNullOrEmpty(pollerAccount.Username) || String.IsNullOrEmpty(pollerAccount.DomainNameAlwaysValid))
                        {
                            SyvotoTrace.Tracer.TraceError("ImportFileHandler::ExecuteImport  unable to access source path  '{0}', poller user account inadequate  '{1}'  '{2}'", path, pollerAccount.Username, pollerAccount.DomainNameAlwaysValid);
                        }
                        else
                        {
                            FileInfo sourceFileInfo = new FileInfo(path);
                            // Access is opened on the directory, not the file; for example
                            // \\host\share\in for \\host\share\in\data.xml.
                            networkShareAccessor = ULNetworkShareAccessor.Access(sourceFileInfo.DirectoryName, pollerAccount);
                            if (networkShareAccessor == null)
                            {
                                SyvotoTrace.Tracer.TraceError("ImportFileHandler::ExecuteImport  unable to access source path  '{0}', using poller user account  '{1}'", path, pollerAccount.Username);
                            }
                        }
                    }
                    action();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ImportFileHandler::ExecuteImport  Exception  {0}", ex.ToString());
                }
                finally
                {
                    try
                    {
                        if (networkShareAccessor != null)
                        {
                            networkShareAccessor.Dispose();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets an importer for the copied file from the factory and routes its log entries into
        /// this run's log token. It then runs the importer and reads back the object, warning and
        /// error counts for ImportFinished.
        /// </summary>
        private void DoImport(LogFileToken logFileToken, FileInfo targetFile, out uint totalObjects, out uint totalWarnings, out uint totalErrors)
        {
            #region Import

            dbSessionInfo sessionInfo = new dbSessionInfo(ImportOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.UnilockClient);
            IUniLockImporter importer = ImporterFactory.GetUniLockImporter(targetFile, BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo);
            importer.WriteLog += (LogFileItemData logData) =>
            {
                return Logging.WriteLog(logFileToken, logData);
            };
            importer.Execute(null);
            importer.GetImportSummary(out totalObjects, out totalWarnings, out totalErrors);

            #endregion
        }

        /// <summary>
        /// Builds both infos from the configured path and returns false if either the folder or the
        /// file is missing; both are still assigned in that case. An empty path returns true with
        /// both left null. For C:\in\data.xml the folder checked is C:\in.
        /// </summary>
        private bool GetFileInfo(ImportDriverSetupFile importDriverSetup, out DirectoryInfo sourceDirectory, out FileInfo sourceFile)
        {
            bool result = true;
            sourceDirectory = null;
            sourceFile = null;
            if (String.IsNullOrEmpty(importDriverSetup.Path) == false)
            {
                string directory = Path.GetDirectoryName(importDriverSetup.Path) ?? String.Empty;

                sourceDirectory = new DirectoryInfo(directory);
                if (!sourceDirectory.Exists)
                {
                    result = false;
                }
                sourceFile = new FileInfo(importDriverSetup.Path);
                if (!sourceFile.Exists)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the source into the run's log folder and hands the target back through
        /// targetFile. A null or missing source is logged as a validation error and returns false.
        /// Any exception is traced and logged as a copy error with whichever paths were resolved so
        /// far. The result is true once CopyFile returns, even if CopyFile skipped the copy.
        /// </summary>
        private bool CopyImportFile(LogFileToken logFileToken, string logFolder, FileInfo sourceFile, out FileInfo targetFile)
        {
            // Declared outside the try so the catch can report the paths known at the point of
            // failure.
            string source = UnilockResources.EMPTY;
            string target = UnilockResources.EMPTY;
            bool result = false;
            targetFile = null;
            try
            {
                #region Validations

                if (sourceFile == null)
                {
                    Logging.WriteLog(logFileToken, LogFileItemData.FileValidationNotStatedError(DateTime.Now, new LogFileObjectDescriptionDataStorage()));
                }
                else if (!sourceFile.Exists)
                {
                    Logging.WriteLog(logFileToken, LogFileItemData.FileValidationNotFoundError(DateTime.Now, sourceFile.FullName));
                }
                else
                {
                    #endregion

                    string fileName = sourceFile.Name;
                    source = sourceFile.FullName;

                    // When the log writer reports that the source path matches its log file name,
                    // the copy is prefixed (data.xml becomes Source_data.xml), so the two do not
                    // share a name in the log folder.
                    if (NotifyNameEqualsLogFileName(logFileToken, source))
                    {
                        fileName = "Source_" + fileName;
                    }

                    #region Validation

                    // The folder from StartLog is created on demand before anything is copied into
                    // it.
                    if (!Directory.Exists(logFolder))
                    {
                        Directory.CreateDirectory(logFolder);
                    }

                    #endregion

                    targetFile = new FileInfo(Path.Combine(logFolder, fileName));
                    target = targetFile.FullName;

                    #region Copy

                    CopyFile(logFileToken, source, target);

                    result = true;

                    #endregion
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportFileHandler::CopyImportFile  Exception  {0} - Source='{1}' - Target='{2}'", ex.ToString(), source, target);
                Logging.WriteLog(logFileToken, LogFileItemData.FileCopyError(DateTime.Now, source, target, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Copies with overwrite and logs success. Does nothing when source and target are the same
        /// path or the source no longer exists.
        /// </summary>
        private void CopyFile(LogFileToken logFileToken, string sourcePath, string targetPath)
        {
            #region Doing effective copy

            if (sourcePath != targetPath && File.Exists(sourcePath) == true)
            {
                // File.Copy with overwrite fails on a read-only target, so the target's attributes
                // are reset first.
                if (File.Exists(targetPath))
                {
                    File.SetAttributes(targetPath, FileAttributes.Normal);
                }

                File.Copy(sourcePath, targetPath, true);

                Logging.WriteLog(logFileToken, LogFileItemData.FileCopyOk(DateTime.Now, sourcePath, targetPath));
            }

            #endregion
        }

        /// <summary>
        /// Returns true when the file no longer exists afterwards, which also holds if it was
        /// already gone before the delete. A null file is logged as a validation error and returns
        /// false. Exceptions are traced, logged as delete errors and return false.
        /// </summary>
        private bool DeleteImportFile(LogFileToken logFileToken, FileInfo importFile)
        {
            string fileToDelete = "-";
            bool result = false;
            try
            {
                #region Validations

                if (importFile == null)
                {
                    Logging.WriteLog(logFileToken, LogFileItemData.FileValidationNotStatedError(DateTime.Now, new LogFileObjectDescriptionDataStorage()));
                }
                else
                {
                    fileToDelete = importFile.FullName;

                    if (!File.Exists(fileToDelete))
                    {
                        Logging.WriteLog(logFileToken, LogFileItemData.FileValidationNotFoundError(DateTime.Now, fileToDelete));
                    }
                    else
                    {
                        #endregion

                        #region Delete file

                        // Temporary file may be write protetect
                        try
                        {
                            // Clears read-only so the delete can proceed; a failure here is
                            // ignored and left for Delete to raise.
                            File.SetAttributes(fileToDelete, FileAttributes.Normal);
                        }
                        catch { }

                        importFile.Delete();

                        #endregion
                    }

                    #region Verify File Deleted

                    // Checks the disk again, since FileInfo.Delete returns nothing to confirm
                    // success.
                    result = (!File.Exists(fileToDelete));

                    #endregion

                    Logging.WriteLog(logFileToken, LogFileItemData.FileDeleteOk(DateTime.Now, fileToDelete));
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportFileHandler::DeleteImportFile  Exception  {0} - File='{1}'", ex.ToString(), fileToDelete);
                Logging.WriteLog(logFileToken, LogFileItemData.FileDeleteError(DateTime.Now, fileToDelete, ex.Message));
            }
            return result;
        }

        #region IsDatabaseConnected

        /// <summary>
        /// All three status checks are evaluated (the &amp; does not short-circuit) and all must be
        /// Ok. Otherwise an attachment error is written to this run's log.
        /// </summary>
        private bool IsDatabaseConnected(LogFileToken logFileToken)
        {
            #region Database Status

            bool result = BizLayerFactory.GetBusinessLayerManager().SystemStatus.IsBothDatabasesAttached() &
                              BizLayerFactory.GetBusinessLayerManager().SystemStatus.Info.DBServerStatus == SystemInfoItemStatus.Ok &
                              BizLayerFactory.GetBusinessLayerManager().SystemStatus.Info.PollerToDBServerConnection == SystemInfoItemStatus.Ok;
            if (!result)
            {
                Logging.WriteLog(logFileToken, LogFileItemData.DatabaseAttachmentError(DateTime.Now, String.Empty, LogFileItemFunction.Service));
            }

            #endregion
            return result;
        }


        #endregion

        /// <summary>
        /// The null-conditional invoke lets a task with no listeners finish without error.
        /// </summary>
        private void NotifyFinished(TimedTaskToken token, Boolean result)
        {
            Finished?.Invoke(token, result);
        }

        #endregion
    }
}
