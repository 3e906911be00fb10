/*
 * Builds database backup and person-rename jobs and queues them on the asynchronous task handler
 * from the business-layer factory. Each public method returns a "started" object wrapping whatever
 * that handler's Add returns. For a backup, the data layer status picks the backup manipulator, so
 * maintenance and normal operation use different implementations.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseOperations
{
    public class DatabaseOperationsHandler : IDatabaseOperationsHandler
    {
        private readonly IBusinessLayerFactory m_BizFactory;


        public DatabaseOperationsHandler(IBusinessLayerFactory bizFactory)
        {
            m_BizFactory = bizFactory;
        }

        public BackupStarted MakeBackup(string backupPath, BackupSource backupKind, bool logBackupResult = true, DataLayerStatus dataLayerStatus = DataLayerStatus.Operation,
                                    CompletedDelegate completed = null, ProgressChangedDelegate progressChanged = null)
        {
            // The handler gets the chosen manipulator, the caller's path, kind and logging flag,
            // plus a fixed one-hour TimeSpan as its last argument.
            DatabaseBackupHandler doItem = new DatabaseBackupHandler(GetBackupManipulator(dataLayerStatus), backupPath, backupKind, logBackupResult, TimeSpan.FromHours(1));
            
            // The optional progress and completion callbacks go straight to the task handler, so
            // they may be null when the caller passes none.
            return new BackupStarted(m_BizFactory.GetAsyncTaskHandler().Add(doItem, true, progressChanged, completed));
        }

        public RenamePersonsStarted RenamePersons(IDatabaseFactory databaseFactory, IServerToClientMessageHandler clientMessageHandler, dbSessionInfo sessionInfo)
        {
            RenamePersonsHandler doItem = new RenamePersonsHandler(databaseFactory, clientMessageHandler);
            return new RenamePersonsStarted(m_BizFactory.GetAsyncTaskHandler().Add(doItem, true));
        }


        /// <summary>
        /// Chooses the manipulator by status: Maintenance gets one built only from the database
        /// factory; Operation, the default, and every other value get one that also receives the
        /// activity log handler.
        /// </summary>
        private IBackupManipulator GetBackupManipulator(DataLayerStatus dataLayerStatus)
        {
            if (dataLayerStatus == DataLayerStatus.Maintenance)
            {
                return new BackupManipulatorMaintenance(m_BizFactory.GetDatabaseFactory());
            }

            return new BackupManipulatorOperation(m_BizFactory.GetDatabaseFactory(), m_BizFactory.GetActivityLogFactory().GetActivityLogHandler());
        }
    }
}
