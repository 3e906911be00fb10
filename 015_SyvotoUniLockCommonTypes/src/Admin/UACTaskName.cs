/*
 * Collects string keys for UAC tasks such as installing, managing or deleting the poller service,
 * attaching or detaching databases, configuring the firewall, installing SQL Server and copying
 * backup files. Each one is a const, so its value is copied into every calling assembly at compile
 * time, and those assemblies must be rebuilt when it changes.
 */
namespace Syvoto.UniLock.Common.Types.Admin
{
  public static class UACTaskName
  {
    public const string KNOWN_INSTALLNAME_INSTALLSERVICE = "InstallPollerService";
    public const string KNOWN_INSTALLNAME_MANAGESERVICE = "ManagePollerService";
    public const string KNOWN_INSTALLNAME_DELETESERVICE = "DeletePollerService";
    public const string KNOWN_LOCAL_DATABASE_COPY_AND_ATTACH = "LocalDatabaseCopyAndAttach";
    public const string KNOWN_INSTALL_DATABASE_ATTACH = "DatabaseAttach";
    public const string KNOWN_INSTALL_DATABASE_DETACH = "DatabaseDetach";
    public const string KNOWN_SERVICE_MANAGE_BYNAME = "ManageSCByName";
    public const string KNOWN_DEPENDENCY_INSTALLER = "DepInstaller";
    public const string KNOWN_CONFIGURE_FIREWALL = "ConfigFirewall";
    public const string KNOWN_CONFIGCLIENT_BULK = "ConfigClientBulk";
    public const string KNOWN_ADD_USER = "AddUnilockUser";
    /// <summary>
    /// The value begins with Remove, unlike the constant's name.
    /// </summary>
    public const string KNOWN_SIMPLE_FILE_SHARING = "RemoveSimpleFileSharing";
    public const string KNOWN_INSTALL_SQLSERVER = "InstallSqlServer";
    public const string KNOWN_DOWNLOAD_EXTERNAL_COMPONENTS = "DownloadExternalComponents";
    public const string KNOWN_COPY_BACKUPFILES = "CopyBackupFiles";
    public const string KNOWN_VERIFY_SQL_SERVER_LOGIN = "VerifySqlServerLogin";
  }
}
