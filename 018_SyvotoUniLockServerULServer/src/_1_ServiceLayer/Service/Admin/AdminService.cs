/*
 * Exposes administration operations as a WCF service: database server checks, registry settings,
 * starting Windows services and program folder sharing. Every public method is a one-line
 * pass-through to one of four handlers. Each handler property fetches its handler again on every
 * access, through the admin factory taken from ServerController.ServerComponents.BizLayerFactory,
 * so the service instance caches nothing. Return values and out parameters come straight from the
 * handlers, so null and failure behaviour is whatever the handlers do. No exception is caught
 * here.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;

using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Admin
{
    /// <summary>
    /// Calls run on WCF's own threads instead of a captured synchronization context. Reentrant lets
    /// an instance take another call while it waits on an outgoing one. InstanceContextMode is not
    /// set, so the WCF default applies.
    /// </summary>
    [ServiceBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class AdminService : IAdminService
    {
        private IDatabaseServerHandler DatabaseServer
        {
            get { return Factory.GetDatabaseServerHandler(); }
        }

        private IFolderSharingHandler FolderSharing
        {
            get { return Factory.GetFolderSharingHandler(); }
        }

        private IRegistryAccessHandler Registry
        {
            get { return Factory.GetRegistryAccessHandler(); }
        }

        private IWindowsServiceHandler WindowsService
        {
            get { return Factory.GetWindowsServiceHandler(); }
        }

        /// <summary>
        /// Every handler property goes through this getter, so each call walks
        /// ServerController.ServerComponents.BizLayerFactory again. A factory swapped there takes
        /// effect on the next call.
        /// </summary>
        private IAdminServiceFactory Factory
        {
            get { return ServerController.ServerComponents.BizLayerFactory.GetAdminServiceFactory(); }
        }

        /// <summary>
        /// The body is empty, so a call that returns only shows that the endpoint is reachable.
        /// </summary>
        public void Ping()
        {}

        #region Database server

        public bool IsDatabaseServerOnline(string dbServerInstance)
        {
            return DatabaseServer.IsDatabaseServerOnline(dbServerInstance);
        }

        public ULConnectedDbInfo GetAttachedDatabaseInfo(string dbServerInstance)
        {
            return DatabaseServer.GetAttachedDatabaseInfo(dbServerInstance);
        }

        public ULDbInfo GetAttachDatabaseInfoForSingleDatabase(string dbServerInstance, DatabaseType dbType)
        {
            return DatabaseServer.GetAttachDatabaseInfoForSingleDatabase(dbServerInstance, dbType);
        }

        public bool ValidateDatabaseStructure(string dbServerInstance)
        {
            return DatabaseServer.ValidateDatabaseStructure(dbServerInstance);
        }

        public string GetDatabaseDirectory(string dbServerInstance, string getDatabaseDirectory)
        {
            return DatabaseServer.GetDatabaseDirectory(dbServerInstance, getDatabaseDirectory);
        }

        public ULConnectedDbServerInfo GetDbServerStatus()
        {
            return DatabaseServer.GetDbServerStatus();
        }

        /// <summary>
        /// Both out values are filled by the handler; this method adds no defaults of its own.
        /// </summary>
        public void GetDatabaseFileNamesForClient(out string databaseFile, out string logFile)
        {
            DatabaseServer.GetDatabaseFileNamesForClient(out databaseFile, out logFile);
        }

        #endregion

        #region Registry access

        public bool SaveSyvotoRegistrySetting(string key, string value)
        {
            return Registry.SaveSyvotoRegistrySetting(key, value);
        }

        public bool DeleteSyvotoRegistrySetting(string key)
        {
            return Registry.DeleteSyvotoRegistrySetting(key);
        }

        public string GetRegistrySetting(string key)
        {
            return Registry.GetRegistrySetting(key);
        }

        #endregion

        #region File IO utils

        // Exist a file avaiable ?
        public bool FileExists(string fileName)
        {
            // File existence is answered by the database server handler, not by a separate
            // file-system handler.
            return DatabaseServer.FileExists(fileName);
        }

        public bool StartAdditionalServices()
        {
            return WindowsService.StartAdditionalServices();
        }

        public bool StartSQLBrowserService()
        {
            return WindowsService.StartSQLBrowserService();
        }

        #endregion

        #region Misc

        public bool IsDatabaseConfigurationSet()
        {
            return DatabaseServer.IsDatabaseConfigurationSet();
        }

        #endregion // misc

        #region Folder sharing

        public bool IsProgramFolderShared(out string shareName)
        {
            return FolderSharing.IsProgramFolderShared(out shareName);
        }

        public bool IsFolderShared(out string name, out string path)
        {
            return FolderSharing.IsFolderShared(out name, out path);
        }

        public void GetShareInfo(string name, out string path)
        {
            FolderSharing.GetShareInfo(name, out path);
        }

        /// <summary>
        /// The ushort result is the folder sharing handler's value, returned unchanged.
        /// </summary>
        public ushort ShareProgramFolder()
        {
            return FolderSharing.ShareProgramFolder();
        }

        public void DeleteProgramShare()
        {
            FolderSharing.DeleteProgramShare();
        }

        public bool IsProgramFolderShareCorrect()
        {
            return FolderSharing.IsProgramFolderShareCorrect();
        }
        #endregion // Folder Sharing

    }
}
