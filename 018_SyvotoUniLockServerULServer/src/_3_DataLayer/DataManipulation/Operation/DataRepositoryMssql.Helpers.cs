/*
 * Private helpers for the MSSQL data repository that build SQL text, check whether rows exist,
 * load rows as objects, clear tables and keep the timetable links of a control point in step. SQL
 * is built as strings with values put in directly, and then run against the chosen database
 * through ExecuteScalar, ExecuteReader or ExecuteReaderAndCreateObjects. Each helper reports
 * through a UniLockDBResult and hands its data back in out or ref parameters. The timetable
 * helpers work in order: AddTimetablesToUsedList fills a set of timetable OIDs that are still in
 * use, and DeleteUnusedTimeTables then deletes the locality-number rows for timetables not in that
 * set.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Text;

    using Microsoft.SqlServer.Management.Common;

    using Syvoto.SharedLibrary.Diagnostics;
    using Syvoto.SharedLibrary.Sql;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.SqlGeneration;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Unity;

    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        /// <summary>
        /// Returns either a full INSERT command or, for any other mode, only the "column=value"
        /// list that goes after SET in an UPDATE. Alarm and DAS configuration objects have
        /// hand-written lists; every other type is built from its column map. A null result means
        /// there is no list for that type or mode.
        /// </summary>
        private string ValuelistFromType(UniLockObjectType objectType, dbBaseType databaseObject, UpdateOrInsert updateType)
        {
            string retValue = null;

            // For Insert the whole command comes from SqlCommandGenerator, so none of the per-type
            // branches below are used.
            if (updateType == UpdateOrInsert.Insert)
            {
                retValue = SqlCommandGenerator.CreateSqlCommandInsert(objectType, databaseObject);
            }
            else
            {
                // Shared leading columns for the DBAlarm list; the format indexes that follow
                // carry on from {3}.
                string strBaseType = "OID={0}, Navn='{1}',Aendret={2}";
                // DASAlarm and DistributedAlarm fall through and leave the result null.
                if (objectType == UniLockObjectType.DASAlarm || objectType == UniLockObjectType.DistributedAlarm)
                {
                    /* no value list for these types */
                }
                else if (objectType == UniLockObjectType.DBAlarm)
                {
                    var currObject = (dbAlarmSetup)databaseObject;
                    // Only Update builds a list here; any other non-Insert value returns null.
                    if (updateType == UpdateOrInsert.Update)
                    {
                        // Single quotes in the name are doubled so they stay valid inside the
                        // quoted SQL literal, and a missing Area_OID is written as the bare word
                        // null. For example, a name of Bob's with no area gives "Navn='Bob''s'"
                        // and "Area_OID=null".
                        retValue = string.Format(strBaseType + ",ArbejdstidTidstabel_OID={3},FrakobleAlarmVedArbejdstidStart='{4}',Koebetid={5},BagstopperTidstabel_OID={6},AlarmTilbagemeldingBruges='{7}',PreAlarmVedManuelTilkobling='{8}',PreAlarmTid={9},PreAlarmLydTid={10},PreAlarmPauseTid={11},TidsforskudtTilkoblingBruges='{12}',AlarmTilkoblingsStjernetal={13},ForsinketTilkobling={14},DisarmByKeyAndPin='{15}',DisarmByMasterKeysOnly='{16}',Area_OID={17}",
                            currObject.OID,
                            currObject.ObjectName?.Replace("'", "''"),
                            currObject.UpdatedTime.NormalizeDateTimeToSqlString(),
                            currObject.ArbejdsTidstabel_OID,
                            currObject.FrakobleVedArbejdstidStart,
                            currObject.Koebetid,
                            currObject.BagstopperTidstabel_OID,
                            currObject.TilbagemeldingAktiv,
                            currObject.PrealarmManuelTilkobling,
                            currObject.PreAlarmTid,
                            currObject.PrealarmOntid,
                            currObject.PrealarmOfftid,
                            currObject.TidsforskudtTilkoblingTilladt,
                            currObject.StjernetalManuelTilkobling,
                            currObject.ForsinketTilkobling,
                            currObject.DisarmByKeyAndPin,
                            currObject.DisarmByMasterKeysOnly,
                            currObject.Area_OID is null ? "null" : ((long)currObject.Area_OID).ToString()
                        );

                    }
                }

                else if (objectType == UniLockObjectType.DASConfiguration)
                {
                    // DAS configuration data is read through the same dbAlarmSetup type that the
                    // DBAlarm branch uses.
                    dbAlarmSetup currObject = (dbAlarmSetup)databaseObject;
                    if (updateType == UpdateOrInsert.Update)
                    {
                        // The list starts at UdlaeserFunktion={1}, so the first argument,
                        // KPunkt_OID, is passed but does not appear in the output. DASType is cast
                        // to byte so that its number is written, not its enum name.
                        retValue = string.Format(
                                                 "UdlaeserFunktion={1},TilbagemeldingIndgangAktiv='{2}',TilbagemeldingIndgang={3},AlarmUdgangAktiv='{4}',AlarmUdgang={5},PreAlarmUdgangAktiv='{6}',PreAlarmUdgang={7},ForsinketOplaasningAktiv='{8}',ForsinketOplaasning={9},StjernetalTotalAktiv='{10}',StjernetalTotal={11},DASType={12},DASGruppe_OID={13},GulLysdiode={14},DisarmByKeyAndPin='{15}',DisarmByMasterKeysOnly='{16}'",
                                                 currObject.KPunkt_OID,
                                                 currObject.UdlaeserFunktion,
                                                 currObject.TilbagemeldingIndgangAktiv,
                                                 currObject.TilbagemeldingIndgang,
                                                 currObject.AlarmUdgangAktiv,
                                                 currObject.AlarmUdgang,
                                                 currObject.PreAlarmUdgangAktiv,
                                                 currObject.PreAlarmUdgang,
                                                 currObject.ForsinketOplaasningAktiv,
                                                 currObject.ForsinketOplaasningstid,
                                                 currObject.StjernetalTotalTilkoblingAktiv,
                                                 currObject.StjernetalTotalTilkobling,
                                                 (byte)currObject.DASType,
                                                 currObject.DASGruppe_OID,
                                                 currObject.GulLysdiodeStatus,
                                                 currObject.DisarmByKeyAndPin,
                                                 currObject.DisarmByMasterKeysOnly
                        );
                    }
                }
                else
                {
                    // Generic path: it builds "Key=value," for each entry in the object's column
                    // map, in the order the map enumerates.
                    StringBuilder BO = new StringBuilder();

                    // At least one column is needed; with an empty map the Remove below gets a
                    // start index of -1 and throws ArgumentOutOfRangeException.
                    foreach (KeyValuePair<string, object> b in databaseObject.m_ColumnNameObjects)
                    {
                        BO.Append(b.Key + "=");

                        // Only string values get their single quotes doubled before
                        // AddColumnObject formats them; all other values go to it unchanged.
                        if (b.Value is string)
                        {
                            string escapedString = ((string)b.Value).Replace("'", "''");
                            SqlCommandGenerator.AddColumnObject(ref BO, escapedString, false, false);
                        }
                        else
                        {
                            SqlCommandGenerator.AddColumnObject(ref BO, b.Value, false, false);
                        }
                    }

                    BO.Remove(BO.Length - 1, 1); /* remove ',' (returning ","="") */
                    retValue = BO.ToString();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Sets result to true when at least one row matches the object. Base and Dom types match
        /// on OID, and Sumtable types match on their composite key. The return value reports
        /// whether the query ran, not whether the row exists.
        /// </summary>
        private UniLockDBResult DomObjectExist(dbBaseTypeDOM databaseObject, UniLockObjectType objectType, out bool result)
        {
            string sql = null;
            string traceExInfo = $"(ObjectExist - OID/Type: {databaseObject?.OID}/{objectType}";
            result = false;
            UnilockObjectTypeCategory category = GetTypeCategory(objectType);
            // The category is checked before the null check, so a null object of an unsupported
            // category returns NotSupported rather than Error.
            if (category != UnilockObjectTypeCategory.BaseType && category != UnilockObjectTypeCategory.DomType && category != UnilockObjectTypeCategory.Sumtable)
            {
                // this function is intended for Dom-types (Sumtable is supposed to be replaced by a DomType)
                return UniLockDBResult.NotSupported;
            }

            // The trace text above uses ?. and so is safe to build before this check.
            if (databaseObject == null)
            {
                return UniLockDBResult.Error;
            }
            UniLockDBResult retValue = UniLockDBResult.Error;
            switch (category)
            {
                case UnilockObjectTypeCategory.BaseType:
                case UnilockObjectTypeCategory.DomType:
                    // COUNT(*) always returns a single value; a nonzero count sets result to true.
                    sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE OID={databaseObject.OID}";
                    break;
                case UnilockObjectTypeCategory.Sumtable:
                    // Sumtable rows have no single OID, so each supported type is matched on its
                    // own pair of columns. A wrong object class for the type returns Error, and an
                    // unlisted type returns NotSupported.
                    switch (objectType)
                    {
                        case UniLockObjectType.InputSetup:
                            {
                                if (!(databaseObject is dbInputOpsaetning inputSetup))
                                {
                                    return UniLockDBResult.Error;
                                }
                                sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE KPunkt_OID={inputSetup.KPunkt_OID} AND Indgang={inputSetup.Indgang}";
                            }
                            break;

                        case UniLockObjectType.OutputSetup:
                            {
                                if (!(databaseObject is dbOutputOpsaetning outputSetup))
                                {
                                    return UniLockDBResult.Error;
                                }
                                sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE KPunkt_OID={outputSetup.KPunkt_OID} AND Udgang={outputSetup.Udgang}";
                            }
                            break;
                        case UniLockObjectType.OperatorModuleRights:
                            {
                                if (!(databaseObject is dbOperatoerModulRettighed operatorModulRettighed))
                                {
                                    return UniLockDBResult.Error;
                                }
                                sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Operatoer_OID={operatorModulRettighed.OperatorOid} AND ProgramModul_OID={operatorModulRettighed.ProgramModuleOid}";
                                break;
                            }
                        default:
                            {
                                return UniLockDBResult.NotSupported;
                            }
                    }
                    break;
            }

            try
            {
                // The query always runs against the Primary database. A non-OK result is traced,
                // but any value it returned is still read below.
                retValue = ExecuteScalar(out object retObject, DatabaseType.Primary, sql, traceExInfo);
                if (retValue != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectExist  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sql);
                }

                // In SQL Server COUNT(*) is an int, so the unboxing cast matches; result stays
                // false when no value came back.
                if (retObject != null)
                {
                    result = (int)retObject > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed cast, turns into an Error result that carries
                // the exception.
                retValue = UniLockDBResult.Error;
                retValue.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectExist  Exception  {0}", ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Existence check for Specialized Dom types, whose keys are not a single integer OID; each
        /// supported type is matched on its own set of columns. result is set only when the query
        /// succeeds and returns a value.
        /// </summary>
        private UniLockDBResult SpecializedObjectExist(dbBaseType baseTypeObject, UniLockObjectType objectType, out bool result)
        {
            result = false;
            UniLockDBResult resultValue = UniLockDBResult.Error;
            UnilockObjectTypeCategory category = GetTypeCategory(objectType);

            // Every other category is turned away before any SQL is built.
            if (category != UnilockObjectTypeCategory.SpecializedDomType)
            {
                // this function is intended for Specialized Dom-types (or Dom-types with non int-oids)
                return UniLockDBResult.NotSupported;
            }

            try
            {
                String sql = string.Empty;
                String traceExtraInfo;
                // The lock is held only while the object's properties are read into the SQL text
                // and is released before the query runs. A null object makes lock throw
                // ArgumentNullException, which the catch below turns into an Error result.
                lock (baseTypeObject)
                {
                    switch (objectType)
                    {
                        case UniLockObjectType.PersonGroupMembership:
                            {
                                traceExtraInfo = $"(PersonGroupMembershipExist - PersonId/Prioritet/Element_OID: {((PersonGroupMembership)baseTypeObject).PersonOid}/{((PersonGroupMembership)baseTypeObject).Priority}";
                                sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Person_OID={((PersonGroupMembership)baseTypeObject).PersonOid} AND Priority={((PersonGroupMembership)baseTypeObject).Priority}";
                                break;
                            }
                        case UniLockObjectType.Validity:
                            traceExtraInfo = "(GyldighedsPeriodeExist)";
                            sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Tabel_OID={((dbGyldighedsPeriode)baseTypeObject).TableOid} AND FraDatoTid={((dbGyldighedsPeriode)baseTypeObject).FromDateTime.NormalizeDateTimeToSqlString()} AND TilDatoTid={((dbGyldighedsPeriode)baseTypeObject).ToDateTime.NormalizeDateTimeToSqlString()}";
                            break;

                        case UniLockObjectType.EffectiveAccessRights:
                            traceExtraInfo = "(EffektivAdgangsRettighedExist)";
                            sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE KPunkt_OID={((dbEffektivAdgangsRettighed)baseTypeObject).ControlPointOid} AND Person_OID={((dbEffektivAdgangsRettighed)baseTypeObject).PersonOid}";
                            break;
                        case UniLockObjectType.LocalityNumber:
                            traceExtraInfo = "(LokalitetsNummerExist)";
                            sql = $"SELECT COUNT(*) FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE LokalitetID={((dbLokalitetsNummer)baseTypeObject).LokalitetOid} AND Slags='{(byte)((dbLokalitetsNummer)baseTypeObject).Slags}' AND ObjektID='{((dbLokalitetsNummer)baseTypeObject).ObjektOid}'";
                            break;
                        // Unsupported types are traced and return the initial Error value.
                        default:
                            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"resolution for type: {objectType} - Not supported");
                            return resultValue;
                    }
                }
                if (sql.Length > 0)
                {
                    resultValue = ExecuteScalar(out object retObject, DatabaseType.Primary, sql, traceExtraInfo);
                    // The count is read only when the query reports OK.
                    if (resultValue == UniLockDBResult.OK && retObject != null)
                    {
                        result = (int)retObject > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as an object whose class does not match its objectType cast,
                // are recorded on the Error result without changing the result flag.
                resultValue.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SpecializedObjectExist  Exception  {0}", ex.Message);
            }
            return resultValue;
        }

        /// <summary>
        /// Wraps raw SQL text in a SqlCommand and passes it to the DbCommand overload; the command
        /// is disposed when that call returns.
        /// </summary>
        private UniLockDBResult ExecuteReaderAndCreateObjects(out List<dbBaseType> databaseObjects, DatabaseType dbType, UniLockObjectType objectType, string sql, string traceExInfo)
        {
            using (SqlCommand dbCommand = new SqlCommand(sql))
            {
                return ExecuteReaderAndCreateObjects(out databaseObjects, dbType, objectType, dbCommand, traceExInfo);
            }
        }

        /// <summary>
        /// Runs the command on a new connection and turns each row into an object through
        /// CreateObjectFromRow for the given type. The out list is created before anything can
        /// fail, so callers never receive null. On an exception it still holds the objects read
        /// before the failure.
        /// </summary>
        private UniLockDBResult ExecuteReaderAndCreateObjects(out List<dbBaseType> databaseObjects, DatabaseType dbType, UniLockObjectType objectType, DbCommand dbCommand, string traceExInfo)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            databaseObjects = new List<dbBaseType>();
            try
            {
                // If the connection provider has not been started, the result is Error and the
                // list is empty.
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                // A connection is opened for each call and assigned to the command, replacing any
                // connection the command already had; disposing it closes it when the block ends.
                using (DbConnection dbConnection = DatabaseConnectionProvider.CreateConnection(dbType))
                {
                    dbConnection.Open();
                    dbCommand.Connection = dbConnection;
                    dbCommand.CommandTimeout = 60;  //change timeout from default 30 seconds.
                    using (DbDataReader dbReader = dbCommand.ExecuteReader())
                    {
                        while (dbReader.Read())
                        {
                            // Rows that CreateObjectFromRow cannot turn into an object come back
                            // as null and are skipped, so the list can be shorter than the number
                            // of rows.
                            this.CreateObjectFromRow(out var currObject, dbReader, objectType);

                            if (currObject != null)
                            {
                                databaseObjects.Add(currObject);
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlx)
            {
                // SqlException is caught on its own so that the server's error list is added to
                // the trace; both catches mark the failure as affecting the system.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = sqlx;
                dbResult.FailSeverity = FunctionFailSeverity.FailureAffectsSystem;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2, sqlx.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(sqlx)));
            }
            catch (Exception ex)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                dbResult.FailSeverity = FunctionFailSeverity.FailureAffectsSystem;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2, ex.ToString(), traceExInfo));
            }
            return dbResult;
        }


        /// <summary>
        /// Deletes all rows with a logged DELETE. The retry statement is handed to ExecuteScalar
        /// along with the main one, and the timeout is passed on unchanged, its default being -1.
        /// </summary>
        private UniLockDBResult EmptyTable(DatabaseType database, string tableName, int timeoutSeconds = -1)
        {
            /* This is in case a real delete should fail. */
            /* If we are in a failure mode, we must make sure that the table is empty */
            string tryAgainSql = "Delete from " + tableName + " ";

            string mainSql = "DELETE FROM " + tableName;
            return ExecuteScalar(out object retObject, database, mainSql, tryAgainSql, timeoutSeconds);
        }

        /// <summary>
        /// Empties a table with TRUNCATE, with a DELETE statement passed along as the retry. If the
        /// schema manipulator says the table does not exist, it returns OK without running any SQL.
        /// If no manipulator is resolved, the truncate runs anyway.
        /// </summary>
        private UniLockDBResult TruncateTable(DatabaseType database, string tableName)
        {
            ISchemaManipulator schemaManipulator = UnityConfiguration.Container
                                                                     .Resolve<IBusinessLayerFactory>()
                                                                     .GetDatabaseFactory()
                                                                     .GetDataLayerFactory()
                                                                     .GetMaintenanceFactory().GetSchemaManipulator();
            // The manipulator is resolved through the Unity container and the factory chain on
            // every call.
            if (schemaManipulator != null)
            {
                if (!schemaManipulator.ExistingTable(database, tableName))
                {
                    return UniLockDBResult.OK;
                }
            }

            /* This is in case a real Truncate should fail. */
            /* If we are in a failure mode, we must make sure that the table is empty */
            string tryAgainSql = "Delete from " + tableName + " ";

            string mainSql = "TRUNCATE TABLE " + tableName;
            return ExecuteScalar(out object retObject, database, mainSql, tryAgainSql);
        }

        /// <summary>
        /// Reads rows of (OID, name) from the given SQL and appends them to the caller's list, all
        /// tagged with the given object type. The list is not cleared first, so repeated calls add
        /// to it.
        /// </summary>
        private UniLockDBResult GetItems(string sql, UniLockObjectType objectType,

                                        ref List<dbTimetableRelatedObjects> timetableRelatedObjects)
        {
            DbDataReader reader = null;
            UniLockDBResult retValue;

            try
            {
                retValue = ExecuteReader(out reader, DatabaseType.Primary, sql, "GetItemsWithTimetablesRelatedToControlpoint");

                if (retValue == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        dbTimetableRelatedObjects currObject = new dbTimetableRelatedObjects();

                        // A NULL in column 0 leaves the OID at its default.
                        if (!reader.IsDBNull(0))
                        {
                            // The OID column may be int or bigint depending on the query; any
                            // other column type also leaves the OID at its default.
                            if (reader.GetFieldType(0) == typeof(int))
                            {
                                currObject.OID = reader.GetInt32(0);
                            }
                            else if (reader.GetFieldType(0) == typeof(long))
                            {
                                currObject.OID = reader.GetInt64(0);
                            }
                        }

                        if (!reader.IsDBNull(1))
                        {
                            currObject.Name = reader.GetString(1);
                        }

                        currObject.ObjectType = objectType;
                        timetableRelatedObjects.Add(currObject);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from a failed read, gives Error, and the rows added
                // before it stay in the list.
                retValue = UniLockDBResult.Error;
            }
            finally
            {
                // The reader may still be null if ExecuteReader failed, so ?. guards the dispose.
                reader?.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Merges a batch into the list one element at a time, using the OID check in
        /// AddRelatedObject.
        /// </summary>
        private void AddRelatedObjects(ref List<dbTimetableRelatedObjects> timetableRelatedObjects, List<dbTimetableRelatedObjects> addElement)
        {
            foreach (var curr in addElement)
            {
                AddRelatedObject(ref timetableRelatedObjects, curr);
            }
        }

        /// <summary>
        /// Adds the element only if no element with the same OID is already in the list, so the
        /// first one with a given OID wins, whatever its object type.
        /// </summary>
        private void AddRelatedObject(
                                        ref List<dbTimetableRelatedObjects> timetableRelatedObjects,
                                         dbTimetableRelatedObjects addElement)
        {
            // This is a linear scan, so merging n elements costs O(n^2) comparisons.
            if (timetableRelatedObjects.FirstOrDefault(ro => ro.OID == addElement.OID) == null)
            {
                timetableRelatedObjects.Add(addElement);
            }
        }

        /// <summary>
        /// Reads timetable OIDs from column 0 into the caller's set. The set drops duplicates, so
        /// several queries can feed the same set before DeleteUnusedTimeTables uses it.
        /// </summary>
        private UniLockDBResult AddTimetablesToUsedList(string sql,
                                         HashSet<long> timetableOIDList)
        {
            DbDataReader reader = null;
            UniLockDBResult retValue;
            string methodName = "AddTimetablesToUsedList";

            try
            {
                retValue = ExecuteReader(out reader, DatabaseType.Primary, sql, methodName);

                if (retValue == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        // NULL OIDs are skipped; both int and bigint columns are accepted, and
                        // each value is cast to uint before it is stored.
                        if (!reader.IsDBNull(0))
                        {
                            if (reader.GetFieldType(0) == typeof(int))
                            {
                                timetableOIDList.Add((uint)reader.GetInt32(0));
                            }
                            else if (reader.GetFieldType(0) == typeof(long))
                            {
                                timetableOIDList.Add((uint)reader.GetInt64(0));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                retValue = UniLockDBResult.Error;
            }
            finally
            {
                reader?.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Deletes the control point's locality-number rows of the timetable kind whose ObjektID is
        /// not in the set. With an empty set nothing is deleted, so an empty list never wipes every
        /// row of the control point.
        /// </summary>
        private void DeleteUnusedTimeTables(long kpunktOID, HashSet<long> timetableOIDList)
        {
            List<long> usedList = timetableOIDList.ToList();

            // Example: for control point 7 and the set {3, 9} the statement ends "LokalitetID=7
            // AND Slags=<timetable type byte> AND ObjektID!=3 AND ObjektID!=9".
            if (timetableOIDList.Count > 0)
            {
                StringBuilder sqlBuilder = new StringBuilder();

                // The row kind is stored as the byte value of the timetable object type.
                sqlBuilder.AppendFormat("DELETE FROM {0} WHERE LokalitetID={1} AND Slags={2} AND ",
                                        UTDatabase.TableNameFromType(UniLockObjectType.LocalityNumber, false),
                                        kpunktOID, (byte)UniLockObjectType.Tidstabel);

                for (int i = 0; i < usedList.Count; i++)
                {
                    sqlBuilder.AppendFormat("ObjektID!={0}", usedList[i]);
                    // The set's count equals usedList.Count, so " AND " goes between terms and
                    // never after the last one.
                    if (i + 1 < timetableOIDList.Count)
                    {
                        sqlBuilder.Append(" AND ");
                    }
                }

                {
                    // The result of the delete is discarded, so a failure here is not reported to
                    // the caller.
                    ExecuteScalar(out _, DatabaseType.Primary, sqlBuilder.ToString(), string.Empty);
                }
            }
        }

        /// <summary>
        /// Maps a person unique field to its master-data field number as a byte.
        /// </summary>
        private byte UniqueFieldToStamdataField(PersonUniqueField uniqueField)
        {
            MasterDataFieldNumber? masterDataFieldNumber = UniLockTypeConversion.UniqueFieldToMasterDataField(uniqueField);
            if (masterDataFieldNumber == null)
            {
                // 255 is the return value when the field has no master-data mapping, so callers
                // must check for it before using the value as a field number.
                return 255;
            }

            return (byte)masterDataFieldNumber;
        }

        /// <summary>
        /// Loads every data-exchange channel whose ExchangeType equals the given type. The out list
        /// is always created, and it stays empty on failure or when no rows match.
        /// </summary>
        private UniLockDBResult LoadDataExchangeChannels(out List<dbDataExchange> dataExchangeChannels, DataExchangeType exchangeType)
        {
            dataExchangeChannels = new List<dbDataExchange>();
            string traceExInfo = "LoadDataExchangeChannels";
            // The condition is built from the property name and turned into text for
            // CreateSelectScript.
            var condition = SqlCompareCondition.Equals(nameof(dbDataExchange.ExchangeType), exchangeType);
            var sql = CreateSelectScript(UniLockObjectType.DataExchangeChannel, condition.ToString(), null);
            var dbResult = ExecuteReaderAndCreateObjects(out List<dbBaseType> retObjects, DatabaseType.Primary, UniLockObjectType.DataExchangeChannel, sql, traceExInfo);

            if (dbResult.IsOk)
            {
                foreach (var retObject in retObjects)
                {
                    // Objects of any other class are traced and left out of the list.
                    if (retObject is dbDataExchange)
                    {
                        dataExchangeChannels.Add(retObject as dbDataExchange);
                        // The result is reassigned for each object, so the final value reflects
                        // only the last object checked; with no rows the OK from the query is
                        // returned.
                        dbResult = UniLockDBResult.OK;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExportChannels  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, retObject.ToString());
                        dbResult = UniLockDBResult.Error;
                    }
                }
            }

            return dbResult;
        }

    }

}
