/*
 * Reads the operation database's backup settings and poller account, and records backup progress
 * and outcomes. LoadSetup picks manual or automatic values from one combined settings load.
 * SaveProgress writes activity log entries and relies on the caller to keep the ref flags between
 * calls, so a run's start is logged only once. SaveResult writes the last status back into the
 * automatic settings for automatic backups and stores an audit element for every backup.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    using ActivityLog;
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.DataContracts.EventObjects;
    using Common.Types.DataContracts.EventObjects.ResultData;
    using Common.Types.DataContracts.Logs;
    using Common.Types.DbTypes;
    using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;
    using Factory;
    using ULServer._3_DataLayer.DataManipulation.Maintenance;

    /// <summary>
    /// The backup manipulator specialized for the operation database
    /// </summary>
    public class BackupManipulatorOperation : IBackupManipulator
    {
        /// <summary>
        /// The database factory
        /// </summary>
        private readonly IDatabaseFactory m_DatabaseFactory;

        /// <summary>
        /// The activity log handler
        /// </summary>
        private readonly IActivityLogHandler m_ActivityLogHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupManipulatorOperation"/> class.
        /// </summary>
        /// <param name="databaseFactory">The database factory.</param>
        /// <param name="activityLogHandler">The activity log handler.</param>
        public BackupManipulatorOperation(IDatabaseFactory databaseFactory, IActivityLogHandler activityLogHandler)
        {
            m_DatabaseFactory = databaseFactory;
            m_ActivityLogHandler = activityLogHandler;
        }

        /// <summary>
        /// Loads the setup.
        /// </summary>
        /// <param name="maxBackups">The maximum backups.</param>
        /// <param name="backupSubfolder">if set to <c>true</c> [backup subfolder].</param>
        /// <param name="backupKind">Kind of the backup.</param>
        public void LoadSetup(ref int maxBackups, ref bool backupSubfolder, BackupSource backupKind)
        {
            dbBackupSettings manualDatabaseBackupSetting;
            dbAutoBackupSetting autoDatabaseBackupSetting;
            // Both settings records are loaded in one call whatever the backup kind; only one of
            // them is read by the switch below.
            m_DatabaseFactory.GetDataManipulationFactory().DatabaseBackup.Load(out autoDatabaseBackupSetting, out manualDatabaseBackupSetting);

            // A manual backup changes only backupSubfolder, so maxBackups keeps the value the
            // caller passed in.
            switch (backupKind)
            {
                case BackupSource.Manual:
                    backupSubfolder = manualDatabaseBackupSetting.ManualBackupSubfolders;
                    break;
                // Automatic, and any other BackupSource value, falls through to the automatic
                // settings, which set both the subfolder flag and the number of backups to keep.
                case BackupSource.Automatic:
                default:
                    backupSubfolder = autoDatabaseBackupSetting.BackupSubfolders;
                    maxBackups = autoDatabaseBackupSetting.NumberOfBackups;
                    break;
            }
        }

        /// <summary>
        /// Loads the poller user account.
        /// </summary>
        /// <param name="programFunction">The program function.</param>
        /// <param name="pollerUserAccount">The poller user account.</param>
        public void LoadPollerUserAccount(PollerProgramFunction programFunction, out PollerUserAccount pollerUserAccount)
        {
            dbPollerUserAccount daoPollerUserAccount;
            // The stored account row is looked up by program function, then turned into the domain
            // PollerUserAccount by the factory.
            m_DatabaseFactory.GetDataManipulationFactory().PollerUserAccount.Load(programFunction, out daoPollerUserAccount);
            pollerUserAccount = PollerUserAccountFactory.Get(daoPollerUserAccount);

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
            // An ongoing report is logged only when logging is requested and the start has not
            // been logged yet. For example, three ongoing reports followed by an OK report produce
            // one start entry and one final entry.
            if (progressMessage.ProgressResult == Result.OPERATION_ON_GOING)
            {
                if (logBackupResult && !backupStartLogged)
                {
                    // Because the flag is passed by ref, setting it here stops later ongoing
                    // reports in the same run from logging again.
                    backupStartLogged = true;

                    dbLogEntry logUserInfo = new dbLogEntry(PollingLogNumber.LOG_DATABASE_BACKUP);
                    logUserInfo.SetStringValue(ElementStringValues.BackupObject, backupName);
                    logUserInfo.BackupProgressResult = (long)progressMessage.ProgressResult;
                    m_ActivityLogHandler.AddLog(logUserInfo);
                }
            }
            else if (logBackupResult)
            {
                // Every report that is not ongoing is logged when logging is requested, with no
                // single-shot flag.
                dbLogEntry logUserInfo = new dbLogEntry(PollingLogNumber.LOG_DATABASE_BACKUP);
                // Final entries carry the progress message's user message in BackupObject, while
                // the start entry carries the backup name.
                logUserInfo.SetStringValue(ElementStringValues.BackupObject, progressMessage.UserMessage);
                logUserInfo.BackupProgressResult = (long)progressMessage.ProgressResult;
                // Only an OK result logs without an alarm; any other final result is logged as a
                // warning.
                logUserInfo.AlarmType = (progressMessage.ProgressResult == Result.OK) ? AlarmTypes.AlarmTypeNone : AlarmTypes.AlarmTypeWarning;
                m_ActivityLogHandler.AddLog(logUserInfo);
            }
        }

        /// <summary>
        /// Saves the result.
        /// </summary>
        /// <param name="databaseBackupResult">The backup result.</param>
        public void SaveResult(BackupResult databaseBackupResult)
        {
            // Only automatic backups write their last status and backup name back into the stored
            // settings.
            if (databaseBackupResult.Kind == BackupSource.Automatic)
            {
                dbAutoBackupSetting databaseAutoBackupSetting;
                dbBackupSettings manualDatabaseBackupSetting;

                var result = m_DatabaseFactory.GetDataManipulationFactory().DatabaseBackup.Load(out databaseAutoBackupSetting, out manualDatabaseBackupSetting);
                // The save also proceeds on an empty result, so the status is written into
                // whatever settings object the load returned.
                if (result.IsOkOrEmptyResult)
                {
                    databaseAutoBackupSetting.LastStatus = (int)databaseBackupResult.Result;
                    databaseAutoBackupSetting.LastBackupName = databaseBackupResult.BackupName;
                    // Saved under the built-in system operator and operator group, and attributed
                    // to the integration service. The manual settings are passed back as they were
                    // loaded.
                    m_DatabaseFactory.GetDataManipulationFactory().DatabaseBackup.Save(ref databaseAutoBackupSetting, manualDatabaseBackupSetting, new dbSessionInfo(Common.CommonClassLib.Operators.SystemOperator.Instance, Common.CommonClassLib.Operators.BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULIntegrationService), false, false);
                }
            }

            // Runs for every backup kind. ValidFields marks the four properties that carry the
            // name, the numeric result, the description and the current local time.
            var dbGeneralElement = new DomGeneralElement
            {
                ElementType = GeneralElementType.AuditOfDatabaseBackupResult,
                Description = GeneralElementType.AuditOfDatabaseBackupResult.ToString(),
                TextValue = databaseBackupResult.BackupName,
                NumberValue = (long)databaseBackupResult.Result,
                DateTimeValue = System.DateTime.Now,
                ValidFields = GeneralElementValidField.Description | GeneralElementValidField.DateTimeValue | GeneralElementValidField.TextValue | GeneralElementValidField.NumberValue
            };

            //Save backup result 
            m_DatabaseFactory.GetDataManipulationFactory().GeneralElement.Save(dbGeneralElement);
        }
    }
}
