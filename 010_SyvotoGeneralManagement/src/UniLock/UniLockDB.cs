namespace Syvoto.General.Management.UniLock
{
    using Syvoto.General.Management.SqlServer;
    using Microsoft.SqlServer.Management.Smo;
    using System;
    using Microsoft.Data.SqlClient;
    using System.Diagnostics;

    /// <summary>
    /// Contains common information about the UniLock's databases.
    /// </summary>
    public static class UniLockDB
    {
        /// <summary>
        /// NOLOCK keeps the probe from waiting on locks held by the running product; COUNT always
        /// yields one row, so any completed query gives a non-null result.
        /// </summary>
        private const String DataTest = "SELECT COUNT(OID) FROM KPunkter WITH(NOLOCK)";
        private const String LogTest = "SELECT COUNT(ID) FROM LogEntries WITH(NOLOCK)";

        public const String DB_DATANAME = "UnilockData";
        public const String DB_LOGNAME = "UnilockLog";

        private const String TB_CONTROLPOINTS = "KPunkter";
        private const String TB_LOGENTRIES = "LogEntries";

        /// <summary>
        /// Determines whether the specified server is a sql server with the UniLock data database.
        /// </summary>
        /// <param name="Server">The server.</param>
        /// <returns>
        /// 	<c>true</c> if the specified server is database; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsUniLockDb(SQLServer Server)
        {
            // A missing database, an invalid one or one without the control point table all give
            // false; each check runs only when the one before passed.
            SQLDatabase db = Server.GetDatabase(DB_DATANAME);
            bool isValid = db != null;
            if (isValid)
            {
                isValid &= db.IsValid();
                if (isValid)
                {
                    Table table = db.SmoDatabase.Tables[TB_CONTROLPOINTS];
                    isValid &= table != null;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Determines whether the specified server has the UniLock log DB.
        /// </summary>
        /// <param name="Server">The server.</param>
        /// <returns>
        /// 	<c>true</c> if the specified server has the UniLock log DB; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsUniLockLOGDb(SQLServer Server)
        {
            SQLDatabase db = Server.GetDatabase(DB_LOGNAME);
            bool isValid = db != null;
            if (isValid)
            {
                isValid &= db.IsValid();
                if (isValid)
                {
                    Table table = db.SmoDatabase.Tables[TB_LOGENTRIES];
                    isValid &= table != null;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Tests whether a query against the data database returns a result.
        /// </summary>
        /// <returns><c>true</c> if the query returned a result; otherwise, <c>false</c>.</returns>
        public static bool TestQueryDataDb(SQLServer Server)
        {
            // The server's own connection string is reused, with only the catalog replaced, so
            // credentials and options carry over.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Server.ConnectionString);
            builder.InitialCatalog = UniLockDB.DB_DATANAME;
            return ScalarTest(builder.ToString(), DataTest);
        }

        /// <summary>
        /// Tests whether a query against the log database returns a result.
        /// </summary>
        /// <returns><c>true</c> if the query returned a result; otherwise, <c>false</c>.</returns>
        public static bool TestQueryLogDb(SQLServer Server)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(Server.ConnectionString);
            builder.InitialCatalog = UniLockDB.DB_LOGNAME;
            return ScalarTest(builder.ToString(), LogTest);
        }

        /// <summary>
        /// Execute a Sql scalar script.
        /// </summary>
        /// <param name="ConnectionString">The connection string.</param>
        /// <param name="Script">The execution script.</param>
        /// <returns>true if the script returned a result.</returns>
        private static bool ScalarTest(String ConnectionString, String Script)
        {
            // Any exception, from opening the connection or running the query, is traced and
            // reported as false instead of thrown.
            Object result = null;
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand script = new SqlCommand(Script, connection))
                    {
                        script.Connection.Open();
                        result = script.ExecuteScalar();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
            }
            return result != null;
        }

    }
}
