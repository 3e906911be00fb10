/*
 * Request-reply operations a client calls on the server to check database servers, read and write
 * registry values, and share the program folder. Because none of them is one-way, even the void
 * operations block until the server replies. Out parameters, as in GetDatabaseFileNamesForClient
 * or IsProgramFolderShared, come back in that reply.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// The server's administration service (net.tcp://host:8734/services/admin): database server,
    /// registry settings and the program folder share.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri)]
    public interface IAdminService : IULService
    {
        /// <summary>
        /// Like several operations here, it takes the database server instance as a string argument
        /// on each call.
        /// </summary>
        [OperationContract]
        bool IsDatabaseServerOnline(string dbServerInstance);

        [OperationContract]
        ULConnectedDbInfo GetAttachedDatabaseInfo(string dbServerInstance);

        [OperationContract]
        ULDbInfo GetAttachDatabaseInfoForSingleDatabase(string dbServerInstance, DatabaseType dbType);

        [OperationContract]
        bool ValidateDatabaseStructure(string dbServerInstance);

        [OperationContract]
        string GetDatabaseDirectory(string dbServerInstance, string getDatabaseDirectory);

        [OperationContract]
        ULConnectedDbServerInfo GetDbServerStatus();

        [OperationContract]
        void GetDatabaseFileNamesForClient(out string databaseFile, out string logFile);

        /// <summary>
        /// Save and delete report success as a bool. GetRegistrySetting reads a value back as a
        /// string under the same key.
        /// </summary>
        [OperationContract]
        bool SaveSyvotoRegistrySetting(string key, string value);

        [OperationContract]
        bool DeleteSyvotoRegistrySetting(string key);

        [OperationContract]
        string GetRegistrySetting(string key);

        [OperationContract]
        bool FileExists(string fileName);

        [OperationContract]
        bool StartAdditionalServices();

        [OperationContract]
        bool StartSQLBrowserService();

        [OperationContract]
        bool IsDatabaseConfigurationSet();

        /// <summary>
        /// Returns a bool and passes the share name back as an out value in the same reply.
        /// </summary>
        [OperationContract]
        bool IsProgramFolderShared(out string shareName);

        [OperationContract]
        bool IsFolderShared(out string name, out string path);

        [OperationContract]
        void GetShareInfo(string name, out string path);

        /// <summary>
        /// Returns a ushort, unlike the bool that most operations here return.
        /// </summary>
        [OperationContract]
        ushort ShareProgramFolder();

        [OperationContract]
        void DeleteProgramShare();

        [OperationContract]
        bool IsProgramFolderShareCorrect();
    }
}
