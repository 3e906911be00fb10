/*
 * Groups the admin handlers behind one factory: registry access, database server queries, Windows
 * service start-up and folder sharing.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{
    public interface IAdminServiceFactory
    {
        IRegistryAccessHandler GetRegistryAccessHandler();

        IDatabaseServerHandler GetDatabaseServerHandler();

        IWindowsServiceHandler GetWindowsServiceHandler();

        IFolderSharingHandler GetFolderSharingHandler();
    }
    
    /// <summary>
    /// Queries a database server instance for whether it is online, which databases are attached,
    /// whether the structure is valid, and what its directories and connection strings are.
    /// Initialize and IsDatabaseConfigurationSet cover the handler's own setup.
    /// </summary>
    public interface IDatabaseServerHandler
    {
        bool IsDatabaseServerOnline(string dbServerInstance);

        ULConnectedDbInfo GetAttachedDatabaseInfo(string dbServerInstance);

        /// <summary>
        /// Unlike GetAttachedDatabaseInfo, this reports on one database, chosen by its
        /// DatabaseType.
        /// </summary>
        ULDbInfo GetAttachDatabaseInfoForSingleDatabase(string dbServerInstance, Common.Types.DataContracts.Enums.DatabaseType dbType);
        
        ULConnectedDbServerInfo GetDbServerStatus();

        bool ValidateDatabaseStructure(string dbServerInstance);

        string GetDatabaseDirectory(string dbServerInstance, string databaseName);

        bool FileExists(string fileName);

        /// <summary>
        /// Both file names come back through out parameters, with no instance argument.
        /// </summary>
        void GetDatabaseFileNamesForClient(out string databaseFile, out string logFile);
        
        bool IsDatabaseConfigurationSet();
        
        void Initialize();

        string GetDataConnectionString(string dataInstance);

        string GetLogConnectionString(string dataInstance);
    }

    /// <summary>
    /// Reports on the share of the program folder and changes it. IsFolderShared and GetShareInfo
    /// hand their results out through out parameters.
    /// </summary>
    public interface IFolderSharingHandler
    {
        bool IsProgramFolderShared(out string shareName);

        bool IsFolderShared(out string name, out string path);
        
        void GetShareInfo(string name, out string path);
        
        /// <summary>
        /// The outcome is a numeric ushort code rather than a bool.
        /// </summary>
        ushort ShareProgramFolder();
        
        void DeleteProgramShare();
        
        /// <summary>
        /// Beyond whether the folder is shared at all, this checks whether the existing share is
        /// correct.
        /// </summary>
        bool IsProgramFolderShareCorrect();
    }


    /// <summary>
    /// Any key can be read, but writes and deletes go only through the Syvoto-specific methods,
    /// which return whether they succeeded.
    /// </summary>
    public interface IRegistryAccessHandler
    {
        string GetRegistrySetting(string key);

        bool SaveSyvotoRegistrySetting(string key, string value);

        bool DeleteSyvotoRegistrySetting(string key);
    }

    public interface IWindowsServiceHandler
    {
        /// <summary>
        /// Each service start call reports success as a bool.
        /// </summary>
        bool StartAdditionalServices();
  
        bool StartSQLBrowserService();
    }
}
