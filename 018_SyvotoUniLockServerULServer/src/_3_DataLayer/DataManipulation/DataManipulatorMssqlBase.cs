/*
 * Base class for MSSQL data manipulators. Each execute method opens its own connection from the
 * injected connection provider, runs raw SQL text as a reader, scalar or non-query, and converts
 * any exception into an Error result. That result carries the exception, and a trace line is
 * written that includes the caller's traceExInfo. Every execute method first checks that the
 * provider is started and returns Error without tracing if it is not. The script builders compose
 * SELECT, UPDATE, INSERT and DELETE text from table names, formatted values and caller-supplied
 * WHERE and ORDER BY strings, which the execute methods then run. GetNextOid combines both to
 * derive the next OID above a base.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Reflection;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.BaseTypes;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Utilities;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    /// <summary>
    /// Abstract class with base method and common properties to be used when inheriting from
    /// MSSQL basesd implementation of iDataManipulationBase
    /// </summary>
    public abstract class DataManipulatorMssqlBase : IDataManipulatorBase
    {
        #region SQL Script Constants
        protected const string SQL_SELECT_SCRIPT = "SELECT {0} FROM {1}";
        protected const string SQL_UPDATE_SCRIPT = "UPDATE {0} SET {1}";
        protected const string SQL_INSERT_SCRIPT = "INSERT INTO {0} ({1}) VALUES ({2})";
        protected const string SQL_DELETE_SCRIPT = "DELETE FROM {0}";
        /// <summary>
        /// The {0} slot takes an already built statement, so WHERE and ORDER BY are added by
        /// wrapping, e.g. "SELECT * FROM Doors" becomes "SELECT * FROM Doors WHERE OID=5".
        /// </summary>
        protected const string SQL_WHERE_CLAUSE = "{0} WHERE {1}";
        protected const string SQL_ORDER_BY = "{0} ORDER BY {1}";
        protected const string SQL_TOP_SCRIPT = "SELECT TOP 1 * FROM {0}";
        /// <summary>
        /// Used by GetNextOid; the WHERE limits the maximum to OIDs above the given base, so rows
        /// at or below it are ignored.
        /// </summary>
        protected const string SQL_MAX_OID_SCRIPT = "SELECT MAX(OID) FROM {0} WHERE OID > {1}";
        protected const string SQL_AND = " AND ";
        protected const string NULL_VALUE = "null";
        #endregion

        #region CLASS CONSTRUCTORS
        protected DataManipulatorMssqlBase(IDatabaseConnectionProvider databaseConnectionProvider)
        {
            DatabaseConnectionProvider = databaseConnectionProvider;
            // The transaction scope factory is created here rather than passed in, so every
            // subclass gets the same concrete factory.
            TransactionScopeFactory = new Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes.TransactionScopeFactory();
        }
        #endregion

        #region PROPERTIES
        protected IDatabaseConnectionProvider DatabaseConnectionProvider { get; private set; }
        protected ITransactionScopeFactory TransactionScopeFactory { get; private set; }
        #endregion

        #region method ExecuteReader
        /// <summary>
        /// Executes a reader for specified sql, using the MSSQL wrapper object
        /// </summary>

        /// <typeparam name="TResult">Base Generic Type for return value</typeparam>
        /// <param name="sql">SQL Script Text</param>
        /// <param name="traceExInfo">Text, which will be prefixed when logging errors</param>
        /// <param name="readerAction">The action delegate to do on the result set</param>
        /// <param name="result">The typed result determined by the readerAction delegate</param>
        /// <returns>UniLockDBResult</returns>
        protected UniLockDBResult ExecuteReader<TResult>(DatabaseType databaseType, string sql, string traceExInfo,
                      Func<DbDataReader, TResult> readerAction, out TResult result)
        {
            // The command is disposed when the delegate-based overload returns, and that overload
            // finishes all reading through readerAction before it returns.
            using (SqlCommand dbCommand = new SqlCommand(sql))
            {
                return ExecuteReader(databaseType, dbCommand, traceExInfo, readerAction, out result);
            }
        }

        /// <summary>
        /// Runs the command on a fresh connection and hands the open reader to readerAction. The
        /// reader and connection are closed as soon as readerAction returns, so the delegate must
        /// materialize what it needs (e.g. build a list) instead of returning a lazy sequence over
        /// the reader.
        /// </summary>
        protected UniLockDBResult ExecuteReader<TResult>(DatabaseType databaseType, DbCommand dbCommand, string traceExInfo,
                       Func<DbDataReader, TResult> readerAction, out TResult result)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            result = default(TResult);
            try
            {
                // If the provider is not started the result is Error with no exception attached
                // and nothing traced, and result stays default(TResult).
                if (!DatabaseConnectionProvider.IsStarted) return UniLockDBResult.Error;
                using (var dbConnection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    dbConnection.Open();
                    dbCommand.Connection = dbConnection;
                    // Fixed 60-second timeout for reader queries, unlike the scalar and non-query
                    // methods, which take a caller-supplied timeout.
                    dbCommand.CommandTimeout = 60;
                    // CloseConnection ties the connection's lifetime to the reader; the outer
                    // using disposes the connection as well, so it is closed on both paths.
                    using (var dbReader = dbCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        result = readerAction(dbReader);
                    }
                }
            }
            catch (SqlException exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                // SqlException is caught before the general handler so the provider can add the
                // individual SQL error details to the trace.
                SyvotoTrace.Tracer.TraceError("DataManipulatorMssqlBase::ExecuteReader  SqlException  {0}  TraceExInfo: {1}  Errors: {2}",
                                                  exc.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(exc));
            }
            catch (Exception exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError("DataManipulatorMssqlBase::ExecuteReader  Exception  {0}  TraceExInfo: {1}",
                                                  exc.ToString(), traceExInfo);
            }
            return dbResult;
        }
        #endregion

        #region method ExecuteReader
        /// <summary>
        /// Executes a reader for specified sql, using the MSSQL wrapper object
        /// </summary>
        /// <param name="reader">The component type encapsulated reader</param>
        /// <param name="sql">SQL Script Text</param>
        /// <param name="traceExInfo">Text, which will be prefixed when logging errors</param>
        /// <returns>UniLockDBResult</returns>
        protected UniLockDBResult ExecuteReader(out DbDataReader reader, DatabaseType databaseType, string sql, string traceExInfo)
        {
            using (SqlCommand dbCommand = new SqlCommand(sql))
            {
                return ExecuteReader(out reader, databaseType, dbCommand, traceExInfo);
            }
        }

        /// <summary>
        /// Returns an open reader that owns its connection, and on Error the reader is null. The
        /// caller must release it with CloseReader, which also closes the connection because of
        /// CloseConnection.
        /// </summary>
        protected UniLockDBResult ExecuteReader(out DbDataReader reader, DatabaseType databaseType, DbCommand dbCommand, string traceExInfo)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            reader = null;
            DbConnection dbConnection = null;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted) return UniLockDBResult.Error;

                dbConnection = DatabaseConnectionProvider.CreateConnection(databaseType);
                dbConnection.Open();
                dbCommand.Connection = dbConnection;
                dbCommand.CommandTimeout = 60;
                reader = dbCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // Ownership has passed to the reader, so clearing the local keeps the finally
                // block from disposing a connection the reader still needs. If ExecuteReader
                // threw, the local is still set and the connection is disposed there.
                dbConnection = null;

            }
            catch (SqlException exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2,
                	exc.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(exc)));
            }
            catch (Exception exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2,
                	exc.ToString(), traceExInfo));
            }
            finally
            {
                if (dbConnection != null) dbConnection.Dispose();
            }
            return dbResult;

        }
        #endregion

        #region method ExecuteScalar
        /// <summary>
        /// Executes a scalar sql, using the MSSQL wrapper object
        /// </summary>
        /// <param name="result">The resulting value</param>
        /// <param name="sql">SQL Script Text</param>
        /// <param name="traceExInfo">Text, which will be prefixed when logging errors</param>
        /// <returns>UniLockDBResult</returns>
        protected UniLockDBResult ExecuteScalar(out object result, DatabaseType databaseType, string sql, string traceExInfo, int timeoutSeconds = -1)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            result = null;
            try
            {
                if (!DatabaseConnectionProvider.IsStarted) return UniLockDBResult.Error;

                using (var dbConnection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    dbConnection.Open();
                    using (var dbCommand = dbConnection.CreateCommand())
                    {
                        // A zero or negative timeoutSeconds, including the default -1, leaves the
                        // command's default timeout in place.
                        if (timeoutSeconds > 0)
                        {
                            dbCommand.CommandTimeout = timeoutSeconds;
                        }
                        dbCommand.CommandText = sql;
                        // ExecuteScalar returns the first column of the first row: no rows gives
                        // null, while a SQL NULL gives DBNull, a difference GetNextOid relies on.
                        result = dbCommand.ExecuteScalar();
                    }
                }
            }
            catch (SqlException exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2,
                	exc.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(exc)));
            }
            catch (Exception exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2,
                	exc.ToString(), traceExInfo));
            }
            return dbResult;
        }
        #endregion
        #region method ExecuteNonQuery
        /// <summary>
        /// Executes a non-query script, using the MSSQL wrapper object
        /// </summary>
        /// <param name="rowsAffected">The number of rows affected</param>
        /// <param name="sql">SQL Script Text</param>
        /// <param name="traceExInfo">Text, which will be prefixed when logging errors</param>
        /// <returns>UniLockDBResult</returns>
        protected UniLockDBResult ExecuteNonQuery(out int rowsAffected, DatabaseType databaseType, string sql, string traceExInfo, uint timeout = 0)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            rowsAffected = 0;
            try
            {
                if (!DatabaseConnectionProvider.IsStarted) return UniLockDBResult.Error;

                using (var dbConnection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    dbConnection.Open();
                    using (var dbCommand = dbConnection.CreateCommand())
                    {
                        // A timeout of 0, the default, keeps the command's default timeout.
                        if (timeout > 0)
                        {
                            dbCommand.CommandTimeout = (int)timeout;
                        }
                        dbCommand.CommandText = sql;
                        // Set only on success; on any failure rowsAffected remains 0.
                        rowsAffected = dbCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2,
                	exc.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(exc)));
            }
            catch (Exception exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2,
                	exc.ToString(), traceExInfo));
            }
            return dbResult;
        }
        #endregion

        #region method CloseReader
        /// <summary>
        /// Closes and disposes a DbDataReader
        /// </summary>
        /// <param name="reader">The reader that will be closed and disposed</param>
        protected void CloseReader(DbDataReader reader)
        {
            // Accepts null so callers can pass the out reader of a failed ExecuteReader unchanged.
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    // Closing a reader opened with CloseConnection also closes the connection it
                    // owns.
                    reader.Close();
                }
                reader.Dispose();
            }
        }
        #endregion
        #region method DeleteBaseTypeObjects

        /// <summary>
        /// Builds DELETE FROM tableName, adds WHERE only when whereClause is non-empty, and runs it
        /// on the given database; the affected row count is not passed back. With a null or empty
        /// whereClause every row of the table is deleted.
        /// </summary>
        protected UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause)
        {
            UniLockDBResult dbResult;
            try
            {
                string sqlString = string.Format(SQL_DELETE_SCRIPT, tableName);
                if (!string.IsNullOrEmpty(whereClause))
                {
                    sqlString = string.Format(SQL_WHERE_CLAUSE, sqlString, whereClause);
                }
                int rowsAffected;
                // The trace info carries the table name and WHERE text, so a failed delete can be
                // identified in the trace.
                dbResult = ExecuteNonQuery(out rowsAffected, databaseType, sqlString, DebugInfo.GetMethodInfo("TableName: {0}  WhereClause: {1}", false, 2, tableName, whereClause));

            }
            catch (Exception exc)
            {
                // Only exceptions raised while building the SQL or trace text reach this handler,
                // since ExecuteNonQuery already converts its own failures into Error.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.Message));
            }
            return dbResult;
        }

        /// <summary>
        /// Builds an equality condition on one field. If the field name is empty or the value is
        /// null, no condition is built and the call deletes every row of the table.
        /// </summary>
        protected UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue)
        {
            string whereClause = null;
            if (!string.IsNullOrEmpty(identificationField) && identificationValue != null)
            {
                whereClause = SqlCompareCondition.Equals(identificationField, identificationValue).ToString();
            }
            return DeleteBaseTypeObjects(databaseType, tableName, whereClause);
        }
        #endregion

        #region method CreateSelectScript
        /// <summary>
        /// Maps the object type to its table name through UTDatabase and selects all columns.
        /// </summary>
        protected string CreateSelectScript(UniLockObjectType objectType, string whereClause, string orderBy)
        {
            return CreateSelectScript(UTDatabase.TableNameFromType(objectType, false), whereClause, orderBy);
        }
        protected string CreateSelectScript(string tableName, string whereClause, string orderBy)
        {
            return CreateSelectScript(tableName, whereClause, orderBy, "*");
        }
        /// <summary>
        /// Field names are joined with ", ". For example, "Doors" with "OID=5", "Navn" and field
        /// "*" gives "SELECT * FROM Doors WHERE OID=5 ORDER BY Navn"; an empty where or orderBy
        /// omits that clause.
        /// </summary>
        protected string CreateSelectScript(string tableName, string whereClause, string orderBy, params string[] fieldNames)
        {
            string sqlString = string.Format(SQL_SELECT_SCRIPT, string.Join(", ", fieldNames), tableName);
            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlString = string.Format(SQL_WHERE_CLAUSE, sqlString, whereClause);
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                sqlString = string.Format(SQL_ORDER_BY, sqlString, orderBy);
            }
            return sqlString;
        }
        /// <summary>
        /// Lookup types always sort by Navn, and Collection types do so only when a WHERE clause is
        /// given. Every other case returns null, which CreateSelectScript treats as no ORDER BY.
        /// </summary>
        protected string CreateDefaultOrderBy(UniLockObjectType objectType, string whereClause)
        {
            switch (GetTypeCategory(objectType))
            {
                case UnilockObjectTypeCategory.Lookup:
                    return "Navn";
                case UnilockObjectTypeCategory.Collection:
                    if (!string.IsNullOrEmpty(whereClause)) return "Navn";
                    break;
            }
            return null;
        }

        #endregion
        #region method CreateUpdateScript

        /// <summary>
        /// Builds "UPDATE table SET a=x,b=y" in the dictionary's enumeration order, rendering each
        /// value with SqlFormatting.FormatValue; WHERE is appended only when non-empty.
        /// </summary>
        protected string CreateUpdateScript(string tableName, IDictionary<string, object> nameValueList, string whereClause)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in nameValueList)
            {
                sb.AppendFormat("{0}={1},", item.Key, SqlFormatting.FormatValue(item.Value));
            }
            // Drops the trailing comma left by the loop; with an empty dictionary the length is 0
            // and Remove(-1, 1) throws, so at least one entry is required.
            sb.Remove(sb.Length - 1, 1);
            string sqlString = string.Format(SQL_UPDATE_SCRIPT, tableName, sb);
            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlString = string.Format(SQL_WHERE_CLAUSE, sqlString, whereClause);
            }
            return sqlString;
        }
        #endregion
        #region method CreateInsertScript

        /// <summary>
        /// Column names and formatted values are filled into two buffers from the same enumeration,
        /// so the nth column always lines up with the nth value, e.g. keys Navn and OID give
        /// "INSERT INTO T (Navn,OID) VALUES (&lt;Navn value&gt;,&lt;OID value&gt;)".
        /// </summary>
        protected string CreateInsertScript(string tableName, IDictionary<string, object> nameValueList)
        {
            StringBuilder sba = new StringBuilder();
            StringBuilder sbb = new StringBuilder();
            foreach (var item in nameValueList)
            {
                sba.AppendFormat("{0},", item.Key);
                sbb.AppendFormat("{0},", SqlFormatting.FormatValue(item.Value));
            }
            // Trims the trailing commas; an empty dictionary throws here, as in
            // CreateUpdateScript.
            sba.Remove(sba.Length - 1, 1);
            sbb.Remove(sbb.Length - 1, 1);

            return string.Format(SQL_INSERT_SCRIPT, tableName, sba, sbb) ;
        }
        #endregion

        #region method CreateDeleteScript
        /// <summary>
        /// Produces the same text DeleteBaseTypeObjects builds, but returns it for the caller to
        /// run or combine.
        /// </summary>
        protected string CreateDeleteScript(string tableName, string whereClause)
        {
            string sqlString = string.Format(SQL_DELETE_SCRIPT, tableName);
            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlString = string.Format(SQL_WHERE_CLAUSE, sqlString, whereClause);
            }
            return sqlString;
        }
        #endregion

        #region method RemoveIllegalCharacters

        /// <summary>
        /// Doubles each single quote so the text can sit inside a single-quoted SQL literal, e.g.
        /// it's becomes it''s; a null text throws.
        /// </summary>
        protected string RemoveIllegalCharacters(string text)
        {
            return text.Replace("'", "''");
        }
        #endregion

        #region method GetTypeCategory

        /// <summary>
        /// Fixed mapping of object types to four categories, used by CreateDefaultOrderBy; any type
        /// not listed falls into Other.
        /// </summary>
        protected UnilockObjectTypeCategory GetTypeCategory(UniLockObjectType objectType)
        {
            switch (objectType)
            {
                case UniLockObjectType.UniLockAdviserGroup:
                case UniLockObjectType.AO_Gruppe:
                case UniLockObjectType.AlarmGruppe:
                case UniLockObjectType.DoorGroup:
                case UniLockObjectType.DoorModels:
                case UniLockObjectType.PersonGroup:
                case UniLockObjectType.Operatorers:
                case UniLockObjectType.OperatorRoles:
                case UniLockObjectType.MulighedsGrupper:
                case UniLockObjectType.MultipleMifareSectorsAccess:
                case UniLockObjectType.Funktioner:
                case UniLockObjectType.Locale:
                case UniLockObjectType.SpecialKoder:
                case UniLockObjectType.Stregkodelaeser:
                case UniLockObjectType.Lokationer:
                case UniLockObjectType.Departments:
                case UniLockObjectType.Companies:
                case UniLockObjectType.Gangnumre:
                case UniLockObjectType.Gangnumretyper:
                case UniLockObjectType.AdministrationsGrupper:
                case UniLockObjectType.Registreringsgrupper:
                case UniLockObjectType.Relaisenheder:
                case UniLockObjectType.Personer:
                case UniLockObjectType.Operators:
                case UniLockObjectType.CardReaderTypes:
                case UniLockObjectType.Perioder:
                case UniLockObjectType.OperatorStyrer:
                case UniLockObjectType.OperatorModuler:
                case UniLockObjectType.Nodes:
                case UniLockObjectType.Categories:
                case UniLockObjectType.CardReaderMode:
                    return UnilockObjectTypeCategory.Lookup;
                case UniLockObjectType.CardreaderModeSelect:
                case UniLockObjectType.JobType:
                case UniLockObjectType.RelayModes:
                case UniLockObjectType.LicenseRefactor:
                    return UnilockObjectTypeCategory.Collection;
                case UniLockObjectType.LicenseRefactorType:
                case UniLockObjectType.LicenseRefactorModule:
                case UniLockObjectType.KeyBlockEntities:
                case UniLockObjectType.KeyBlockDataTypes:
                case UniLockObjectType.KeyBlockDataSetStates:
                case UniLockObjectType.UnilockConnectionString:
                case UniLockObjectType.UnilockLog:
                case UniLockObjectType.UnilockLogMeta:
                case UniLockObjectType.CpuAndPollerLink:
                case UniLockObjectType.Groups:
                case UniLockObjectType.Doors:
                case UniLockObjectType.Cpus:
                case UniLockObjectType.Pollers:
                case UniLockObjectType.CardReaders:
                case UniLockObjectType.Relays:
                case UniLockObjectType.Inputs:
                case UniLockObjectType.Outputs:
                case UniLockObjectType.Holidays:
                case UniLockObjectType.TimeTables:
                case UniLockObjectType.AccessRights:
                case UniLockObjectType.Events:
                case UniLockObjectType.Alarms:
                case UniLockObjectType.Schedules:
                    return UnilockObjectTypeCategory.Link;
                default:
                    return UnilockObjectTypeCategory.Other;
            }
        }
        #endregion

        #region method GetNextOid

        /// <summary>
        /// Reads MAX(OID) above baseOid from the Devices database and returns one more. For
        /// example, baseOid 1000 with a highest OID of 1005 gives 1006. When no OID lies above the
        /// base, MAX is DBNull, so oid stays 0, is set to the base and becomes 1001.
        /// </summary>
        protected UniLockDBResult GetNextOid(out long oid, string tableName, long baseOid)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            oid = 0;
            try
            {
                try
                {
                    string sqlString = string.Format(SQL_MAX_OID_SCRIPT, tableName, baseOid);
                    object result;
                    dbResult = this.ExecuteScalar(out result, DatabaseType.Devices, sqlString, string.Empty);
                    // MAX always yields one row, so a null here comes from a failed ExecuteScalar,
                    // whose Error result is returned with oid left at 0.
                    if (result == null) return dbResult;
                    if (!(result is DBNull))
                    {
                        // Any conversion failure goes to the inner catch, which falls back to
                        // baseOid + 1.
                        oid = Convert.ToUInt32(result);
                    }
                    if (oid == 0) oid = baseOid;
                    ++oid;
                }
                catch (Exception exc)
                {
                    // The result keeps its current status with the exception attached, so the
                    // caller still receives a usable oid of baseOid + 1.
                    dbResult.Exception = exc;
                    oid = baseOid + 1;
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception 1  {0}", false, 2, exc.Message));
                }
            }
            catch (Exception ex1)
            {
                // Reached only if the inner catch itself throws, for example while tracing; this
                // is the only path here that forces Error.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex1;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception 2  {0}", false, 2, ex1.Message));
            }
            return dbResult;
        }
        #endregion
    }
}
