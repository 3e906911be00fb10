/*
 * Starts long-running database operations, a backup or a rename of persons, and returns a
 * started-task object for each.
 */
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseOperations
{
    public interface IDatabaseOperationsHandler
    {
        /// <summary>
        /// Only backupPath and backupKind are required. Both callbacks default to null, and
        /// dataLayerStatus defaults to Operation rather than Maintenance.
        /// </summary>
        BackupStarted MakeBackup(string backupPath, BackupSource backupKind, bool logBackupResult = true, 
                
            DataLayerStatus dataLayerStatus = DataLayerStatus.Operation, CompletedDelegate completed = default(CompletedDelegate), ProgressChangedDelegate progressChanged = default(ProgressChangedDelegate));

        RenamePersonsStarted RenamePersons(IDatabaseFactory databaseFactory, IServerToClientMessageHandler clientMessageHandler, dbSessionInfo sessionInfo);
    }
}
