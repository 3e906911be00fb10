/*
 * Picks an ADO.NET provider factory from the "ADONET_PROVIDER" app setting and supplies the SQL
 * Server implementation of IDBProviderFactory. CreateProviderFactory reads the setting, falls back
 * to MSSQL when it is null or empty, and maps the id to a factory class. The SQL Server factory
 * keeps a data and a log connection string, set through SetConnectionStrings, and builds every
 * SqlConnection from the one that matches the requested database type, so the strings must be set
 * before connections are created.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer
{
    /// <summary>
    /// Ein Factory für die Erzeugung von DBProvider
    /// </summary>
    public static class ProviderFactoryFactory
    {
        private const string DATAPROVIDER_MSSQL = "MSSQL";
        private const string DATAPROVIDER_ORACLE = "ORACLE";
        private const string DATAPROVIDER_MYSQL = "MYSQL";
        /// <summary>
        /// Name of the app setting whose value selects the provider; its value is compared against
        /// the three ids above.
        /// </summary>
        private const string DATAPROVIDER_KEY = "ADONET_PROVIDER";

        public static IDBProviderFactory CreateProviderFactory()
        {
            // Stays null when the configured id matches none of the cases below.
            IDBProviderFactory provider = null;

            // Lesen des Providers aus der Config
            string dataProviderId = ConfigUtils.GetStringValueFromAppSetting(DATAPROVIDER_KEY);
            // Anhand des Providers das DBProviderFactory erzeugen 
            if (string.IsNullOrEmpty(dataProviderId))
            {
                dataProviderId = DATAPROVIDER_MSSQL;
            }
            // The match is exact and case-sensitive, so a configured value of "mssql" or "MSSQL "
            // matches no case, leaves provider null and leads to the error trace below.
            switch (dataProviderId)
            {
                case DATAPROVIDER_MSSQL:
                    provider = new SQLDBProviderFactory();
                    break;
                case DATAPROVIDER_ORACLE:
                    provider = new OracleDBProviderFactory();
                    break;
                case DATAPROVIDER_MYSQL:
                    provider = new MySQLDBProviderFactory();
                    break;
            }

            // An unrecognised id is only traced, not thrown, so the caller receives null and has
            // to handle that case itself.
            if (provider == null)
            {
                SyvotoTrace.Tracer.TraceData(
                    System.Diagnostics.TraceEventType.Error,
                    0,
                    ULServerStringResources.DataService_GENERAL_Trace2);
            }

            return provider;
        }
    }

    /// <summary>
    /// Provider für das Arbeiten mit dem SQL Server
    /// </summary>
    class SQLDBProviderFactory : IDBProviderFactory
    {
        #region IDBProviderFactory Member
        
        /// <summary>
        /// Both strings stay null until SetConnectionStrings runs, so a connection created before
        /// that call has no connection string.
        /// </summary>
        string _connectStr_DataDB = null;
        string _connectStr_LogDB  = null;

        void IDBProviderFactory.SetConnectionStrings(string connectStr_DataDB, string connectStr_LogDB)
        {
            _connectStr_DataDB = connectStr_DataDB;
            _connectStr_LogDB  = connectStr_LogDB;
        }

        /// <summary>
        /// DataDB uses the data string and LogDB uses the log string; any other DatabaseType value
        /// returns null. Each call returns a new connection that the SqlConnection constructor does
        /// not open, so opening and disposing it is left to the caller.
        /// </summary>
        DbConnection IDBProviderFactory.CreateConnection(DatabaseType dbType)
        {
            if (dbType == DatabaseType.DataDB)
            {
                return new SqlConnection(_connectStr_DataDB);
            }
            else if (dbType == DatabaseType.LogDB)
            {
                return new SqlConnection(_connectStr_LogDB);
            }
            return null;
        }


        /// <summary>
        /// Adapters and parameters carry no connection string, so these two members work before or
        /// after SetConnectionStrings.
        /// </summary>
        DbDataAdapter IDBProviderFactory.CreateDataAdapter()
        {
            return new SqlDataAdapter();
        }

        DbParameter IDBProviderFactory.CreateParameter()
        {
            return new SqlParameter();
        }

        #endregion
    }

    class OracleDBProviderFactory : IDBProviderFactory
    {
        public OracleDBProviderFactory() { }

        #region IDBProviderFactory Member

        void IDBProviderFactory.SetConnectionStrings(string connectStr_DataDB, string connectStr_LogDB)
        {
            throw new NotImplementedException("Oracle ADO.NET dataprovider not supported");
        }

        DbConnection IDBProviderFactory.CreateConnection(DatabaseType dbType)
        {
            throw new NotImplementedException("Oracle ADO.NET dataprovider not supported");
        }

        DbDataAdapter IDBProviderFactory.CreateDataAdapter()
        {
            throw new NotImplementedException("Oracle ADO.NET dataprovider not supported");
        }

        DbParameter IDBProviderFactory.CreateParameter()
        {
            throw new NotImplementedException("Oracle ADO.NET dataprovider not supported");
        }

        #endregion
    }

    class MySQLDBProviderFactory : IDBProviderFactory
    {
        public MySQLDBProviderFactory() { }

        #region IDBProviderFactory Member

        void IDBProviderFactory.SetConnectionStrings(string connectStr_DataDB, string connectStr_LogDB)
        {
            throw new NotImplementedException("MySQL ADO.NET dataprovider not supported");
        }


        DbConnection IDBProviderFactory.CreateConnection(DatabaseType dbType)
        {
            throw new NotImplementedException("MySQL ADO.NET dataprovider not supported");
        }

        DbDataAdapter IDBProviderFactory.CreateDataAdapter()
        {
            throw new NotImplementedException("MySQL ADO.NET dataprovider not supported");
        }

        DbParameter IDBProviderFactory.CreateParameter()
        {
            throw new NotImplementedException("MySQL ADO.NET dataprovider not supported");
        }

        #endregion
    }
}
