/*
 * Wraps an SMO Server connection to a SQL Server instance. It reports the instance's identity,
 * version, edition size limit and the current login's permissions, and it can list, create,
 * attach, detach and drop databases. Every constructor is protected, so code outside the class and
 * its subclasses gets an object through the static factory methods, which pick a constructor from
 * local login, explicit credentials, implicit credentials or a bare instance name. Most getters
 * catch failures, pass them to ReportError and the tracer, and return an empty or default value
 * instead of throwing. Database lookups refresh the SMO collection first and hold a lock shared by
 * every instance in the process. Detach and drop judge success by whether the name is still listed
 * afterwards, and they rethrow the first recorded error only when they did not succeed.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.IO;
using System.Linq;
using Syvoto.General.Management.SqlServer.Types;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.General.Management.SqlServer
{
    public class SQLServer : SQLConsumer , IDisposable
    {
     
        /// <summary>
        /// The single SMO server object that every member works through. Each constructor sets it
        /// and Dispose clears it; after that, CanCreateDatabase returns false and the other members
        /// fail on the null reference.
        /// </summary>
        private Server       m_SmoServer             = null;

        /// <summary>
        /// Static, so Databases, GetDatabase and DatabaseExists are serialized across all SQLServer
        /// objects in the process, not just within one. Being public, it can also be taken by code
        /// outside this class.
        /// </summary>
        public static object DatabaseLock = new object();
        // *****************************************************************************
        protected SQLServer(SQLLoginCredentials credentials) {

            // Local logins connect by instance name without a connection object. An empty or null
            // Instance gives SMO's default local server; otherwise the named instance is used,
            // e.g. "HOST\INST".
            if (credentials.IsLocalLogin) {

                if (string.IsNullOrEmpty(credentials.Instance))
                    m_SmoServer = new Server();
                else
                    m_SmoServer = new Server(credentials.Instance);
            }
            else
            {
                // Non-local logins use the connection object supplied by the credentials.
                m_SmoServer = new Server(credentials.SMOConnection);
            }

            // Every constructor leaves ForceRefresh true.
            ForceRefresh = true;
        }
        // *****************************************************************************
        protected SQLServer(ServerConnection connection) {

            // Wraps a caller-supplied connection as is, so its pooling and timeout settings apply
            // unchanged.
            m_SmoServer = new Server(connection);
            ForceRefresh = true;
        }
        // *****************************************************************************
        protected SQLServer(string instanceName) {

            // Builds a pooled connection with encryption off and 2-second connect and statement
            // timeouts, so an unreachable or slow instance fails quickly. ConnectForTest and
            // GetDatabase both use this path, so the objects they produce carry these short
            // timeouts and no caller credentials.
            ServerConnection scn = new ServerConnection(instanceName) {
                NonPooledConnection      = false,
                AutoDisconnectMode       = AutoDisconnectMode.DisconnectIfPooled,
                NetworkProtocol          = NetworkProtocol.NotSpecified,
                EncryptConnection        = false,
                ConnectTimeout           = 2,
                StatementTimeout         = 2
            };

            m_SmoServer = new Server(scn);
            ForceRefresh = true;
        }

        // *****************************************************************************
        public string Instance {

            get {

                try {

                    // The instance name as given to the connection. On failure the error is
                    // reported and an empty string comes back, which Hostname and GetDatabase then
                    // receive as the name.
                    return m_SmoServer.ConnectionContext.ServerInstance;
                }
                catch(Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public string Hostname {

            get {

                string hostname = string.Empty;

                // Takes the text before the first backslash: "HOST\INST" gives "HOST". A name
                // without a backslash is returned whole, and an empty Instance gives an empty
                // hostname.
                if (!string.IsNullOrEmpty(Instance)) {

                    string[] elements = Instance.Split(new char[] { '\\' });

                    if (elements.Length > 0)
                        hostname = elements[0];
                }

                return hostname;
            }
        }

        // *****************************************************************************
        public string WorkstationID {

            get {

                try {

                    // The workstation name the connection identifies itself with; empty on
                    // failure.
                    return m_SmoServer.ConnectionContext.WorkstationId;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::WorkstationID  Exception  {0}", exc.ToString());
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public Version Version {

            get {

                try {

                    // Returns null rather than an empty value on failure, so callers comparing
                    // versions must check for null first.
                    return m_SmoServer.Version;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::Version  Exception  {0}", exc.ToString());
                }

                return null;
            }
        }

        // *****************************************************************************
        public string ServerVersion {

            get {

                try {

                    // The server's version in text form as reported by SMO; empty on failure.
                    return m_SmoServer.Information.VersionString;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::ServerVersion  Exception  {0}", exc.ToString());
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public string ProductName {

            get {

                try {

                    // Joins product, a version name derived from the numeric version by
                    // SqlServerUtils.GetVersionName, and edition, separated by single spaces. A
                    // failure in any of these reads returns an empty string rather than a partial
                    // name.
                    return m_SmoServer.Information.Product + " " + SqlServerUtils.GetVersionName(m_SmoServer.Version) + " " + m_SmoServer.Information.Edition;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::ProductName  Exception  {0}", exc.ToString());
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public string DefaultDataPath {

            get {

                try {

                    // Reports SMO's master database path as the default data location; empty on
                    // failure.
                    return m_SmoServer.MasterDBPath;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::DefaultDataPath  Exception  {0}", exc.ToString());
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public SQLLoginMode AuthenticationMode {

            get {

                SQLLoginMode result = SQLLoginMode.Unknown;

                try {

                    // Integrated maps to Windows, Mixed to Mixed and Normal to Sql. Any other
                    // login mode, and any failure, leave the result Unknown.
                    switch (m_SmoServer.Settings.LoginMode) {

                        case ServerLoginMode.Integrated :
                            result = SQLLoginMode.Windows;
                            break;

                        case ServerLoginMode.Mixed :
                            result = SQLLoginMode.Mixed;
                            break;

                        case ServerLoginMode.Normal :
                            result = SQLLoginMode.Sql;
                            break;
                    }
                }
                catch(Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::AuthenticationMode  Exception  {0}", exc.ToString());
                }

                return result;
            }
        }

        // *****************************************************************************
        private const double DATABASE_SIZE_LIMIT_SQL_SERVER_2005_EXPRESS_OR_OLDER = 4.0 * 1024 * 1024 * 1024; // 4 GB
        /// <summary>
        /// Both limits are in bytes: 4 × 1024³ = 4,294,967,296 and 10 × 1024³ = 10,737,418,240.
        /// They are held as doubles, matching the double.MaxValue returned for unrestricted
        /// editions.
        /// </summary>
        private const double DATABASE_SIZE_LIMIT_SQL_SERVER_2008R2_EXPRESS_OR_NEWER = 10.0 * 1024 * 1024 * 1024; // 10 GB
        // *****************************************************************************
        public double DatabaseSizeLimit {

            get {

                try
                {
                    // Express, or an edition SMO reports as Unknown, is capped by major version.
                    // Major 9 or lower gives 4 GB, while a 10.50 server (Major 10) gets 10 GB.
                    // Personal, Standard and Enterprise/Developer return double.MaxValue as "no
                    // limit". Any other edition value, and any failure, fall through to the 4 GB
                    // value at the end.
                    switch (m_SmoServer.EngineEdition)
                    {
                        case Edition.Unknown:
                        case Edition.Express:
                            if (m_SmoServer.Version.Major <= 9)
                                return DATABASE_SIZE_LIMIT_SQL_SERVER_2005_EXPRESS_OR_OLDER;

                            return DATABASE_SIZE_LIMIT_SQL_SERVER_2008R2_EXPRESS_OR_NEWER;

                        case Edition.PersonalOrDesktopEngine:
                        case Edition.Standard:
                        case Edition.EnterpriseOrDeveloper:
                            return double.MaxValue;
                    }
                }
                catch (Exception exc)
                {
                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::DatabaseSizeLimit  Exception  {0}", exc.ToString());
                }

                return DATABASE_SIZE_LIMIT_SQL_SERVER_2005_EXPRESS_OR_OLDER;
            }
        }

        // *****************************************************************************
        public bool ForceRefresh {

            get;
            set;
        }

        // *****************************************************************************
        public IEnumerable<SQLDatabase> Databases {

            get {

                List<SQLDatabase> result = new List<SQLDatabase>();

                // Refreshes SMO's collection inside the shared lock so the list reflects the
                // server now, then wraps each Database in an SQLDatabase tied to this object. On
                // failure the error is reported and a list is still returned instead of throwing,
                // which can be empty.
                lock (DatabaseLock) {

                    try {

                        m_SmoServer.Databases.Refresh();

                        result.AddRange(
                                    from Database db in m_SmoServer.Databases 
                                    select new SQLDatabase(db, this)
                        );
                    }
                    catch (Exception exc) {

                        ReportError(exc);
                        SyvotoTrace.Tracer.TraceError("SQLServer::Databases  Exception  {0}", exc.ToString());
                    }
                }

                return result;
            }
        }

        // *****************************************************************************
        public string ConnectionString {

            get {

                try {

                    // Unlike the other getters, a failure here is traced as critical; the result
                    // is still an empty string.
                    return m_SmoServer.ConnectionContext.ConnectionString;
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceCritical("SQLServer::ConnectionString  Exception  {0}", exc.ToString());
                }

                return string.Empty;
            }
        }

        // *****************************************************************************
        public bool CanCreateDatabase {

            get {

                bool result = false;

                // Unlike the other getters, this one throws. SMO connection failures, execution
                // failures and any other exception are rethrown as SQLConnectException tagged
                // ConnectionFailed, ExecutionFailed or Unknown, wrapping the original.
                try {

                    if (m_SmoServer != null) {

                        // True when any of the three flag tests on the connection's user profile
                        // passes. A false result is traced as a warning together with the profile
                        // value.
                        result = (m_SmoServer.ConnectionContext.UserProfile &
                                  ServerUserProfiles.CreateDatabase) == ServerUserProfiles.CreateDatabase ||
                                 (m_SmoServer.ConnectionContext.UserProfile &
                                  ServerUserProfiles.SALogin) == ServerUserProfiles.SALogin ||
                                 (m_SmoServer.ConnectionContext.UserProfile &
                                  ServerUserProfiles.None) == ServerUserProfiles.None;


                        if (!result) {

                            SyvotoTrace.Tracer.TraceWarning("SQLServer::CanCreateDatabase  CAN NOT CREATE DATABASE  UserProfile={0}",
                                m_SmoServer.ConnectionContext.UserProfile
                            );
                        }
                    }
                    else {

                        // After Dispose, answers false without touching any connection.
                        return false;
                    }
                }
                catch (ConnectionFailureException cfException) {

                    throw new Exceptions.SQLConnectException(Exceptions.SQLConnectionExceptionType.ConnectionFailed, cfException);
                }
                catch (ExecutionFailureException efException) {

                    throw new Exceptions.SQLConnectException(Exceptions.SQLConnectionExceptionType.ExecutionFailed, efException);
                }
                catch (Exception exc) {

                    throw new Exceptions.SQLConnectException(Exceptions.SQLConnectionExceptionType.Unknown, exc);
                }

                return result;
            }
        }

        // *****************************************************************************
        internal Server ServerObject {
            
            get {
                // Exposes the underlying SMO object to code in the same assembly; null after
                // Dispose.
                return m_SmoServer;
            }
        }

        // *****************************************************************************
        public static SQLServer ConnectLocal(string instance) {

            // Local-login credentials make the constructor connect by instance name, or to the
            // default local server when the name is empty.
            return new SQLServer(SQLLoginCredentials.CreateLocalLogin(instance, false));
        }

        // *****************************************************************************
        public static SQLServer Connect(SQLLoginCredentials credentials) {

            return new SQLServer(credentials);
        }

        // *****************************************************************************
        public static SQLServer Connect(string instance) {
            // Builds implicit-login credentials from the instance name. Their IsLocalLogin value
            // then decides which way the constructor connects.
            return new SQLServer(SQLLoginCredentials.CreateImplicitLoginCredentials(instance, false));
        }

        // *****************************************************************************
        public static SQLServer ConnectForTest(string instance)
        {
            // Uses the bare-name constructor, with its pooled connection and 2-second timeouts.
            return new SQLServer(instance);
        }

        // *****************************************************************************
        public static List<SQLEntity> GetSqlServers() {
            return GetServers(false);
        }

        // *****************************************************************************
        public static List<SQLEntity> GetSqlServersLocal() {
            return GetServers(true);
        }
        // *****************************************************************************
        private static List<SQLEntity> GetServers(bool local) {

            // EnumAvailableSqlServers returns a table of visible instances, limited to the local
            // machine when local is true. SQLEntity.Fill converts its rows into entities before
            // the using block disposes the table.
            using (DataTable dt = SmoApplication.EnumAvailableSqlServers(local)) {

                return SQLEntity.Fill(dt);
            }
        }

        // *****************************************************************************
        public bool CreateDatabase(string databaseName, out SQLDatabase newDatabase) {

            // An empty path sends the overload down its default-location branch.
            return CreateDatabase(databaseName, string.Empty, out newDatabase);
        }
        
        // *****************************************************************************
        public bool CreateDatabase(string databaseName, string customDataPath, out SQLDatabase newDatabase) {

            newDatabase = null;
            
            try {

                // Refreshes first so that a database created elsewhere since the last read is
                // seen. An existing name raises SQLDatabaseException; the outer catch reports it,
                // so the method returns false rather than throwing.
                m_SmoServer.Databases.Refresh();

                if (m_SmoServer.Databases[databaseName] != null) {

                    throw new SQLDatabaseException(m_SmoServer.Name, databaseName, DatabaseExceptionType.DatabaseExists);
                }

                try {

                    Database smoDatabase = new Database(m_SmoServer, databaseName);
                    // With AutoClose off, the database stays open after its last user disconnects.
                    smoDatabase.AutoClose = false;
                    
                    if (string.IsNullOrEmpty(customDataPath)) {

                        smoDatabase.Create();
                    }
                    else {

                        // SQLFactory builds a file group from the custom path, receiving the new
                        // database by ref. The group must be added before Create for the database
                        // to be created with it.
                        FileGroup fileGroup = SQLFactory.CreateFileGroupForDatabase(ref smoDatabase, customDataPath);
                        smoDatabase.FileGroups.Add(fileGroup);
                        
                        smoDatabase.Create();
                    }

                    // Success of the whole call is judged only by whether this lookup finds the
                    // new database. The wrapper it returns runs on its own short-timeout
                    // connection.
                    newDatabase = GetDatabase(databaseName);

                    // Runs after the lookup. If it throws FailedOperationException, the error is
                    // reported but newDatabase stays set, so the method still returns true.
                    m_SmoServer.Alter();
                }
                catch(FailedOperationException ex) {

                    // Only FailedOperationException is handled here. Other exceptions from
                    // creation reach the outer catch, which reports and traces them the same way.
                    ReportError(ex);
                    SyvotoTrace.Tracer.TraceError("SQLServer::CreateDatabase  FailedOperationException  {0}  database={1}",  ex.ToString(), databaseName);
                }
            }
            catch (Exception exc) {

                ReportError(exc);
                SyvotoTrace.Tracer.TraceError("SQLServer::CreateDatabase  Exception  {0}  database={1}",  exc.ToString(), databaseName);
            }
            
            // False whenever the lookup failed or was never reached, whether or not an exception
            // was raised.
            return newDatabase != null;
        }

        // *****************************************************************************
        public bool AttachDatabase(string databaseName, string mdfFile, string ldfFile) {

            bool result = false;
            
            try {

                System.Collections.Specialized.StringCollection dataFilesPath = new System.Collections.Specialized.StringCollection();
                AttachOptions options = AttachOptions.None;

                // When a log path is given and the file exists, both files are attached as they
                // are. Otherwise only the data file is attached with RebuildLog, so a missing or
                // empty ldfFile leads to a new log.
                if (!string.IsNullOrEmpty(ldfFile) && File.Exists(ldfFile)) {
                    
                    dataFilesPath.Add(mdfFile);
                    dataFilesPath.Add(ldfFile);
                }
                else {

                    dataFilesPath.Add(mdfFile);
                    options = AttachOptions.RebuildLog;
                }

                m_SmoServer.AttachDatabase(
                            databaseName, 
                            dataFilesPath, 
                            options
                );
            }
            catch (Exception exc) {

                ReportError(exc);
                SyvotoTrace.Tracer.TraceError("SQLServer::AttachDatabase  Exception  {0}  database={1} - MDFFile={2} - LDFFile={3}",
                    exc.ToString(), databaseName, mdfFile, ldfFile
                );
            }
            finally {

                // The finally block decides the result whatever the attach call did. Pools are
                // cleared so pooled connections are not reused, and the list is refreshed. The
                // result is true only if the name is now listed, which also covers a database of
                // that name that was already attached.
                SqlConnection.ClearAllPools();

                m_SmoServer.Databases.Refresh();

                if (!m_SmoServer.Databases.Contains(databaseName)) {

                    SyvotoTrace.Tracer.TraceCritical("SQLServer::AttachDatabase  ATTACH FAILED  database={0}", databaseName);
                }
                else {

                    Database database = m_SmoServer.Databases[databaseName];

                    if (database == null) {

                        SyvotoTrace.Tracer.TraceCritical("SQLServer::AttachDatabase  UNABLE TO LOAD DATABASE  database={0}", databaseName);
                    }
                    else {

                        result = true;

                        // A database whose status lacks the Normal flag, e.g. one that is offline,
                        // is set online before AutoClose is turned off and saved with Alter.
                        if ((database.Status & DatabaseStatus.Normal) != DatabaseStatus.Normal) {
                            database.SetOnline();
                        }

                        database.AutoClose = false;

                        database.Alter();

                        SyvotoTrace.Tracer.TraceInformation("SQLServer::AttachDatabase  Attach successful  database={0}  IsAccessible={1}  Status={2}",
                            databaseName, database.IsAccessible, database.Status
                        );
                    }
                }
            }
            
            return result;
        }

        // *****************************************************************************
        public bool DetachDatabase(string databaseName, out SQLDatabaseStatus databaseStatus) {

            // Keeps the first exception raised by any step across all attempts. It is thrown at
            // the end only if the detach did not succeed, so errors from attempts followed by a
            // successful one are only traced.
            Exception rootException  = null;
            
            // Stays Normal when the database is never found.
            databaseStatus  = SQLDatabaseStatus.Normal;

            SQLDatabase database  = null;
            bool        isSuccess = false;

            try {

                // Makes up to three attempts. Each one looks the database up again, forces
                // single-user mode, ends remaining sessions, changes the state and detaches. The
                // loop stops as soon as the database is not found or the detach succeeded; e.g. if
                // attempt 1 leaves the name listed, attempts 2 and 3 repeat every step.
                for (uint attempt = 1; attempt <= 3; attempt++) {

                    database = GetDatabase(databaseName);
                    
                    if (database != null) {

                        try {

                            // The kill and state-change steps catch all their own failures, record
                            // the first one and let the attempt go on. DetachDatabaseUserAccess
                            // catches only SmoException, so any other exception from it ends the
                            // loop through the outer catch.
                            DetachDatabaseUserAccess(ref rootException, database, databaseName, attempt);
                            DetachDatabaseKillAllProcesses(ref rootException, database, databaseName, attempt);
                            DetachDatabaseChangeState(ref rootException, database, databaseName, attempt);

                            isSuccess = DetachDatabaseExecute(ref rootException, databaseName, attempt);
                        }
                        finally {

                            // Read even when a step threw, so the out parameter reflects the
                            // status of the last database object looked up.
                            databaseStatus = EnumResolver.ResolveStatus(database.Status);
                        }
                    }

                    if (database == null || isSuccess) {
                        break;
                    }
                }
            }
            catch (Exception exc) {

                if (rootException == null) {
                    rootException = exc;
                }

                SyvotoTrace.Tracer.TraceError("SQLServer::AttachDatabase  Exception  {0}  database={1}",
                        exc.ToString(), databaseName);
            }
            finally {

                if (isSuccess) {

                    // Pools are cleared only after a successful detach, so no pooled connection
                    // still points at the removed database.
                    SqlConnection.ClearAllPools();

                    SyvotoTrace.Tracer.TraceInformation("SQLServer::AttachDatabase  Detach successful  database={0}  status={1}",
                        databaseName, databaseStatus.ToString());
                }
                else {

                    if (database == null) {

                        SyvotoTrace.Tracer.TraceWarning("SQLServer::AttachDatabase  NOT FOUND  database={0}", databaseName);
                    }
                    else {
                        SyvotoTrace.Tracer.TraceCritical("SQLServer::AttachDatabase  DETACH FAILED  database={0}", databaseName);
                    }
                }

                // The wrapper is disposed in every outcome, including after an exception.
                if (database != null) {
                    database.Dispose();
                    database = null;
                }
            }

            // A failed detach with no recorded exception, e.g. because the database was not found,
            // returns false instead of throwing.
            if (!isSuccess && rootException != null) {
                throw rootException;
            }

            return isSuccess;
        }

        // *****************************************************************************
        private void DetachDatabaseUserAccess(ref Exception rootException, SQLDatabase database, string databaseName, uint attempt) {

            try {

                // Single-user mode with immediate rollback ends other sessions' open transactions
                // so they cannot hold the database during the detach. Only SmoException is caught
                // here; any other exception propagates to DetachDatabase.
                database.SmoDatabase.UserAccess = DatabaseUserAccess.Single;
                database.SmoDatabase.Alter(TerminationClause.RollbackTransactionsImmediately);
            }
            catch (SmoException smoException) {

                if (rootException == null) {
                    rootException = smoException;
                }

                SyvotoTrace.Tracer.TraceError("SQLServer::DetachDatabaseUserAccess  SmoException  {0}  database={1}  attempt={2}",
                        smoException.ToString(), databaseName, attempt);
            }
        }

        // *****************************************************************************
        private void DetachDatabaseKillAllProcesses(ref Exception rootException, SQLDatabase database, string databaseName, uint attempt) {

            try {
                // Ends every session still connected to the database. A failure is recorded and
                // traced, and the attempt continues.
                m_SmoServer.KillAllProcesses(database.Name);
            }
            catch (Exception exc) {

                if (rootException == null) {
                    rootException = exc;
                }

                SyvotoTrace.Tracer.TraceError("SQLServer::DetachDatabaseKillAllProcesses  Exception  {0}  database={1}  attempt={2}",
                        exc.ToString(), databaseName, attempt);
            }
        }

        // *****************************************************************************
        private void DetachDatabaseChangeState(ref Exception rootException, SQLDatabase database, string databaseName, uint attempt) {

            try {
                // Calls the wrapper's ChangeState with false before the detach. A failure is
                // recorded and traced, and the detach is still tried.
                database.ChangeState(false);
            }
            catch (Exception exc) {

                if (rootException == null) {
                    rootException = exc;
                }

                SyvotoTrace.Tracer.TraceError("SQLServer::DetachDatabaseChangeState  Exception  {0}  database={1}  attempt={2}",
                        exc.ToString(), databaseName, attempt);
            }
        }

        // *****************************************************************************
        private bool DetachDatabaseExecute(ref Exception rootException, string databaseName, uint attempt) {
            
            bool result = default(bool);

            try {

                // The false argument tells SMO not to update statistics before detaching. Success
                // is not taken from this call but from the existence check below.
                m_SmoServer.DetachDatabase(databaseName, false);
            }
            catch (Exception exc) {

                if (rootException == null) {
                    rootException = exc;
                }

                ReportError(exc);
                SyvotoTrace.Tracer.TraceError("SQLServer::DetachDatabaseExecute  Exception  {0}  database={1}  attempt={2}",
                        exc.ToString(), databaseName, attempt);
            }
            finally {

                // A failed lookup is treated as the database still being listed, so it does not
                // count as a successful detach.
                result = !DatabaseExists(databaseName, true);

                if (!result) {

                    SyvotoTrace.Tracer.TraceInformation("SQLServer::DetachDatabaseExecute  DETACH FAILED  database={0} - attempt={1}",
                            databaseName, attempt);
                }
            }

            return result;
        }

        // *****************************************************************************
        public bool DropDatabase(string databaseName) {

            Exception   rootException = null;
            SQLDatabase database      = null;

            bool isSuccess     = false;
            
            try {

                // A missing database skips the drop entirely, leaving isSuccess false with no
                // exception, so the method returns false without throwing.
                database = GetDatabase(databaseName);

                if (database != null) {

                    try {

                        // Drop failures are recorded but not rethrown here. The finally then
                        // decides success by checking that the name is gone, and a failed lookup
                        // counts as still present.
                        database.SmoDatabase.Drop();
                    }
                    catch (SmoException smoException) {

                        rootException = smoException;

                        SyvotoTrace.Tracer.TraceError("SQLServer::DropDatabase  SmoException  {0}  database={1}",
                                smoException.ToString(), databaseName);
                    }
                    catch (Exception exc) {

                        rootException = exc;

                        SyvotoTrace.Tracer.TraceError("SQLServer::DropDatabase  Exception  {0}  database={1}",
                                exc.ToString(), databaseName);
                    }
                    finally {

                        isSuccess = !DatabaseExists(databaseName, true);
                    }
                }
            }
            catch(Exception exc) {

                if (rootException == null) {
                    rootException = exc;
                }

                SyvotoTrace.Tracer.TraceError("SQLServer::DropDatabase  Exception  {0}  database={1}",
                        exc.ToString(), databaseName);
            }
            finally {

                if (isSuccess) {

                    // Pools are cleared after a successful drop so later connections do not reuse
                    // ones opened to the dropped database.
                    SqlConnection.ClearAllPools();

                    SyvotoTrace.Tracer.TraceInformation("SQLServer::DropDatabase  Drop successful  database={0}",
                            databaseName);
                }
                else {

                    if (database == null) {

                        SyvotoTrace.Tracer.TraceWarning("SQLServer::DropDatabase  NOT FOUND  database={0}",
                                databaseName);
                    }
                    else {

                        SyvotoTrace.Tracer.TraceCritical("SQLServer::DropDatabase  DROP FAILED  database={0}",
                                databaseName);
                    }
                }

                if (database != null) {

                    database.Dispose();
                    database = null;
                }
            }
            
            // The recorded exception surfaces only when the drop did not take effect.
            if (!isSuccess && rootException != null) {

                throw rootException;
            }

            return isSuccess;
        }

        // *****************************************************************************
        public string IsDbFileAttached(string mdfFile) {

            string result              = null;
            // Matching is case-insensitive because both sides are lowercased. The path is compared
            // with each data file's FileName in every file group of every database. The result is
            // the name of a matching database, or null when nothing matches or the scan fails.
            string mdfFileToLower      = mdfFile.ToLower();

            try
            {
                using (SQLSysDatabases sysDatabases = new SQLSysDatabases())
                {
                    if (!sysDatabases.IsSysDb(mdfFileToLower))
                    {
                        // Both the server and its database list are refreshed so that databases
                        // attached since the last read are included.
                        m_SmoServer.Refresh();
                        m_SmoServer.Databases.Refresh();
                        
                        foreach (Database database in m_SmoServer.Databases)
                        {
                            foreach (FileGroup fileGroup in database.FileGroups)
                            {
                                foreach (DataFile dataFile in fileGroup.Files)
                                {
                                    if (dataFile.FileName.ToLower() == mdfFileToLower)
                                    {
                                        result = database.Name;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc) {

                ReportError(exc);
                SyvotoTrace.Tracer.TraceError("SQLServer::IsDbFileAttached  Exception  {0}  MDFFile={1}",
                        exc.ToString(), mdfFile);
            }

            return result;
        }

        // *****************************************************************************
        public SQLDatabase GetDatabase(string databaseName) {

            SQLDatabase result = null;

            lock (DatabaseLock) {

                try {

                    // The refresh runs inside the shared lock so the indexer sees the current
                    // server. A name the server does not have yields null and no wrapper.
                    m_SmoServer.Databases.Refresh();

                    Database database = m_SmoServer.Databases[databaseName];

                    if (database != null) {

                        // The wrapper gets a new SQLServer built from this instance's name rather
                        // than this object. It therefore runs on a separate pooled connection with
                        // 2-second timeouts, and gets an empty name if reading Instance failed.
                        result = new SQLDatabase(database, new SQLServer(Instance));
                    }
                }
                catch (Exception exc) {

                    ReportError(exc);
                    SyvotoTrace.Tracer.TraceError("SQLServer::GetDatabase  Exception  {0}  database={1}",
                            exc.ToString(), databaseName);
                }
            }

            return result;
        }

        // *****************************************************************************
        public bool DatabaseExists(string databaseName) {

            // The public form treats a failed lookup as "does not exist". Detach and drop use the
            // private form with true so that a lookup failure is never read as success.
            return DatabaseExists(databaseName, false);
        }

        // *****************************************************************************
        private bool DatabaseExists(string databaseName, bool existsOnError) {

            Database database = null;

            bool result = false;
            lock (DatabaseLock) {

                try {

                    m_SmoServer.Databases.Refresh();
                    // Errors are only traced, not reported, and leave the result at existsOnError.
                    database = m_SmoServer.Databases[databaseName];
                }
                catch (Exception exc) {

                    SyvotoTrace.Tracer.TraceError("SQLServer::DatabaseExists  Exception  {0}  database={1}",
                            exc.ToString(), databaseName);
                    result = existsOnError;
                }
                finally {

                    if (database != null) {

                        result = true;
                    }
                }
            }

            return result;
        }
        
        // *****************************************************************************
        public void Dispose() {

            // Releases only the reference; no SMO connection is closed here. Afterwards
            // CanCreateDatabase returns false, and other members fail on the null field, most of
            // them reporting the error and returning defaults.
            m_SmoServer     = null;
        }
    }
}
