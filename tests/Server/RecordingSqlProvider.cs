/*
 * Stands in for the server's database connection provider so data-layer code runs with no SQL
 * Server. Every connection it creates hands out commands that append their CommandText to the list
 * the test passed in. ExecuteScalar returns the fixed scalar value. Readers come from a DataTable
 * chosen by the optional rows function, or an empty table. ExecuteNonQuery also records the id of
 * the ambient System.Transactions transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's data-layer connections with no SQL Server behind them: each command's text is recorded,
    /// every query finds no rows (or the rows that rows answers for its text) and every scalar (a count) gives the value set here.
    /// </summary>
    internal class RecordingSqlProvider : IDatabaseConnectionProvider
    {
        /// <summary>
        /// Shared with the test, which reads the recorded statements from it afterwards.
        /// </summary>
        private readonly List<string> m_Sql;
        private readonly object m_Scalar;
        /// <summary>
        /// Given a command's text, returns the rows to answer with. When it is null, every query
        /// returns an empty table.
        /// </summary>
        private readonly Func<string, DataTable> m_Rows;
        /// <summary>The ambient transaction's id, or null, for each statement sent to ExecuteNonQuery.</summary>
        public List<string> Transactions { get; } = new List<string>();
        public RecordingSqlProvider(List<string> sql, object scalar, Func<string, DataTable> rows = null) { m_Sql = sql; m_Scalar = scalar; m_Rows = rows; }
        /// <summary>
        /// The accessors store nothing, so handlers are never kept and never called.
        /// </summary>
        public event Action ClosingConnections { add { } remove { } }
        public bool IsStarted => true;
        public string DataDbConnectionString => string.Empty;
        public string LogDbConnectionString => string.Empty;
        public void Start() { }
        public void Stop() { }
        /// <summary>
        /// Every call returns a new Connection, whatever database type is asked for.
        /// </summary>
        public DbConnection CreateConnection(DatabaseType databseType) => new Connection(this);
        public void CloseConnections() { }
        public string GetSqlExceptionErrors(SqlException exception) => string.Empty;

        private class Connection : DbConnection
        {
            private readonly RecordingSqlProvider m_Provider;
            /// <summary>
            /// Open and Close only switch this state; nothing is connected.
            /// </summary>
            private ConnectionState m_State;
            public Connection(RecordingSqlProvider provider) { m_Provider = provider; }
            public override string ConnectionString { get; set; }
            public override string Database => string.Empty;
            public override string DataSource => string.Empty;
            public override string ServerVersion => string.Empty;
            public override ConnectionState State => m_State;
            public override void ChangeDatabase(string databaseName) { }
            public override void Close() { m_State = ConnectionState.Closed; }
            public override void Open() { m_State = ConnectionState.Open; }
            /// <summary>
            /// Explicit transactions throw, so only transactions from a TransactionScope can be
            /// observed, through Transactions.
            /// </summary>
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
            protected override DbCommand CreateDbCommand() => new Command(m_Provider) { Connection = this };
        }

        private class Command : DbCommand
        {
            private readonly RecordingSqlProvider m_Provider;
            public Command(RecordingSqlProvider provider) { m_Provider = provider; }
            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbParameterCollection DbParameterCollection => null;
            protected override DbTransaction DbTransaction { get; set; }
            public override void Cancel() { }
            /// <summary>
            /// Records the text and the ambient transaction's LocalIdentifier, or null with no
            /// scope. It always reports one affected row.
            /// </summary>
            public override int ExecuteNonQuery() { m_Provider.m_Sql.Add(CommandText); m_Provider.Transactions.Add(System.Transactions.Transaction.Current?.TransactionInformation.LocalIdentifier); return 1; }
            public override object ExecuteScalar() { m_Provider.m_Sql.Add(CommandText); return m_Provider.m_Scalar; }
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => throw new NotSupportedException();
            /// <summary>
            /// The text is recorded before the reader is built. A rows function that returns null
            /// falls back to an empty table.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { m_Provider.m_Sql.Add(CommandText); return (m_Provider.m_Rows?.Invoke(CommandText) ?? new DataTable()).CreateDataReader(); }
        }
    }
}
