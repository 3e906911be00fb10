using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider
{
    /// <summary>
    /// Hands out connections to the data and log databases of the SQL Server instance named by the
    /// DataInstance registry setting; the connection strings are read again on each Start, so a
    /// changed instance is used after a restart.
    /// </summary>
    public class DatabaseConnectionProvider : IDatabaseConnectionProvider
    {
        private const string DATA_INSTANCE = "DataInstance";

        private readonly IAdminServiceFactory m_AdminServiceFactory;
        private readonly object m_Lock = new object();
        private IDBProviderFactory m_ProviderFactory;

        public DatabaseConnectionProvider(IAdminServiceFactory adminServiceFactory)
        {
            m_AdminServiceFactory = adminServiceFactory;
        }

        public event Action ClosingConnections;

        public bool IsStarted { get; private set; }

        public string DataDbConnectionString { get; private set; }

        public string LogDbConnectionString { get; private set; }

        public void Start()
        {
            lock (m_Lock)
            {
                string dataInstance = m_AdminServiceFactory.GetRegistryAccessHandler().GetRegistrySetting(DATA_INSTANCE);
                IDatabaseServerHandler databaseServer = m_AdminServiceFactory.GetDatabaseServerHandler();

                DataDbConnectionString = databaseServer.GetDataConnectionString(dataInstance);
                LogDbConnectionString = databaseServer.GetLogConnectionString(dataInstance);

                m_ProviderFactory = ProviderFactoryFactory.CreateProviderFactory();
                m_ProviderFactory.SetConnectionStrings(DataDbConnectionString, LogDbConnectionString);

                IsStarted = true;
            }
        }

        public void Stop()
        {
            lock (m_Lock)
            {
                IsStarted = false;
                CloseConnections();
            }
        }

        /// <summary>
        /// A new, closed connection; the caller opens and disposes it.
        /// </summary>
        public DbConnection CreateConnection(DatabaseType databseType)
        {
            IDBProviderFactory providerFactory = m_ProviderFactory;
            if (providerFactory == null)
                throw new InvalidOperationException("DatabaseConnectionProvider::CreateConnection - the provider is not started");

            return providerFactory.CreateConnection(databseType);
        }

        /// <summary>
        /// Tells the data layer to let go of its connections and empties the connection pools, so
        /// the databases can be detached or replaced.
        /// </summary>
        public void CloseConnections()
        {
            try
            {
                ClosingConnections?.Invoke();
                SqlConnection.ClearAllPools();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseConnectionProvider::CloseConnections  Exception  {0}", ex.ToString());
            }
        }

        public string GetSqlExceptionErrors(SqlException exception)
        {
            var errors = new StringBuilder();
            if (exception?.Errors == null)
                return errors.ToString();

            foreach (SqlError error in exception.Errors)
            {
                errors.AppendFormat("[Number={0} Class={1} State={2} Server={3} Procedure={4} Line={5} Message={6}]",
                    error.Number, error.Class, error.State, error.Server, error.Procedure, error.LineNumber, error.Message);
            }

            return errors.ToString();
        }
    }
}
