/*
 * Gives MSSQL repositories shared helpers that run SQL through connections from an injected
 * connection provider and build SELECT, INSERT, UPDATE and DELETE text from format templates. Each
 * Execute method first checks that the provider is started. It then opens a fresh connection for
 * the given DatabaseType, runs the command, and reports the outcome as a UniLockDBResult instead
 * of throwing, tracing any exception with the caller's context text. The script builders return
 * plain SQL strings that derived classes feed to ExecuteNonQuery, ExecuteReader or ExecuteScalar;
 * DeleteBaseTypeObjects and GetNextOid combine building and running in one call. Between calls the
 * class keeps only the provider and a transaction scope factory.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;

#endregion

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    /// <summary>
    /// Every executor returns UniLockDBResult.Error on failure and stores the caught exception in
    /// its Exception property; the not-started path returns Error without setting Exception.
    /// </summary>
    public abstract class DataRepositoryMssqlBase : IDataRepositoryBase
    {
        /// <summary>
        /// Templates are filled with String.Format, and the WHERE and ORDER BY templates take a
        /// finished statement as {0}, so they can be applied one after another: "SELECT * FROM T"
        /// becomes "SELECT * FROM T WHERE OID &gt; 5" and then "SELECT * FROM T WHERE OID &gt; 5
        /// ORDER BY Navn".
        /// </summary>
        protected const string SQL_SELECT_SCRIPT = "SELECT {0} FROM {1}";
        protected const string SQL_UPDATE_SCRIPT = "UPDATE {0} SET {1}";
        protected const string SQL_INSERT_SCRIPT = "INSERT INTO {0} ({1}) VALUES ({2})";
        protected const string SQL_DELETE_SCRIPT = "DELETE FROM {0}";
        protected const string SQL_WHERE_CLAUSE = "{0} WHERE {1}";
        protected const string SQL_ORDER_BY = "{0} ORDER BY {1}";
        protected const string SQL_TOP_SCRIPT = "SELECT TOP 1 * FROM {0}";
        /// <summary>
        /// Filled by GetNextOid; {1} is the base value, so only OIDs above it count toward the
        /// maximum.
        /// </summary>
        protected const string SQL_MAX_OID_SCRIPT = "SELECT MAX(OID) FROM {0} WHERE OID > {1}";

        protected DataRepositoryMssqlBase(IDatabaseConnectionProvider databaseConnectionProvider)
        {
            DatabaseConnectionProvider = databaseConnectionProvider;
            // The factory is created here rather than passed in, so each repository instance gets
            // its own.
            TransactionScopeFactory = new TransactionScopeFactory();
        }

        /// <summary>
        /// Every executor checks IsStarted on this provider before it creates a connection.
        /// </summary>
        protected IDatabaseConnectionProvider DatabaseConnectionProvider { get; }

        protected ITransactionScopeFactory TransactionScopeFactory { get; }

        #region ExecuteReader

        /// <summary>
        /// Wraps the text in a SqlCommand that is disposed when this call returns; the reader is
        /// usable only inside readerAction.
        /// </summary>
        protected UniLockDBResult ExecuteReader<TResult>(DatabaseType databaseType, string sql, string traceExInfo,
            Func<DbDataReader, TResult> readerAction, out TResult result)
        {
            using (var sqlCommand = new SqlCommand(sql))
            {
                return ExecuteReader(databaseType, sqlCommand, traceExInfo, readerAction, out result);
            }
        }

        /// <summary>
        /// Hands the open reader to readerAction and stores its return value in result; the reader
        /// and connection are disposed before this method returns, so readerAction must copy data
        /// out rather than keep the reader. The caller still owns dbCommand, and its Connection is
        /// left pointing at the closed connection.
        /// </summary>
        protected UniLockDBResult ExecuteReader<TResult>(DatabaseType databaseType, DbCommand dbCommand,
            string traceExInfo, Func<DbDataReader, TResult> readerAction, out TResult result)
        {
            var returnResult = UniLockDBResult.OK;
            // result stays default(TResult) on every failure path, so callers must check the
            // returned status before using it.
            result = default(TResult);

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                using (var connection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    connection.Open();
                    dbCommand.Connection = connection;
                    // Both reader overloads use a fixed 60-second timeout, while ExecuteScalar and
                    // ExecuteNonQuery let the caller choose one.
                    dbCommand.CommandTimeout = 60;
                    // With CloseConnection, disposing the reader also closes the connection, and
                    // the outer using disposes it again in every case, including when readerAction
                    // throws.
                    using (var reader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        result = readerAction(reader);
                    }
                }
            }
            catch (SqlException ex)
            {
                // SqlException is caught first so the server error list from GetSqlExceptionErrors
                // is traced with it; any other exception, including one thrown by readerAction,
                // takes the general branch below.
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(
                    "DataManipulatorMssqlBase::ExecuteReader  SqlException  {0}  TraceExInfo: {1}  Errors: {2}",
                    ex.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(ex));
            }
            catch (Exception ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataManipulatorMssqlBase::ExecuteReader  Exception  {0}  TraceExInfo: {1}",
                    ex.ToString(), traceExInfo);
            }

            return returnResult;
        }

        /// <summary>
        /// On success the caller owns the returned reader and must close it, for example with
        /// CloseReader, which also closes its connection.
        /// </summary>
        protected UniLockDBResult ExecuteReader(out DbDataReader reader, DatabaseType databaseType, string sql,
            string traceExInfo = null)
        {
            using (var sqlCommand = new SqlCommand(sql))
            {
                return ExecuteReader(out reader, databaseType, sqlCommand, traceExInfo);
            }
        }

        /// <summary>
        /// On success the open connection lives on inside reader; on any failure reader is null.
        /// </summary>
        protected UniLockDBResult ExecuteReader(out DbDataReader reader, DatabaseType databaseType, DbCommand dbCommand,
            string traceExInfo)
        {
            var returnResult = UniLockDBResult.OK;
            reader = null;
            DbConnection connection = null;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                connection = DatabaseConnectionProvider.CreateConnection(databaseType);
                connection.Open();
                dbCommand.Connection = connection;
                dbCommand.CommandTimeout = 60;
                reader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection);
                // Clearing the local hands ownership of the connection to the reader, so the
                // finally block disposes it only when opening or executing failed.
                connection = null;
            }
            catch (SqlException ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(
                    DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2,
                        ex.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(ex)));
            }
            catch (Exception ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2,
                    ex.ToString(), traceExInfo));
            }
            finally
            {
                // On the not-started path connection is still null, so nothing is disposed.
                connection?.Dispose();
            }

            return returnResult;
        }

        #endregion

        #region ExecuteScalar

        /// <summary>
        /// Returns the first column of the first row in result; per ADO.NET that is null when no
        /// row comes back and DBNull.Value when the column is NULL, and result is also null on
        /// every error path.
        /// </summary>
        protected UniLockDBResult ExecuteScalar(out object result, DatabaseType databaseType, string sql,
            string traceExInfo = null, int timeoutSeconds = -1)
        {
            var returnResult = UniLockDBResult.OK;
            result = null;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                using (var connection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    connection.Open();
                    using (var cmd = connection.CreateCommand())
                    {
                        // A timeoutSeconds of zero or less, including the default -1, keeps the
                        // command's default timeout.
                        if (timeoutSeconds > 0)
                        {
                            cmd.CommandTimeout = timeoutSeconds;
                        }

                        cmd.CommandText = sql;
                        result = cmd.ExecuteScalar();
                    }
                }
            }
            catch (SqlException ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format(
                    "SqlException  {0}   TraceExInfo: {1}   Errors: {2}",
                    ex, traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(ex)));
            }
            catch (Exception ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("Exception  {0}   TraceExInfo: {1}", ex,
                    traceExInfo));
            }

            return returnResult;
        }

        #endregion

        #region ExecuteNonQuery

        /// <summary>
        /// rowsAffected is whatever the command's ExecuteNonQuery reports, and it stays 0 on the
        /// error and not-started paths.
        /// </summary>
        protected UniLockDBResult ExecuteNonQuery(out int rowsAffected, DatabaseType databaseType, string sql,
            string traceExInfo, uint timeout = 0)
        {
            var returnResult = UniLockDBResult.OK;
            rowsAffected = 0;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                using (var connection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    connection.Open();
                    using (var cmd = connection.CreateCommand())
                    {
                        // A timeout of 0 keeps the command's default; a positive value is cast to
                        // int for CommandTimeout.
                        if (timeout > 0)
                        {
                            cmd.CommandTimeout = (int) timeout;
                        }

                        cmd.CommandText = sql;
                        rowsAffected = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format(
                    "SqlException  {0}   TraceExInfo: {1}   Errors: {2}",
                    ex, traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(ex)));
            }
            catch (Exception ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("Exception  {0}   TraceExInfo: {1}", ex,
                    traceExInfo));
            }

            return returnResult;
        }

        #endregion

        /// <summary>
        /// Accepts null. Close runs before Dispose, and for readers from the out-reader
        /// ExecuteReader, closing also closes their connection because of
        /// CommandBehavior.CloseConnection.
        /// </summary>
        protected void CloseReader(DbDataReader reader)
        {
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    reader.Close();
                }

                reader.Dispose();
            }
        }

        #region Generelle metoder

        /// <summary>
        /// Runs the DELETE and discards the row count. A null or empty whereClause deletes every
        /// row of the table.
        /// </summary>
        protected UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause)
        {
            var returnResult = UniLockDBResult.OK;

            try
            {
                // Builds the same text as CreateDeleteScript.
                var sql = String.Format(SQL_DELETE_SCRIPT, tableName);
                if (!string.IsNullOrEmpty(whereClause))
                {
                    sql = String.Format(SQL_WHERE_CLAUSE, sql, whereClause);
                }

                int rowsAffected;
                returnResult = ExecuteNonQuery(out rowsAffected, databaseType, sql,
                    DebugInfo.GetMethodInfo("TableName: {0}  WhereClause: {1}", false, 2, tableName, whereClause));
            }
            catch (Exception ex)
            {
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.Message));
            }

            return returnResult;
        }

        /// <summary>
        /// An equality condition is built only when both field and value are given; if either is
        /// missing, whereClause stays null and the call below deletes the whole table.
        /// </summary>
        protected UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName,
            string identificationField, object identificationValue)
        {
            string whereClause = null;
            if (!string.IsNullOrEmpty(identificationField) && identificationValue != null)
            {
                whereClause = SqlCompareCondition.Equals(identificationField, identificationValue).ToString();
            }

            return DeleteBaseTypeObjects(databaseType, tableName, whereClause);
        }

        /// <summary>
        /// Resolves the table name through UTDatabase.TableNameFromType and selects all columns.
        /// </summary>
        protected string CreateSelectScript(UniLockObjectType objectType, string whereClause, string orderBy)
        {
            return CreateSelectScript(UTDatabase.TableNameFromType(objectType), whereClause, orderBy);
        }

        protected string CreateSelectScript(string tableName, string whereClause, string orderBy)
        {
            return CreateSelectScript(tableName, whereClause, orderBy, "*");
        }

        /// <summary>
        /// Field names are joined with ", ", so ("KPunkter", "OID &gt; 5", "Navn", "OID", "Navn")
        /// gives "SELECT OID, Navn FROM KPunkter WHERE OID &gt; 5 ORDER BY Navn". whereClause and
        /// orderBy are inserted verbatim, and a null or empty one is left out.
        /// </summary>
        protected string CreateSelectScript(string tableName, string whereClause, string orderBy,
            params string[] fieldNames)
        {
            var sql = String.Format(SQL_SELECT_SCRIPT, (string.Join(", ", fieldNames)), tableName);
            if (!String.IsNullOrEmpty(whereClause))
            {
                sql = String.Format(SQL_WHERE_CLAUSE, sql, whereClause);
            }

            if (!String.IsNullOrEmpty(orderBy))
            {
                sql = String.Format(SQL_ORDER_BY, sql, orderBy);
            }

            return sql;
        }

        /// <summary>
        /// Returns a column name for ORDER BY, or null, which CreateSelectScript treats as no
        /// ordering.
        /// </summary>
        protected string CreateDefaultOrderBy(UniLockObjectType objectType, string whereClause)
        {
            switch (GetTypeCategory(objectType))
            {
                case UnilockObjectTypeCategory.CA:
                    return "Navn";

                case UnilockObjectTypeCategory.ConfigItem:
                    // For ConfigItem the result is "Navn" only when a filter is given; otherwise
                    // execution falls through to null.
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        return "Navn";
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Each pair becomes Key=FormatValue(Value), comma-separated in dictionary enumeration
        /// order, and keys are used as column names as given. An empty dictionary makes Remove(-1,
        /// 1) throw ArgumentOutOfRangeException, which is not caught here. A null whereClause
        /// produces an UPDATE of every row.
        /// </summary>
        protected string CreateUpdateScript(string tableName, IDictionary<string, object> nameValueList,
            string whereClause)
        {
            var values = new StringBuilder();
            foreach (var nameValue in nameValueList)
            {
                values.AppendFormat("{0}={1},", nameValue.Key, FormatValue(nameValue.Value));
            }
            // Remove the last comma
            values.Remove(values.Length - 1, 1);

            var sql = String.Format(SQL_UPDATE_SCRIPT, tableName, values);
            if (!String.IsNullOrEmpty(whereClause))
            {
                return String.Format(SQL_WHERE_CLAUSE, sql, whereClause);
            }

            return sql;
        }

        /// <summary>
        /// Fields and values come from one pass over the same enumeration, so the i-th column
        /// always lines up with the i-th value. An empty dictionary throws on the comma removal, as
        /// in CreateUpdateScript.
        /// </summary>
        protected string CreateInsertScript(string tableName, IDictionary<string, object> nameValueList)
        {
            var fields = new StringBuilder();
            var values = new StringBuilder();

            foreach (var nameValue in nameValueList)
            {
                fields.AppendFormat("{0},", nameValue.Key);
                values.AppendFormat("{0},", FormatValue(nameValue.Value));
            }

            // Remove the last comma
            fields.Remove(fields.Length - 1, 1);
            values.Remove(values.Length - 1, 1);

            return String.Format(SQL_INSERT_SCRIPT, tableName, fields, values);
        }

        /// <summary>
        /// Returns text only; DeleteBaseTypeObjects builds the same statement and also runs it.
        /// </summary>
        protected string CreateDeleteScript(string tableName, string whereClause)
        {
            var sql = String.Format(SQL_DELETE_SCRIPT, tableName);
            if (!String.IsNullOrEmpty(whereClause))
            {
                sql = String.Format(SQL_WHERE_CLAUSE, sql, whereClause);
            }

            return sql;
        }

        /// <summary>
        /// Simple (OID lists and lookups), BaseType (loads) and UnilockClass (deletes) are one
        /// category: the object types whose table (UTDatabase.TableNameFromType) holds rows of a
        /// dbBaseTypeDOM class, so each row has an OID and a Navn. SpecializedDomType: the types whose
        /// rows are found by other columns than their OID. The types with an Entity Framework table
        /// (timetables, localities, operators ...) are not categorized; their repositories serve them.
        /// </summary>
        protected UnilockObjectTypeCategory GetTypeCategory(UniLockObjectType objectType)
        {
            // This switch yields only three results: GeneralDOM for the eighteen types listed
            // first, SpecializedDomType for the next four, and NotCategorized for every other
            // value.
            switch (objectType)
            {
                case UniLockObjectType.KPunkt:
                case UniLockObjectType.LogOpsaetning:
                case UniLockObjectType.ForholdsOrdre:
                case UniLockObjectType.UndtagelsesPeriode:
                case UniLockObjectType.Person:
                case UniLockObjectType.PersonGruppe:
                case UniLockObjectType.Afdeling:
                case UniLockObjectType.Billede:
                case UniLockObjectType.DASGruppe:
                case UniLockObjectType.AlarmOpsaetning:
                case UniLockObjectType.KPunktAlarmSetup:
                case UniLockObjectType.IDCard:
                case UniLockObjectType.VideoServer:
                case UniLockObjectType.DataExchangeExternalResource:
                case UniLockObjectType.Area:
                case UniLockObjectType.AutoBackupSettings:
                case UniLockObjectType.BackupSettings:
                case UniLockObjectType.IndstillingsOmgivelse:
                    return UnilockObjectTypeCategory.GeneralDOM;

                case UniLockObjectType.PersonGroupMembership:
                case UniLockObjectType.GyldighedsPeriode:
                case UniLockObjectType.EffektivAdgangsRettighed:
                case UniLockObjectType.LokalitetsNummer:
                    return UnilockObjectTypeCategory.SpecializedDomType;

                default:
                    return UnilockObjectTypeCategory.NotCategorized;
            }
        }

        /// <summary>
        /// The categorisation of another version (certificate, CA and configuration types this
        /// program has no tables for); nothing calls it.
        /// </summary>
        protected UnilockObjectTypeCategory GetOtherVersionTypeCategory(UniLockObjectType objectType)
        {
            // Maps the listed types to CA, ConfigItem or Generic, and every other value to
            // UnknownOrDefault.
            switch (objectType)
            {
                // CA
                case UniLockObjectType.Certificate:
                case UniLockObjectType.CertificateAuthority:
                case UniLockObjectType.CrlTimetableEntry:
                case UniLockObjectType.CrlSetup:
                case UniLockObjectType.CAProcedureVariables:
                case UniLockObjectType.LogClearCommand:
                case UniLockObjectType.PropertyItem:
                case UniLockObjectType.ServiceCommand:
                case UniLockObjectType.ServerStatus:
                case UniLockObjectType.UTGeneralCSR:
                case UniLockObjectType.UTGeneralDNRdn:
                case UniLockObjectType.UTGeneralDNRdnPart:
                case UniLockObjectType.UTGeneralDNs:
                case UniLockObjectType.UTGeneralIP:
                case UniLockObjectType.UTGeneralIPs:
                case UniLockObjectType.UTPKCS10Certificate:
                case UniLockObjectType.UTPKCS10CertificateRequest:
                case UniLockObjectType.UTPKCS10Certificates:
                case UniLockObjectType.UTPKCS10CertificateRequests:
                case UniLockObjectType.UTPKCS8:
                case UniLockObjectType.X509Certificate:
                case UniLockObjectType.X509Certificates:
                case UniLockObjectType.Settings:
                case UniLockObjectType.Configuration:
                case UniLockObjectType.Wizard:
                case UniLockObjectType.ActiveSever:
                case UniLockObjectType.Door:
                case UniLockObjectType.GateWay:
                case UniLockObjectType.SecurityTimetable:
                case UniLockObjectType.SpecialDaysCalendarEntry:
                case UniLockObjectType.Nogle:
                    return UnilockObjectTypeCategory.CA;

                case UniLockObjectType.TransactionLog:
                case UniLockObjectType.TimetableEntry:
                case UniLockObjectType.CardPersonMapping:
                case UniLockObjectType.PinPersonMapping:
                    return UnilockObjectTypeCategory.ConfigItem;

                case UniLockObjectType.CardPersonMappings:
                case UniLockObjectType.Gateways:
                case UniLockObjectType.SecurityTimetables:
                case UniLockObjectType.SpecialDaysCalendarEntries:
                case UniLockObjectType.Noegles:
                case UniLockObjectType.ControlPoints:
                case UniLockObjectType.EffektivePersonTilhoerer:
                case UniLockObjectType.EffektiveSecurityTimetables:
                case UniLockObjectType.DelayedOpeningStatuses:
                case UniLockObjectType.LogConfigs:
                case UniLockObjectType.ClipboardItems:
                case UniLockObjectType.DefaultEntryRights:
                case UniLockObjectType.DefaultExitRights:
                case UniLockObjectType.GroupDoorAccessRights:
                case UniLockObjectType.OperationLog:
                case UniLockObjectType.PCList:
                case UniLockObjectType.Pool:
                case UniLockObjectType.PersonGroups:
                case UniLockObjectType.PersonInDoorGroup:
                case UniLockObjectType.PersonDoorAccessRights:
                case UniLockObjectType.PinPersonMappings:
                case UniLockObjectType.RelationSetup:
                case UniLockObjectType.Reports:
                    return UnilockObjectTypeCategory.Generic;

                default:
                    return UnilockObjectTypeCategory.UnknownOrDefault;
            }
        }


        /// <summary>
        /// Reads MAX(OID) above baseOid from tableName in the UniLock database and adds one. For
        /// example, baseOid 1000 with a maximum of 1005 gives 1006, and when no OID exceeds 1000,
        /// MAX is NULL and the result is 1001.
        /// </summary>
        protected UniLockDBResult GetNextOid(out long oid, string tableName, long baseOid)
        {
            var returnResult = UniLockDBResult.OK;
            oid = 0;

            try
            {
                try
                {
                    var sql = String.Format(SQL_MAX_OID_SCRIPT, tableName, baseOid);

                    object result;
                    var scalarResult = ExecuteScalar(out result, DatabaseType.UniLock, sql, string.Empty);
                    // MAX always returns one row, so result is null only on ExecuteScalar's error
                    // or not-started paths; that status is returned with oid 0.
                    if (result == null)
                    {
                        return scalarResult;
                    }

                    // DBNull means no row passed the WHERE, so oid stays 0 and is replaced by
                    // baseOid below. Convert.ToUInt32 throws OverflowException for a maximum
                    // outside the uint range, and the inner catch handles it.
                    if (!(result is DBNull))
                    {
                        oid = Convert.ToUInt32(result);
                    }

                    if (oid == 0)
                    {
                        oid = baseOid;
                    }

                    oid = oid + 1;
                }
                catch (Exception ex)
                {
                    // Falls back to baseOid + 1 and keeps the OK status while recording the
                    // exception, so callers see success.
                    returnResult.Exception = ex;
                    oid = baseOid + 1;
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception 1  {0}", false, 2, ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Reached only if the inner catch block itself throws.
                returnResult = UniLockDBResult.Error;
                returnResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception 2  {0}", false, 2, ex.Message));
            }

            return returnResult;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Doubles single quotes in strings, turning O'Hara into O''Hara, before passing the value
        /// to SqlFormatting.FormatValue; values of other types pass through unchanged.
        /// </summary>
        private static string FormatValue(object value)
        {
            var stringValue = value as String;
            if (stringValue != null)
            {
                value = stringValue.Replace("'", "''");
            }

            return SqlFormatting.FormatValue(value);
        }

        #endregion
    }
}
