/*
 * Reads and writes untyped rows in SQL Server through connections from the provider held by the
 * base class. ExecuteReaderAndCreateList loads rows into RawBaseTypeObjects, and the load methods
 * then sort the outcome into Error, EmptyResultSet or data. SaveBaseTypeObject loads the existing
 * row when it gets a where clause. It then either merges and updates that row, or fills in OID and
 * timestamps and inserts a new row. GetSchema supplies column names, which CreateDefaultOrderBy
 * uses to order by Navn. Methods with their own try blocks trace exceptions and return Error with
 * the exception attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;


using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.SharedLibrary.Diagnostics;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer
{

    /// <summary>
    /// RawDataManipulatorMssql is a low (untyped) level DataManipulator class for MS SQL-Server
    /// The classes raw functions are used in the higher level DataManipulator class
    /// </summary>
    public class RawDataRepositoryMssql : DataRepositoryMssqlBase, IRawDataRepository
    {
        #region ctor/dtor

        public RawDataRepositoryMssql(IDatabaseConnectionProvider databaseConnectionProvider) : base(databaseConnectionProvider)
        {
        }

        #endregion //ctor/dtor

        #region IRawDataLayer Members

        /// <summary>
        /// Converts the object type to its base OID with UniLockOID.GetBaseOID, then passes it to
        /// the base class's GetNextOid.
        /// </summary>
        UniLockDBResult IRawDataRepository.GetNextOid(out long oid, string tableName, uint objectType)
        {
            return GetNextOid(out oid, tableName, UniLockOID.GetBaseOID(objectType));
        }

        UniLockDBResult IRawDataRepository.GetSchema(out List<string> fields, DatabaseType databaseType, string tableName)
        {
            // fields is created before the try, so callers get an empty list rather than null on
            // failure. CreateDefaultOrderBy relies on this.
            fields = new List<string>();

            UniLockDBResult lRes;
            try
            {
                string sql = string.Format(SQL_TOP_SCRIPT, tableName);

                Func<DbDataReader, DataTable> dataTableCreator = reader =>
                {
                    reader.Read();
                    return reader.GetSchemaTable();
                };

                DataTable schemaTable;
                // The schema is used only when the query succeeds and returns a table. Otherwise
                // fields stays empty and the result is EmptyResultSet, not Error.
                if (ExecuteReader(databaseType, sql, "RawDataManipulatorMssql::GetSchema", dataTableCreator, out schemaTable).IsOk && schemaTable != null)
                {
                    // Each row of a schema table describes one column, and its ColumnName value
                    // holds that column's name.
                    fields.AddRange(schemaTable.Rows.Cast<DataRow>().Select(row => row.Field<string>("ColumnName")));
                }
                lRes = (fields.Any()) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("RawDataManipulatorMssql::GetSchema  Exception  {0}  databaseType={1}  tableName={2}", ex.ToString(), databaseType.ToString(), tableName);
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
            }

            return lRes;
        }

        UniLockDBResult IRawDataRepository.SaveBaseTypeObject(ref IRawBaseTypeObject rawObject, DatabaseType databaseType, string tableName, string whereClause)
        {
            UniLockDBResult lRes = UniLockDBResult.None;

            // A null object, or one with ObjectType 0, returns Error without touching the
            // database.
            if (rawObject == null)
            {
                return UniLockDBResult.Error;
            }

            try
            {
                // Test the argument
                if (rawObject.ObjectType == 0)
                {
                    return UniLockDBResult.Error;
                }

                IRawBaseTypeObject oldRawObject = null;

                // Load old object - if it exists
                if (whereClause != null)
                {
                    // The update branch below depends on the result of this load. With no where
                    // clause, lRes keeps its initial None value.
                    lRes = ((IRawDataRepository) this).LoadBaseTypeObject(out oldRawObject, rawObject.ObjectType, databaseType, tableName, whereClause);
                }

                // Check that guid does not contain braces -> {} as these are not supported in Sql Server
                if (rawObject.ContainsKey("Guid") && (rawObject["Guid"] is Guid))
                {
                    rawObject["Guid"] = string.Format("{0}", rawObject["Guid"]);
                }

                string sqlQuery;

                // Update existing
                if (lRes.IsOk)
                {
                    // Debug - Test for OID match
                    if (rawObject.ContainsKey("OID"))
                    {
                        // If both OIDs are set and differ, the save is refused with Error. This
                        // line reads oldRawObject["OID"], so the loaded row is expected to have an
                        // OID entry.
                        if ((rawObject["OID"] != null) && (oldRawObject["OID"] != null))
                            if (uint.Parse(rawObject["OID"].ToString()) != uint.Parse(oldRawObject["OID"].ToString()))
                            {
                                return UniLockDBResult.Error;
                            }
                    }

                    // Merge new data with old (only for non null properties
                    foreach (var kv in rawObject.Where(r => r.Value != null))
                    {
                        oldRawObject[kv.Key] = kv.Value;
                    }

                    // Through ref, the caller's variable now points to the merged loaded object,
                    // even if the update below then fails.
                    rawObject = oldRawObject;

                    // Update the TimeStamp
                    if (rawObject.ContainsKey("Changed"))
                    {
                        // Sets the update stamp on Changed, or on Aendret when there is no
                        // Changed. The update script is built from the whole merged object and the
                        // same where clause.
                        rawObject["Changed"] = DateTime.Now;
                    }
                    else if (rawObject.ContainsKey("Aendret"))
                    {
                        rawObject["Aendret"] = DateTime.Now;
                    }

                    sqlQuery = CreateUpdateScript(tableName, rawObject, whereClause);
                }

                // Save new
                else
                {
                    // Set correct OID 
                    if (rawObject.ContainsKey("OID"))
                    {
                        // A null or 0 OID is replaced with the next OID. If GetNextOid fails, the
                        // OID is left as it was and the insert still goes ahead.
                        if ((rawObject["OID"] == null) || (uint.Parse(rawObject["OID"].ToString()) == 0))
                        {
                            long oid;
                            if (((IRawDataRepository) this).GetNextOid(out oid, tableName, rawObject.ObjectType).IsOk)
                            {
                                rawObject["OID"] = oid;
                            }
                        }
                    }

                    // Set correct Created 
                    if (rawObject.ContainsKey("Created"))
                    {
                        // Created is set to now when it is null or at or below
                        // DatetimeExtensions.MinValueDB; Oprettet is used only when there is no
                        // Created. A value that is not a DateTime makes the cast throw, and the
                        // catch turns that into Error.
                        if ((rawObject["Created"] == null) || ((DateTime) rawObject["Created"] <= DatetimeExtensions.MinValueDB))
                        {
                            rawObject["Created"] = DateTime.Now;
                        }
                    }
                    else if (rawObject.ContainsKey("Oprettet"))
                    {
                        if ((rawObject["Oprettet"] == null) || ((DateTime) rawObject["Oprettet"] <= DatetimeExtensions.MinValueDB))
                        {
                            rawObject["Oprettet"] = DateTime.Now;
                        }
                    }

                    // Set correct Changed
                    if (rawObject.ContainsKey("Changed"))
                    {
                        // This test uses < where the Created test uses <=. A null becomes
                        // MinValueDB, while a value exactly equal to MinValueDB, or any later
                        // value, is replaced by now.
                        if ((rawObject["Changed"] == null) || ((DateTime) rawObject["Changed"] < DatetimeExtensions.MinValueDB))
                        {
                            // Used for ModSeq, Important for UnSyncedData view
                            rawObject["Changed"] = DatetimeExtensions.MinValueDB;
                        }
                        else
                        {
                            rawObject["Changed"] = DateTime.Now;
                        }
                    }
                    else if (rawObject.ContainsKey("Aendret"))
                    {
                        if ((rawObject["Aendret"] == null) || ((DateTime) rawObject["Aendret"] < DatetimeExtensions.MinValueDB))
                        {
                            // Used for ModSeq, Important for UnSyncedData view
                            rawObject["Aendret"] = DatetimeExtensions.MinValueDB;
                        }
                        else
                        {
                            rawObject["Aendret"] = DateTime.Now;
                        }
                    }

                    // Both branches end in a single ExecuteNonQuery call, and its result is
                    // returned unchanged.
                    sqlQuery = CreateInsertScript(tableName, rawObject);
                }


                var methodInfo = DebugInfo.GetMethodInfo("databaseType={0}  objectType={1}", false, 2, databaseType, rawObject.ObjectType);

                lRes = ExecuteNonQuery(out var rowsAffected, databaseType, sqlQuery, methodInfo, 0);

                // ReSharper disable once RedundantJumpStatement
                return lRes;
            }
            catch (Exception ex)
            {
                // rawObject cannot be null here, because the null case returned before the try.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  databaseType={1}  objectType={2}", false, 2,
                    ex, databaseType, rawObject.ObjectType));
                

                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
            }

            return lRes;
        }


        UniLockDBResult IRawDataRepository.LoadBaseTypeObjects(out IRawBaseTypeObjects rawObjects, uint objectType, DatabaseType databaseType, string tableName, string whereClause, string orderBy)
        {
            rawObjects = null;
            UniLockDBResult lRes;

            try
            {
                // A null or empty orderBy comes from CreateDefaultOrderBy, which runs its own
                // schema query first. A default-ordered load therefore makes two queries.
                if (string.IsNullOrEmpty(orderBy))
                {
                    orderBy = CreateDefaultOrderBy(databaseType, tableName, whereClause);
                }

                var sqlRecordsetString = CreateSelectScript(tableName, whereClause, orderBy);
                var methodInfo = DebugInfo.GetMethodInfo("databaseType={0}  tableName={1}", false, 2, databaseType, tableName);

                lRes = ExecuteReaderAndCreateList(out rawObjects, databaseType, objectType, sqlRecordsetString, methodInfo);

                // A result without field names counts as Error even if the read step returned OK.
                // This includes the null list left by a failed read. A result with fields but no
                // rows becomes EmptyResultSet.
                if ((rawObjects == null) || !rawObjects.Fields.Any())
                {
                    lRes = UniLockDBResult.Error;
                }
                else if (!rawObjects.Any())
                {
                    lRes = UniLockDBResult.EmptyResultSet;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  databaseType={1}  tableName={2}", false, 2,
                    ex, databaseType, tableName));
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
            }

            return lRes;
        }


        UniLockDBResult IRawDataRepository.LoadBaseTypeObject(out IRawBaseTypeObject rawObject, uint objectType, DatabaseType databaseType, string tableName, string whereClause)
        {
            rawObject = null;
            UniLockDBResult lRes;
            try
            {
                // Always uses the default order and keeps only the first row. Any other matching
                // rows are still read into memory and then discarded.
                var orderBy = CreateDefaultOrderBy(databaseType, tableName, whereClause);
                var sqlRecordsetString = CreateSelectScript(tableName, whereClause, orderBy);

                IRawBaseTypeObjects rawObjects;
                lRes = ExecuteReaderAndCreateList(out rawObjects, databaseType, objectType, sqlRecordsetString, DebugInfo.GetMethodInfo("databaseType={0}  tableName={1}", false, 2, databaseType, tableName));

                if ((rawObjects == null) || !rawObjects.Fields.Any())
                {
                    lRes = UniLockDBResult.Error;
                }
                else if (!rawObjects.Any())
                {
                    lRes = UniLockDBResult.EmptyResultSet;
                }
                else
                {
                    rawObject = rawObjects[0];
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  databaseType={1}  tableName={2}", false, 2,
                    ex, databaseType, tableName));
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
            }

            return lRes;
        }

        public UniLockDBResult GetRawReader(DatabaseType databaseType, string tableName, out DbDataReader reader, out List<string> fields)
        {   // DataFactory method Only (because reader must kept open)
            reader = null;
            UniLockDBResult lRes = UniLockDBResult.OK;

            fields = new List<string>();
            DbConnection dbConnection = null;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    // This early return leaves lRes as OK, but reader and connection are still
                    // null, so the finally block has nothing to release.
                    return UniLockDBResult.Error;
                }

                dbConnection = DatabaseConnectionProvider.CreateConnection(databaseType);
                dbConnection.Open();

                DbCommand dbCommand = dbConnection.CreateCommand();
                dbCommand.CommandText = CreateSelectScript(tableName, "", "");

                // CommandBehavior.CloseConnection ties the connection to the reader, so disposing
                // the reader also closes the connection opened above.
                reader = dbCommand.ExecuteReader(CommandBehavior.CloseConnection); // User is responsible for closing reader !


                // Get Fields
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    fields.Add(reader.GetName(i));
                }
            }
            catch (SqlException ex)
            {
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
                
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   Errors: {1}",
                    false, 2, ex,
                    DatabaseConnectionProvider.GetSqlExceptionErrors(ex)));
            }
            catch (Exception ex)
            {
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}   ",
                    false, 2));
            }
            finally
            {
                // The reader and connection are disposed here only on failure. On success both
                // stay open for the caller.
                if (!lRes.IsOk)
                {
                    reader?.Dispose();
                    reader = null;
                    dbConnection?.Dispose();
                }
            }

            return lRes;
        }

        /// <summary>
        /// The two overloads below pass their arguments unchanged to the base class's
        /// DeleteBaseTypeObjects.
        /// </summary>
        UniLockDBResult IRawDataRepository.DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause)
        {
            return DeleteBaseTypeObjects(databaseType, tableName, whereClause);
        }

        UniLockDBResult IRawDataRepository.DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue)
        {
            return DeleteBaseTypeObjects(databaseType, tableName, identificationField, identificationValue);
        }

        /// <summary>
        /// Hard-delete only used for sync-timestamps
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="identificationField"></param>
        /// <param name="identificationValue"></param>
        /// <returns></returns>
        UniLockDBResult IRawDataRepository.DeleteBaseTypeObjects(string tableName, string identificationField, object identificationValue)
        {
            // This overload always targets DatabaseType.Sql.
            return DeleteBaseTypeObjects(DatabaseType.Sql, tableName, identificationField, identificationValue);
        }

        #endregion //IRawDataLayer Members

        #region ReaderList (internal use)

        /// <summary>
        /// Reads every row of sql into memory. Column names keep the reader's order, and DBNull
        /// values become null.
        /// </summary>
        UniLockDBResult ExecuteReaderAndCreateList(out IRawBaseTypeObjects rawObjects, DatabaseType databaseType, uint objectType, string sql, string traceExInfo)
        {
            UniLockDBResult lRes = UniLockDBResult.OK;
            rawObjects = null;

            try
            {
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                // The using blocks dispose the reader, command and connection in reverse order,
                // and CloseConnection also closes the connection when the reader is disposed.
                using (var connection = DatabaseConnectionProvider.CreateConnection(databaseType))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        using (var reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            List<string> fields = new List<string>();

                            for (var i = 0; i < reader.FieldCount; i++)
                            {
                                fields.Add(reader.GetName(i));
                            }

                            // The RawBaseTypeObjects constructor sets ObjectType and Fields before
                            // it adds rows. A query with columns but no rows therefore gives a
                            // list with field names, which the load methods report as
                            // EmptyResultSet rather than Error.
                            var objectValues = new List<List<object>>();

                            while (reader.Read())
                            {
                                var values = new List<object>();

                                // Create a values list
                                for (var i = 0; i < reader.FieldCount; i++)
                                {
                                    values.Add(reader.IsDBNull(i) ? null : reader.GetValue(i));
                                }

                                // Add this values list to lists
                                objectValues.Add(values);
                            }

                            // Create RawObjects
                            rawObjects = new RawBaseTypeObjects(objectType, fields, objectValues);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // On any exception rawObjects stays null, and the load methods turn that into
                // Error.
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
                SyvotoTrace.Tracer.TraceError(
                    DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}",
                        false, 2, ex, traceExInfo,
                        DatabaseConnectionProvider.GetSqlExceptionErrors(ex)));
            }
            catch (Exception ex)
            {
                lRes = UniLockDBResult.Error;
                lRes.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}",
                    false, 2, ex,
                    traceExInfo));
            }

            return lRes;
        }

        #endregion //Reader List (internal use)

        #region Sql Script Helper Methods

        /// <summary>
        /// Returns "Navn" when the table has that column and null otherwise. It also returns null
        /// when GetSchema fails, because fields is then an empty list.
        /// </summary>
        protected string CreateDefaultOrderBy(DatabaseType databaseType, string tableName, string whereClause)
        {
            List<string> fields;
            ((IRawDataRepository) this).GetSchema(out fields, databaseType, tableName);

            if (!fields.Contains("Navn"))
            {
                return null;
            }

            // Just order, don't use COLLATE command
            return "Navn";
        }

        #endregion //Sql Script Helper Methods
    }
}
