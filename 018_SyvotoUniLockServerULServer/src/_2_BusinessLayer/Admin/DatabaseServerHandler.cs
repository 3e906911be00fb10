/*
 * Answers administrative questions about the SQL Server setup behind the service: whether an
 * instance is reachable, which databases are attached, whether their structure verifies, where
 * their files live, and which connection strings to use. Most methods forward one call to the
 * database-info object created in the constructor. They turn any exception into a Critical trace
 * and a default result (false, null or an empty string), so callers never see an exception and
 * must read those defaults as failure. The registry values DataPath and DataInstance under the
 * application's key drive the status check, the file-name lookup and the configuration check.
 * Initialize is the only method here that writes one of them.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Admin;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{
    public class DatabaseServerHandler: IDatabaseServerHandler
    {
        /// <summary>
        /// Used only to reach the registry access handler when GetDatabaseFileNamesForClient
        /// resolves the data path.
        /// </summary>
        private readonly IAdminServiceFactory m_AdminService;
        private readonly IDbSystemInfo m_DBServerInfo;

        public DatabaseServerHandler(IAdminServiceFactory adminService)
        {
            m_AdminService = adminService;
            // Created once per handler and shared by every method that queries instances, attached
            // databases, structure or directories.
            m_DBServerInfo = ULDbSystemInfo.CreateForService();
        }

        /// <summary>
        /// Returns false both when the server is down and when the check throws; only the trace
        /// tells the two apart.
        /// </summary>
        public bool IsDatabaseServerOnline(string dbServerInstance)
        {
            bool result = false;

            try
            {
                result = m_DBServerInfo.IsDatabaseServerUp(dbServerInstance);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::IsDatabaseServerOnline  Exception  {0} - DbServerInstance={1}", new object[] { ex.ToString(), dbServerInstance });
            }

            return result;
        }

        public ULConnectedDbInfo GetAttachedDatabaseInfo(string dbServerInstance)
        {
            ULConnectedDbInfo result = null;

            try
            {
                // Null means the lookup threw; otherwise whatever the info object returns is
                // passed through unchanged.
                result = m_DBServerInfo.GetUniLockDbConnectionInfo(dbServerInstance);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetAttachedDatabaseInfo  Exception  {0} - DbServerInstance={1}", new object[] { ex.ToString(), dbServerInstance });
            }

            return result;
        }

        public ULDbInfo GetAttachDatabaseInfoForSingleDatabase(string dbServerInstance, DatabaseType dbType)
        {
            ULDbInfo result = null;

            try
            {
                // Same lookup as GetAttachedDatabaseInfo but narrowed to one database type; null
                // again signals an exception.
                result = m_DBServerInfo.GetUniLockDbConnectionInfo(dbServerInstance, dbType);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetAttachDatabaseInfoForSingleDatabase  Exception  {0} - DbServerInstance={1} - DbType={2}", new object[] { ex.ToString(), dbServerInstance, dbType.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Classifies the configured instance in this order: no SQL Server registered at all, no
        /// instance configured, instance reachable, instance running but refusing the connection,
        /// or instance not running. The object is always returned, never null; if the outer catch
        /// fires, Status keeps whatever value had been set so far, or its default if none was.
        /// </summary>
        public ULConnectedDbServerInfo GetDbServerStatus()
        {
            ULConnectedDbServerInfo info = new ULConnectedDbServerInfo();
            try
            {
                var registrySettings = new Syvoto.SharedLibrary.Configuration.RegistrySettings("Syvoto", @"UniLock\2.0");
                // Read directly from the same registry key that RegistryAccessHandler and
                // Initialize use.
                var dataInstance = registrySettings["DataInstance"];

                var sqlInstallInformation = new Syvoto.General.Management.SqlServer.SQLServerInstallInformation();

                System.Collections.Generic.List<Syvoto.General.Management.SqlServer.SQLInstallation> sqlInstallations;
                sqlInstallInformation.GetSQLServerRegistrations(out sqlInstallations);

                // Checked before DataInstance, so a machine without any SQL Server registration
                // reports NoSQLInstalled even when an instance name is configured; Instance stays
                // unset in that case.
                if (sqlInstallations.Count == 0)
                {
                    info.Status = DbServerInfo.NoSQLInstalled;
                    return info;
                }

                if (string.IsNullOrEmpty(dataInstance))
                {
                    info.Status = DbServerInfo.NoInstanceInstalled;
                }
                else
                {
                    Syvoto.General.Management.SqlServer.SQLServer server = null;
                    // Filled before connecting so the caller learns which instance was tried even
                    // when the connection fails.
                    info.Instance = dataInstance;
                    try
                    {
                        server =
                            Syvoto.General.Management.SqlServer.SQLServer.Connect(dataInstance);
                        SyvotoTrace.Tracer.TraceInformation(
                            "AdminService::GetDbServerStatus -  Detected a running SQL Server {0}",
                            server.ServerVersion);
                        info.Status = DbServerInfo.DbServerConnected;
                    }
                    catch (Exception e)
                    {
                        // A failed connect is split by asking whether the server is running:
                        // running gives ConnectFailed, stopped gives NoInstanceRunning. If this
                        // probe itself throws, the outer catch traces it and Status keeps its
                        // earlier value.
                        var r =
                            new Syvoto.General.Management.SqlServer.SQLServerSystemInformation(
                                dataInstance);
                        info.Status = r.IsServerRunning
                            ? DbServerInfo.ConnectFailed
                            : DbServerInfo.NoInstanceRunning;
                        SyvotoTrace.Tracer.TraceCritical(
                            "AdminService::GetDbServerStatus - Exception  {0}", e.ToString());
                    }
                    finally
                    {
                        // Runs on both paths; server is still null when Connect threw, so nothing
                        // is disposed then.
                        if (server != null)
                        {
                            server.Dispose();
                            server = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceCritical("AdminService::GetDbServerStatus - Exception  {0}",
                    e.ToString());
            }
            return info;
        }

        public bool ValidateDatabaseStructure(string dbServerInstance)
        {
            bool result = false;

            try
            {
                // False covers both a failed verification and an exception raised during it.
                result = m_DBServerInfo.VerifyDatabaseContents(dbServerInstance);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::ValidateDatabaseStructure  Exception  {0} - DbServerInstance={1}", new object[] { ex.ToString(), dbServerInstance });
            }

            return result;
        }

        public string GetDatabaseDirectory(string dbServerInstance, string databaseName)
        {
            string result = null;

            try
            {
                // Null means the lookup threw.
                result = m_DBServerInfo.GetDatabaseDirectory(dbServerInstance, databaseName);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetDatabaseDirectory  Exception  {0} - DbServerInstance={1} - DatabaseName={2}", new object[] { ex.ToString(), dbServerInstance, databaseName });
            }

            return result;
        }

        public bool FileExists(string fileName)
        {
            bool result = false;

            try
            {
                // File.Exists already yields false for null, empty or inaccessible paths instead
                // of throwing, so this catch rarely fires.
                result = System.IO.File.Exists(fileName);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::FileExists  Exception  {0} - FileName={1}", new object[] { ex.ToString(), fileName });
            }

            return result;
        }

        /// <summary>
        /// Both outputs always end up with a value: a UNC path to an existing file, placeholder
        /// text when the file or the data path is missing, or an empty string if an exception
        /// struck before they were set.
        /// </summary>
        public void GetDatabaseFileNamesForClient(out string databaseFile, out string logFile)
        {
            databaseFile = string.Empty;
            logFile = string.Empty;

            try
            {
                // An empty or missing DataPath takes the else branch and yields placeholder texts
                // instead of paths.
                string dataPath = m_AdminService.GetRegistryAccessHandler().GetRegistrySetting("DataPath");
                if (!string.IsNullOrEmpty(dataPath))
                {
                    dataPath = dataPath.EnsurePathEnding();
                    // Both file names come from the shared database name info and are looked up in
                    // the same data folder.
                    string dataDbFile = dataPath.ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName);
                    string logDbFile = dataPath.ConcatPerf(UTDatabase.Instance.DbNameInfo.LogDbName);

                    // Fixup databaseFile and logFile to return virtual path
                    databaseFile = System.IO.File.Exists(dataDbFile) ? dataDbFile.ToUNCPath(System.Environment.MachineName, false) : databaseFile.ConcatPerf("<Fil ikke fundet>");
                    // Existing files are converted with ToUNCPath using this machine's name, so
                    // the result names the file by machine rather than by local path; a missing
                    // file yields placeholder text appended to the empty start value.
                    logFile = System.IO.File.Exists(logDbFile) ? logDbFile.ToUNCPath(System.Environment.MachineName, false) : logFile.ConcatPerf("<Fil ikke fundet>");
                }
                else
                {
                    databaseFile = "<Sti til UniLock database ikke angivet>";
                    logFile = "<Sti til Log database ikke angivet>";
                }
            }
            catch (Exception ex)
            {
                // The trace includes whichever output values had been set before the failure.
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetDatabaseFileNamesForClient  Exception  {0} - DatabaseFile={1} - LogFile={2}", new object[] { ex.ToString(), databaseFile, logFile });
            }
        }

        public bool IsDatabaseConfigurationSet()
        {
            bool result = false;

            try
            {
                var registrySettings = new Syvoto.SharedLibrary.Configuration.RegistrySettings("Syvoto", @"UniLock\2.0");
                // True only when both DataPath and DataInstance are non-empty; the &= keeps a
                // false from the first check, and an exception also leaves false.
                result = !string.IsNullOrEmpty(registrySettings["DataPath"]);
                result &= !string.IsNullOrEmpty(registrySettings["DataInstance"]);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::IsDatabaseConfigurationSet  Exception  {0}", new object[] { ex.ToString() });
            }

            return result;
        }

        public void Initialize()
        {
            try
            {
                var registrySettings = new Syvoto.SharedLibrary.Configuration.RegistrySettings("Syvoto", @"UniLock\2.0");
                // DataPath gets the default data folder only when it is empty, so a configured
                // path is never overwritten and repeated calls change nothing.
                if (string.IsNullOrEmpty(registrySettings["DataPath"]))
                {
                    registrySettings["DataPath"] = Syvoto.UniLock.Common.Types.UnilockFolders.GetFolder(Syvoto.UniLock.Common.Types.FolderType.Data);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::Initialize  Exception  {0}", new object[] { ex.ToString() });
            }
        }

        public string GetDataConnectionString(string dataInstance)
        {
            // Builds a pooled, integrated-security connection string for the data catalog on the
            // given instance; if a step throws, the string built so far is still returned and may
            // lack the catalog or the pool size.
            System.Data.SqlClient.SqlConnectionStringBuilder con = new System.Data.SqlClient.SqlConnectionStringBuilder();

            try
            {
                this.SetConnectionDefaults(ref con);
                con.DataSource = dataInstance;
                con.ApplicationName = "UniLock";
                con.InitialCatalog = UTDatabase.Instance.DbNameInfo.SysNameDataDB;
                // Set after SetConnectionDefaults so that 145 replaces the default MaxPoolSize of
                // 37; MinPoolSize stays at 7.
                con.MaxPoolSize = 145;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetDataConnectionString  Exception  {0} - DataInstance={1}", new object[] { ex.ToString(), dataInstance });
            }

            return con.ToString();
        }

        public string GetLogConnectionString(string dataInstance)
        {
            // Same settings as GetDataConnectionString but for the log catalog; setting
            // ApplicationName and DataSource before the defaults makes no difference, since
            // SetConnectionDefaults touches neither.
            System.Data.SqlClient.SqlConnectionStringBuilder con = new System.Data.SqlClient.SqlConnectionStringBuilder();

            try
            {
                con.ApplicationName = "UniLock";
                con.DataSource = dataInstance;
                this.SetConnectionDefaults(ref con);
                con.InitialCatalog = UTDatabase.Instance.DbNameInfo.SysNameLogDB;
                // Again replaces the default MaxPoolSize of 37 set inside SetConnectionDefaults.
                con.MaxPoolSize = 145;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::GetLogConnectionString  Exception  {0} - DataInstance={1}", new object[] { ex.ToString(), dataInstance });
            }

            return con.ToString();
        }

        /// <summary>
        /// Holds the settings both connection strings share: pooling with 7 to 37 connections,
        /// Windows integrated authentication and no encryption. Callers then set the catalog and
        /// their own MaxPoolSize.
        /// </summary>
        private void SetConnectionDefaults(ref System.Data.SqlClient.SqlConnectionStringBuilder conString)
        {
            try
            {
                // Set pooling
                conString.Pooling = true;
                conString.MinPoolSize = 7;
                conString.MaxPoolSize = 37;

                conString.IntegratedSecurity = true;
                conString.Encrypt = false;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 4, "AdminService::SetConnectionDefaults  Exception  {0} - ConString={1}", new object[] { ex.ToString(), conString.ToString() });
            }
        }
    }
}
