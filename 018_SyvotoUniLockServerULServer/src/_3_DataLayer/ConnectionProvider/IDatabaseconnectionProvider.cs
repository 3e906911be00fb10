using System;
using System.Data.Common;
using System.Data.SqlClient;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider
{
    /// <summary>
    /// Owns the connection lifecycle. Create connections only between Start and Stop.
    /// </summary>
    public interface IDatabaseConnectionProvider
    {
        /// <summary>
        /// Event raised when the connections are being closed.
        /// During this event, a few seconds is available for operations need to be performed before shutdown of the connection happens
        /// </summary>
        event Action ClosingConnections;

        /// <summary>
        /// Stays false until Start has run.
        /// </summary>
        bool IsStarted { get; }
        string DataDbConnectionString { get; }
        string LogDbConnectionString { get; }

        void Start();
        void Stop();
        /// <summary>
        /// Selects the data or log connection string by database type.
        /// </summary>
        DbConnection CreateConnection(DatabaseType databseType);
        /// <summary>
        /// Raises ClosingConnections first, so subscribers can finish work before the close.
        /// </summary>
        void CloseConnections();
        /// <summary>
        /// Joins the errors contained in the SqlException into one string for logging.
        /// </summary>
        string GetSqlExceptionErrors(SqlException exception);
    }
}
