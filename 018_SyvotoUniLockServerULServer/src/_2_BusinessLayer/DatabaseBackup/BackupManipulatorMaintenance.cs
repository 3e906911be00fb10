namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.DataContracts.EventObjects;
    using Common.Types.DataContracts.EventObjects.ResultData;
    using Factory;
    using SharedLibrary.Sql;
    using ULServer._3_DataLayer.DataManipulation.Maintenance;

    /// <summary>
    /// The backup manipulator specialized for the maintenance database
    /// </summary>
    public class BackupManipulatorMaintenance : IBackupManipulator
    {
        /// <summary>
        /// The database factory
        /// </summary>
        private readonly IDatabaseFactory m_DatabaseFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupManipulatorMaintenance"/> class.
        /// </summary>
        /// <param name="databaseFactory">The database factory.</param>
        public BackupManipulatorMaintenance(IDatabaseFactory databaseFactory)
        {
            // This variant reads settings as raw name/value objects from the maintenance data
            // layer instead of through typed settings.
            m_DatabaseFactory = databaseFactory;
        }

        /// <summary>
        /// Gets the raw data repository.
        /// </summary>
        /// <value>
        /// The rawdata layer.
        /// </value>
        private IRawDataRepository RawDataLayer => m_DatabaseFactory.GetDataLayerFactory().GetMaintenanceFactory().GetRawDataManipulator();

        /// <summary>
        /// Loads the setup.
        /// </summary>
        /// <param name="maxBackups">The maximum backups.</param>
        /// <param name="backupSubfolder">if set to <c>true</c> [backup subfolder].</param>
        /// <param name="backupKind">Kind of the backup.</param>
        public void LoadSetup(ref int maxBackups, ref bool backupSubfolder, BackupSource backupKind)
        {
            // Settings are read from the operation database even though this manipulator serves
            // the maintenance database.
            if (backupKind == BackupSource.Manual)
            {
                // A value is taken only when the key exists and is already a bool; a missing key
                // or another type leaves the caller's value unchanged.
                if (RawDataLayer.LoadBaseTypeObject(out var rawObject, 63u, DatabaseType.Operation, "DatabaseBackupSettings", null).IsOk
                    && rawObject.ContainsKey("BackupSubfolders")
                    && rawObject["BackupSubfolders"] is bool)
                {
                    backupSubfolder = System.Convert.ToBoolean(rawObject["BackupSubfolders"]);
                }
            }
            else
            {
                // Any source other than Manual reads the automatic settings, matching the default
                // branch of the operation manipulator.
                if (RawDataLayer.LoadBaseTypeObject(out var rawObject, 120u, DatabaseType.Operation, "AutoBackupSettings", null).IsOk)
                {
                    if (rawObject.ContainsKey("BackupSubfolders") && rawObject["BackupSubfolders"] is bool)
                    {
                        backupSubfolder = System.Convert.ToBoolean(rawObject["BackupSubfolders"]);
                    }

                    // NumberOfBackups must already be boxed as int; a long or string value is
                    // ignored and maxBackups keeps the caller's default.
                    if (rawObject.ContainsKey("NumberOfBackups") && rawObject["NumberOfBackups"] is int)
                    {
                        maxBackups = System.Convert.ToInt32(rawObject["NumberOfBackups"]);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the poller user account.
        /// </summary>
        /// <param name="programFunction">The program function.</param>
        /// <param name="pollerUserAccount">The poller user account.</param>
        public void LoadPollerUserAccount(PollerProgramFunction programFunction, out PollerUserAccount pollerUserAccount)
        {
            // Starts from an empty account so the out parameter is always set, even when the load
            // fails or no row matches.
            pollerUserAccount = new PollerUserAccount();
            var condition = SqlCompareCondition.Equals("ProgramFunction", programFunction);
            if (RawDataLayer.LoadBaseTypeObject(out var rawObject, 101u, DatabaseType.Operation, "PollerUserAccount", condition.ToString()).IsOk)
            {
                // These three keys are read without a ContainsKey check, so a row missing any of
                // them throws instead of falling back.
                var domainName = rawObject["DomainName"].ToString();
                var username = rawObject["Username"].ToString();
                var password = rawObject["Password"].ToString();

                var externalFolderEnabled = false;
                if (rawObject.ContainsKey("ExternalFolderEnabled") && rawObject["ExternalFolderEnabled"] is bool)
                {
                    externalFolderEnabled = System.Convert.ToBoolean(rawObject["ExternalFolderEnabled"]);
                }

                // CopyFiles is used when the column is absent; on a failed parse TryParse sets the
                // value back to the enum default, not to CopyFiles.
                var programFunc = PollerProgramFunction.CopyFiles;
                if (rawObject.ContainsKey("ProgramFunction"))
                {
                    System.Enum.TryParse(rawObject["ProgramFunction"].ToString(), out programFunc);
                }

                pollerUserAccount = PollerUserAccountFactory.Get(domainName, username, password, externalFolderEnabled, programFunc);
            }
        }

        /// <summary>
        /// Saves the progress.
        /// </summary>
        /// <param name="logBackupResult">if set to <c>true</c> [log backup result].</param>
        /// <param name="backupStartLogged">A value indicating if the start of backup operation has already been logged</param>
        /// <param name="backupName">Name of the backup.</param>
        /// <param name="progressMessage">The progress message.</param>
        public void SaveProgress(ref bool logBackupResult, ref bool backupStartLogged, string backupName, ProgressEvent progressMessage)
        {
        }

        /// <summary>
        /// Saves the result.
        /// </summary>
        /// <param name="databaseBackupResult">The backup result.</param>
        public void SaveResult(BackupResult databaseBackupResult)
        {
        }
    }
}
