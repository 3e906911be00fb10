using System;
using System.IO;
using System.Diagnostics;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.Db
{
    /// <summary>
    /// Description for class ULDbDefaultSetting
    /// </summary>
    public class ULDbDefaultSetting
    {
        /// <summary>
        /// Default minimum number of pooled connections allowed (7)
        /// </summary>
        public const int DEFAULT_MINPOOLSIZE = 7;

        /// <summary>
        /// Default whether to pool connections to the Database (true)
        /// </summary>
        public const bool DEFAULT_POOLING = true;


        /// <summary>
        /// Default maximum number of pooled connections allowed (37)
        /// </summary>
        public const int DEFAULT_MAXPOOLSIZE = 37;
        /// <summary>
        /// Constant DISABLE_ENCRYPT_DATA
        /// </summary>
        public const bool DISABLE_ENCRYPT_DATA = false;
        /// <summary>
        /// Constant True
        /// </summary>
        public const bool ENABLE_SSPI = true;
        /// <summary>
        /// Constant MAX_ALLOWED_SYSCHANGEBACKUPS
        /// </summary>
        public const int MAX_ALLOWED_SYSCHANGEBACKUPS = 10;
        /// <summary>
        /// Constructor for class ULDbDefaultSetting
        /// </summary>
        public ULDbDefaultSetting()
        {
            // The settings are read from the configuration as soon as this object is built.
            Parms = new ULDbSettings();
        }


        /// <summary>
        /// Method UpdateDefaultParams
        /// </summary>
        /// <param name="DbServerInstance">value of type string</param>
        /// <param name="DbStoragePath">value of type string</param>
        public void UpdateDefaultParams(string DbServerInstance, string DbStoragePath)
        {
            // Both values are saved before Parms is refreshed, so the refresh runs after the new
            // values are written.
            ULServiceAdmin.Instance.Admin.SaveSyvotoRegistrySetting("DataInstance", DbServerInstance);
            ULServiceAdmin.Instance.Admin.SaveSyvotoRegistrySetting("DataPath", DbStoragePath);
            Parms.Update();
        }


        /// <summary>
        /// UpdateDefaultParams
        /// </summary>
        /// <param name="DbServerInstance">value of type string</param>
        /// <param name="Mounted">value of type bool</param>
        public void UpdateDefaultParams(string DbServerInstance, bool Mounted)
        {
            // Only the instance is saved here. DataPath keeps whatever the configuration already
            // holds.
            ULServiceAdmin.Instance.Admin.SaveSyvotoRegistrySetting("DataInstance", DbServerInstance);
            Parms.Update();
        }


        /// <summary>
        /// Get or set Parms
        /// </summary>
        public ULDbSettings Parms { get; protected set; }


        /// <summary>
        /// Get whether the Database files exists, in the Datapath specified - The files are specific names like UNILOGDB0001.mdf
        /// </summary>
        public bool FilesExist
        {
            get
            {
                string DataFile, LogFile;
                // A null path means the check uses Parms.DataPath.
                return DoFilesExist(null, out DataFile, out LogFile);
            }
        }


        /// <summary>
        /// DoesFileExist
        /// </summary>
        /// <param name="DbFileType">value of type DatabaseType</param>
        /// <param name="CustomPath">value of type string</param>
        /// <param name="DbFile">value of type string</param>
        public bool DoesFileExist(DatabaseType DbFileType, string CustomPath, out string DbFile)
        {
            // DbFile keeps this placeholder text unless the file is found, so it is never null and
            // can be shown as it is.
            DbFile = "-- Ikke fundet --";

            String SqlFile = UTDatabase.Instance.DbNameInfo.GetFilename(DbFileType);

            // A null or empty CustomPath falls back to the configured DataPath.
            String DataPath = string.IsNullOrEmpty(CustomPath) ? Parms.DataPath : CustomPath; // Get the default path
            String SourcePath = DataPath.EnsurePathEnding().ConcatPerf(SqlFile); // Ensure path is valid "X:\" and connect sql name

            // Existence is checked through the admin service, not the local file system.
            bool FileFound = ULServiceAdmin.Instance.Admin.FileExists(SourcePath);
            if (FileFound)
                DbFile = SourcePath;
            return FileFound;
        }


        /// <summary>
        /// Get whether the Database files exists - The files are specific names like UNILOGDB0001.mdf
        /// </summary>
        public bool DoFilesExist(string CustomPath, out string DataFile, out string LogFile)
        {
            // Both outputs start as the placeholder. DataFile can hold a real path while the
            // result is false, if only the log file is missing.
            LogFile = "-- Ikke fundet --";
            DataFile = "-- Ikke fundet --";

            bool bBothFilesExist = false;
            // Any exception is traced and reported as false. The outputs keep whatever was set
            // before the failure.
            try
            {
                String DataPath = string.IsNullOrEmpty(CustomPath) ? Parms.DataPath : CustomPath; // Get the default path
                String SourceDataFile = DataPath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName); // Ensure path is valid "X:\" and connect sql name
                String SourceLogFile = DataPath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.LogDbName); // Ensure path is valid "X:\" and connect sql name

                // The data file is checked first, and the log file is checked only when the data
                // file exists.
                bBothFilesExist = ULServiceAdmin.Instance.Admin.FileExists(SourceDataFile);
                if (bBothFilesExist)
                {
                    DataFile = SourceDataFile;
                    bBothFilesExist &= ULServiceAdmin.Instance.Admin.FileExists(SourceLogFile); // Only both or none are valid
                    if (bBothFilesExist)
                        LogFile = SourceLogFile;
                }
            }
            catch (Exception ex) { Trace.TraceError(ex.Message); }



            return bBothFilesExist;
        }


        /// <summary>
        /// Anchor property ReConfigRequired
        /// </summary>
        public bool ReConfigRequired
        {
            // Settings that fail validation give false here, not true. Only the data file's folder
            // is compared with DataPath, and the log file's location is not checked.
            get
            {
                bool bReConfigRequired = false;
                if (Parms.Validate())
                {
                    Trace.TraceInformation("Params validated");
                    String DbServerInstance = Parms.DataInstance;
                    ULConnectedDbInfo ConnectedDbInfo = ULServiceAdmin.Instance.Admin.GetAttachedDatabaseInfo(DbServerInstance);
                    Trace.TraceInformation("Got attached dbinfo");
                    if (ConnectedDbInfo.AllConnected)
                    {
                        Trace.TraceInformation("All are connected");
                        // The database is connected to a data server
                        if (!Path.GetDirectoryName(ConnectedDbInfo.DataDb.DatabaseFile).IsSamePath(Parms.DataPath))
                            bReConfigRequired = true; // The database is not conntcted not in the new path
                    }
                    else
                        bReConfigRequired = true; // No databases are attached
                }
                return bReConfigRequired;
            }
        }

        /// <summary>
        /// Anchor method GetFilesForRemoteClient
        /// </summary>
        /// <param name="DbFile">value of type string reference</param>
        /// <param name="LogFile">value of type string reference</param>
        public void GetFilesForRemoteClient(out string DbFile, out string LogFile)
        {
            ULServiceAdmin.Instance.Admin.GetDatabaseFileNamesForClient(out DbFile, out LogFile);
        }


        /// <summary>
        /// Method GetServerStatus
        /// </summary>
        public ULConnectedDbServerInfo GetServerStatus()
        {
            return ULServiceAdmin.Instance.Admin.GetDbServerStatus();
        }


        /// <summary>
        /// Method GetServerStatus
        /// </summary>
        /// <param name="ErrorDescription">value of type string reference</param>
        public ULConnectedDbServerInfo GetServerStatus(out string ErrorDescription)
        {
            ULConnectedDbServerInfo ConnectedDbServer = ULServiceAdmin.Instance.Admin.GetDbServerStatus();
            // ErrorDescription is null when the status has no message, which includes success.
            ErrorDescription = GetMessageForUser(ConnectedDbServer);
            return ConnectedDbServer;
        }


        /// <summary>
        /// Method GetMessageForUser
        /// </summary>
        /// <param name="ConnectedDbServer">value of type ConnectedDbServerInfo reference</param>
        public string GetMessageForUser(ULConnectedDbServerInfo ConnectedDbServer)
        {
            // Any status not listed returns null. SqlNotInstalled names the machine instead of the
            // instance.
            String Message = null;
            switch (ConnectedDbServer.Status)
            {
                case DbServerInfo.ConnectionFailed:
                    Message = String.Format(UnilockResources.CHECKSQLSERVER_CONNECTIONFAILED,
                        ConnectedDbServer.Instance);
                    break;
                case DbServerInfo.ServiceStoped:
                    Message = String.Format(UnilockResources.CHECKSQLSERVER_SERVICESTOPPED,
                        ConnectedDbServer.Instance);
                    break;
                case DbServerInfo.UnknownError:
                    Message = String.Format(UnilockResources.CHECKSQLSERVER_UNKNOWNERROR,
                        ConnectedDbServer.Instance);
                    break;
                case DbServerInfo.SqlNotInstalled:
                    Message = String.Format(UnilockResources.CHECKSQLSERVER_NOSQLSERVERINSTALLED,
                        System.Environment.MachineName);
                    break;
                default:
                    Message = null; // Success
                    break;
            }
            return Message;
        }
    }


    /// <summary>
    /// The values are a snapshot taken at construction and on each Update. They are not read live
    /// from the configuration.
    /// </summary>
    public class ULDbSettings
    {
        /// <summary>
        /// Get or set DataInstance
        /// </summary>
        public string DataInstance { get; protected set; } 


        /// <summary>
        /// Get or set DataPath
        /// </summary>
        public string DataPath { get; protected set; }


        /// <summary>
        /// Get or set Catalog
        /// </summary>
        public string Catalog { get; protected set; }

        /// <summary>
        /// The field initializer runs before the constructor body, so m_dbConfig is ready when the
        /// constructor calls Update.
        /// </summary>
        Configuration.IApplicationDbConfiguration m_dbConfig = Configuration.ApplicationConfigurator.CreateForDbConfig();

        public ULDbSettings()
        {
            Update();
        }


        public void Update()
        {
            DataInstance = m_dbConfig.DataInstance;
            DataPath = m_dbConfig.DataPath;
        }


        public bool Validate()
        {
            // Both the instance and the path must be non-empty.
            return !String.IsNullOrEmpty(DataInstance) & !String.IsNullOrEmpty(DataPath);
        }
    }


    /// <summary>
    /// Carries a database operation result, optional exception details and the matching user
    /// message.
    /// </summary>
    public class ULDbInstallInfo
    {
        /// <summary>
        /// The default is Failed, so an info object whose result is never set reports an error.
        /// </summary>
        public ULDbInstallInfo() : this(Types.DbTypes.DatabaseOperation.Result.Failed) { }

        public ULDbInstallInfo(Types.DbTypes.DatabaseOperation.Result result)
        {
            this.Result = result;
            // ErrorDetails is assigned while SaveExceptionsToWinLog is still false, so
            // construction never sends null to the system log. Keep this order.
            ErrorDetails = null;
            SaveExceptionsToWinLog = true;
        }

        public Types.DbTypes.DatabaseOperation.Result Result { get; set; }

        System.Exception m_Exception;
        public bool SaveExceptionsToWinLog { get; set; }
        public Exception ErrorDetails
        {
            get { return m_Exception; }
            // Each assignment is logged at once while SaveExceptionsToWinLog is true. To suppress
            // logging, clear the flag before assigning.
            set
            {
                m_Exception = value;
                if (SaveExceptionsToWinLog)
                    SharedLibrary.Logging.SystemLog.Exception(m_Exception, true);
            }
        }

        public bool IsOk { get { return Result == Types.DbTypes.DatabaseOperation.Result.OK; } }

        public string Error
        {
            get
            {
                String Message = String.Empty;
                // When the result is OK, Error is an empty string, not the success text.
                if (!IsOk)
                {
                    switch (Result)
                    {
                        case Types.DbTypes.DatabaseOperation.Result.OK:
                            Message = UnilockResources.DbInstall_Success;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.AttachDatabaseFailed:
                            Message = UnilockResources.DbInstall_AttachDatabaseFailed;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.BackupFailed:
                            Message = UnilockResources.DbInstall_BackupFailed;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.CopyFilesFailed:
                            Message = UnilockResources.DbInstall_CopyFilesFailed;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.DeleteTransactionLogFilesFailed:
                            Message = UnilockResources.DbInstall_DeleteTransactionLogFilesFailed;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.DetachDatabaseFailed:
                            Message = UnilockResources.DbInstall_DetachDatabaseFailed;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.FailedToCreateLog:
                            Message = UnilockResources.DbInstall_FailedToCreateLog;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.InterruptedByUser:
                            Message = UnilockResources.DbInstall_FunctionInterruptedByUser;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.CopyFilesFailedSoureAndTargetIdentical:
                            Message = UnilockResources.DbInstall_CopyFilesFailedSoureAndTargetIdentical;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.CopyFilesFailedSourceNotFound:
                            Message = UnilockResources.DbInstall_CopyFilesFailedSourceNotFound;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.AttachDatabaseFailedNotFound:
                            Message = UnilockResources.DbInstall_AttachDatabaseFailedNotFound;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.CopyFilesFailedTargetReadOnly:
                            Message = UnilockResources.DbInstall_CopyFilesFailedTargetReadOnly;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.AttachDatabaseFailedReadOnly:
                            Message = UnilockResources.DbInstall_AttachDatabaseFailedReadOnly;
                            break;
                        case Types.DbTypes.DatabaseOperation.Result.UnauthorizedFolderAccess:
                            Message = UnilockResources.DbInstall_UnauthorizedFolderAccess;
                            break;
                        default:
                            // Results without their own text get the generic message, a blank line
                            // and the result name.
                            Message = UnilockResources.DbInstall_Error + "\n\n" + Types.DbTypes.DatabaseOperation.GetResultString(Result);
                            break;
                    }
                }
                return Message;
            }
        }

        /// <summary>
        /// Does nothing on success. The extra hint line is added only when there is an exception to
        /// pass to the box.
        /// </summary>
        public void ShowError()
        {
            if (!IsOk)
            {
                SharedLibrary.Winforms.UMessageBox.Show(
                    ErrorDetails != null ? String.Format("{0}\u000BKlik [Detaljer] for flere oplysninger.", Error ) : Error,
                    "UniLock Adgangseditor",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error,
                    null,
                    SharedLibrary.Exceptions.UException.Get(ErrorDetails)
                    );
            }
        }
    }


    /// <summary>
    /// Description for class ULDbSystemBackup
    /// </summary>
    public class ULDbSystemBackup
    {
        /// <summary>
        /// Copies database files into a subfolder of the backup storage path.
        /// </summary>
        string m_strStoragePathBackup;
        /// <summary>
        /// The target names must be assigned before a backup. The data or log name is picked per
        /// call.
        /// </summary>
        public string BackupDataFilename;
        public string BackupLogFilename;
        protected bool CanPerformBackup;

        /// <summary>
        /// Constructor for class ULDbSystemBackup
        /// </summary>
        /// <param name="StoragePathBackup">value of type string</param>
        public ULDbSystemBackup(string StoragePathBackup)
        {
            m_strStoragePathBackup = StoragePathBackup;
            // CanPerformBackup becomes true only if the folder exists or can be created. A failed
            // creation is swallowed, and every later backup then returns false.
            EnsureBackupFolderExsits();
        }


        private void EnsureBackupFolderExsits()
        {
            if (Directory.Exists(m_strStoragePathBackup))
            {
                CanPerformBackup = true;
                return;
            }

            try
            {
                Directory.CreateDirectory(m_strStoragePathBackup);
                CanPerformBackup = true;
            }
            catch { }
        }


        /// <summary>
        /// Method BackupLocalLogFile
        /// </summary>
        /// <param name="LogFile">value of type string</param>
        /// <param name="BackupSubFolder">value of type string</param>
        /// <param name="DeleteAfterBackup">value of type bool</param>
        public bool BackupLocalLogFile(string LogFile, string BackupSubFolder, bool DeleteAfterBackup)
        {
            return Backup(LogFile, BackupSubFolder, false, DeleteAfterBackup);
        }


        /// <summary>
        /// BackupLocalDataFile
        /// </summary>
        /// <param name="DataFile">value of type string</param>
        /// <param name="BackupSubFolder">value of type string</param>
        /// <param name="DeleteAfterBackup">value of type bool</param>
        public bool BackupLocalDataFile(string DataFile, string BackupSubFolder, bool DeleteAfterBackup)
        {
            return Backup(DataFile, BackupSubFolder, true, DeleteAfterBackup);
        }


        /// <summary>
        /// Method Backup
        /// </summary>
        /// <param name="FileSource">value of type string</param>
        /// <param name="BackupSubFolder">value of type string</param>
        /// <param name="IsDataFile">value of type bool</param>
        /// <param name="DeleteFileSource">value of type bool</param>
        private bool Backup(String FileSource, string BackupSubFolder, bool IsDataFile, bool DeleteFileSource)
        {
            bool BackupOk = false;
            String BackupFolder = null;

            if (CanPerformBackup)
            {
                try
                {
                    // Compose the backup subfolder
                    if (!String.IsNullOrEmpty(BackupSubFolder))
                    {
                        String SubFolder = m_strStoragePathBackup.EnsurePathEnding().ConcatPerf(BackupSubFolder);
                        try
                        {
                            if (!Directory.Exists(SubFolder))
                                Directory.CreateDirectory(SubFolder);
                            BackupFolder = SubFolder;
                        }
                        catch { }
                    }
                    if (!String.IsNullOrEmpty(BackupFolder))
                    {
                        String SourceBackup = BackupFolder.EnsurePathEnding().ConcatPerf(IsDataFile ? BackupDataFilename : BackupLogFilename);
                        // An existing backup with the same name is overwritten.
                        File.Copy(FileSource, SourceBackup, true);
                        System.Threading.Thread.Sleep(200); // Wait the system flush the file
                        // The source is deleted only after the copy succeeded. A failed copy jumps
                        // past the delete.
                        if (DeleteFileSource)
                            File.Delete(FileSource);
                        // True only when the copy and any requested delete both finished. A failed
                        // delete returns false even though the copy exists.
                        BackupOk = true;
                    }
                }
                catch { }
                finally
                {
                    // Cleanup runs even after a failure, when BackupFolder may be null. It always
                    // uses the System source and the limit of 10 system change backups, whatever
                    // the caller.
                    UTDatabase.CleanupBackupFolders(BackupFolder, BackupSource.System, ULDbDefaultSetting.MAX_ALLOWED_SYSCHANGEBACKUPS);
                }
            }
            return BackupOk;
        }
    }
}
