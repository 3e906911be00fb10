/*
 * Request-reply operations a client calls to control the server: starting and stopping modules,
 * listing client sessions, starting backups and bulk jobs, and switching polling. Operations that
 * start longer work, such as MakeBackup and RenamePersons, return a started-object type.
 * RestoreFromBackup and EmptyDatabase return a bool instead.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// The server's command service (net.tcp://host:8734/services/command): module start and stop,
    /// sessions, backup and restore, polling on and off.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri)]
    public interface ICommandService : IULService
    {
        /// <summary>
        /// Only the getter is marked as an operation, so the property is read-only over the
        /// channel, and each read is a round trip to the server.
        /// </summary>
        PollerModuleState ModuleState { [OperationContract] get; }

        /// <summary>
        /// The client sends its own id and version number and gets a single bool back.
        /// </summary>
        [OperationContract]
        bool CheckVersion(int clientId, int clientVersion);

        [OperationContract]
        ServerStatusType GetServerStatus();

        [OperationContract]
        void StopAllModules(SystemStopReason reason);

        [OperationContract]
        void StartAllModules(bool databaseChanged, bool notifyClients);

        [OperationContract]
        void NewServerSelected();

        /// <summary>
        /// A void operation with four out values. They all return in one reply, and the caller
        /// waits for that reply.
        /// </summary>
        [OperationContract]
        void GetPollerInstallProperties(out string installDirectory, out string installPc, out string dataDirectory, out string shareName);

        [OperationContract]
        void MaintainDatabase(dbSessionInfo sessionInfo);

        [OperationContract]
        int ActiveExtraWorkstationCount();

        [OperationContract]
        List<AEClientSessionInfo> GetClientList();

        [OperationContract]
        bool EmptyDatabase(dbSessionInfo sessionInfo, bool createDefaultObjects);

        /// <summary>
        /// Returns a BackupStarted object rather than a result code. RecalculateDoorChecksums and
        /// RenamePersons below likewise return their own started types.
        /// </summary>
        [OperationContract]
        BackupStarted MakeBackup(string backupPath, BackupSource backupKind);

        [OperationContract]
        RecalculateChecksumStarted RecalculateDoorChecksums(dbSessionInfo sessionInfo);

        [OperationContract]
        RenamePersonsStarted RenamePersons(dbSessionInfo sessionInfo);

        [OperationContract]
        bool GetSqlServerInfo(out SqlServerInfoMessage sqlServerInfo);

        [OperationContract]
        bool RestoreFromBackup(string sourcePath, bool restoreData, bool restoreLog);

        /// <summary>
        /// Takes the session together with the wanted PollingStatusEnum value, and returns nothing.
        /// </summary>
        [OperationContract]
        void SetPollingActive(dbSessionInfo sessionInfo, PollingStatusEnum pollingStatus);

        [OperationContract]
        string GetHostnameV4();
    }
}
