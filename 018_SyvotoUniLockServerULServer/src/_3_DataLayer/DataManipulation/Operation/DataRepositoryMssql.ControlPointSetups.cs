/*
 * Reads and writes control point setup data in the MSSQL repository. It collects the timetables a
 * control point uses, removes group access rights, finds data exchanges that use a person group,
 * saves, loads and deletes log setups with their child rows, and loads input setups, output setups
 * and DAS groups. Most methods either build SQL text and run it through ExecuteNonQuery or a
 * DbConnection, or go through the generic LoadDomObject, LoadAllDomObjects and SaveDomObject
 * calls. Group-related work is passed on to the m_GroupManipulator field. Every method reports its
 * outcome as a UniLockDBResult. Where a method catches an exception, it turns it into Error and
 * attaches the exception if it records one.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql: DataRepositoryMssqlBase, IDataRepository
    {
        /// <summary>
        /// Collects into a set the OIDs of every timetable the control point uses, both directly
        /// and through other timetables, and then passes the set to DeleteUnusedTimeTables if
        /// nothing failed. Each source is limited to OIDs between the Timetable type's base OID and
        /// last OID, so 0 or OIDs of other object types in those columns are never picked up.
        /// Exceptions are not rethrown; they make the result Error and skip the delete call.
        /// </summary>
        public UniLockDBResult GetTimetablesUsedByControlPoint(long controlPointOid, out HashSet<long> timetableOIDList)
        {
            // The set is created before the try block, so the caller gets a non-null set even when
            // a query throws.
            timetableOIDList = new HashSet<long>();

            UniLockDBResult result;
            // Each step overwrites result, so this flag remembers any step that returned neither
            // OK nor EmptyResultSet; an empty step does not count as a failure.
            var anyStepFailed = false;
            try
            {
                long baseOID = UniLockOID.GetBaseOID(UniLockObjectType.Timetable);
                long lastOID = UniLockOID.GetLastOID(UniLockObjectType.Timetable);

                #region Find all used Timetables

                StringBuilder timeTableQuery = new StringBuilder();

                // Five sources are combined with UNION, which also drops duplicates: non-deleted
                // access rights on the control point; its OvervaagningsTidstabel_OID, only while
                // OvervaagningAktiv is true; the LogTidstabel_OID of its input setups; the
                // TidsstyringsTidstabel_OID of its output setups; and the timetables of the log
                // setup it links through LogOpsaetning_OID.
                timeTableQuery.Append("SELECT DISTINCT ear.Tidstabel_OID AS TableOID ");
                timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.ControlPointAccessRight)} AS ear ");
                timeTableQuery.Append("WHERE ear.IsDeleted = 'false' ");
                timeTableQuery.Append($"AND ear.KPunkt_OID = {controlPointOid} ");
                timeTableQuery.Append($"AND ear.Tidstabel_OID >= {baseOID} ");
                timeTableQuery.Append($"AND ear.Tidstabel_OID <= {lastOID} ");

                timeTableQuery.Append("UNION ");
                timeTableQuery.Append("SELECT DISTINCT cp.OvervaagningsTidstabel_OID AS TableOID ");
                timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint)} AS cp ");
                timeTableQuery.Append($"WHERE cp.OID = {controlPointOid} ");
                timeTableQuery.Append("AND cp.OvervaagningAktiv = 'true' ");
                timeTableQuery.Append($"AND cp.OvervaagningsTidstabel_OID >= {baseOID} ");
                timeTableQuery.Append($"AND cp.OvervaagningsTidstabel_OID <= {lastOID} ");

                timeTableQuery.Append("UNION ");
                timeTableQuery.Append("SELECT DISTINCT cpi.LogTidstabel_OID AS TableOID ");
                timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.InputSetup)} AS cpi ");
                timeTableQuery.Append($"WHERE cpi.KPunkt_OID = {controlPointOid} ");
                timeTableQuery.Append($"AND cpi.LogTidstabel_OID >= {baseOID} ");
                timeTableQuery.Append($"AND cpi.LogTidstabel_OID <= {lastOID} ");

                timeTableQuery.Append("UNION ");
                timeTableQuery.Append("SELECT DISTINCT cpo.TidsstyringsTidstabel_OID AS TableOID ");
                timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.OutputSetup)} AS cpo ");
                timeTableQuery.Append($"WHERE cpo.KPunkt_OID = {controlPointOid} ");
                timeTableQuery.Append($"AND cpo.TidsstyringsTidstabel_OID >= {baseOID} ");
                timeTableQuery.Append($"AND cpo.TidsstyringsTidstabel_OID <= {lastOID} ");

                timeTableQuery.Append("UNION ");
                timeTableQuery.Append("SELECT DISTINCT lst.Tidstabel_OID ");
                timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.LogSetuptimeTable)} AS lst ");
                timeTableQuery.Append($"INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint)} AS cp ");
                timeTableQuery.Append("ON cp.LogOpsaetning_OID = lst.LogOpsaetninger_OID ");
                timeTableQuery.Append($"WHERE cp.OID = {controlPointOid} ");
                timeTableQuery.Append($"AND lst.Tidstabel_OID >= {baseOID} ");
                timeTableQuery.Append($"AND lst.Tidstabel_OID <= {lastOID}");

                result = AddTimetablesToUsedList(timeTableQuery.ToString(), timetableOIDList);
                anyStepFailed |= !result.IsOkOrEmptyResult;

                HashSet<long> timeTableOidsUsedByGroups;
                // Timetables used by group access rights are filtered by the same OID range. If
                // this load fails, the search goes on but nothing is deleted.
                result = m_GroupManipulator.LoadTimeTableOidsUsedByGroups(controlPointOid, out timeTableOidsUsedByGroups);
                anyStepFailed |= !result.IsOkOrEmptyResult;
                // Only an OK load adds OIDs; EmptyResultSet leaves the set unchanged and is not
                // counted as a failure.
                if (result.IsOk)
                {
                    foreach (long oid in timeTableOidsUsedByGroups)
                    {
                        // Example: with a range of 1000 to 1999, a group OID of 1500 is added,
                        // while 0 or 2500 is skipped.
                        if (oid >= baseOID && oid <= lastOID)
                        {
                            timetableOIDList.Add(oid);
                        }
                    }
                }

                dbAlarmSetup alarmSetup;
                result = LoadAlarmSetupForKPunkt(controlPointOid, out alarmSetup);
                anyStepFailed |= !result.IsOkOrEmptyResult;

                // Alarm setup timetables are searched only when the load returned exactly OK and
                // the control point's DAS type is something other than None.
                if (result == UniLockDBResult.OK && alarmSetup.DASType != DASType.None)
                {
                    timeTableQuery = new StringBuilder();

                    string alarmSetupTableName = UTDatabase.TableNameFromType(UniLockObjectType.DASGroupAlarmSetup);

                    // For Integrated, the alarm setup row is matched by its own OID being the
                    // control point OID; both its ArbejdstidTidstabel_OID and its
                    // BagstopperTidstabel_OID count as used.
                    if (alarmSetup.DASType == DASType.Integrated)
                    {
                        //Tables below is used by alarmsetups linked directly to controlpoints
                        timeTableQuery.Append("SELECT DISTINCT als.ArbejdstidTidstabel_OID ");
                        timeTableQuery.Append($"FROM {alarmSetupTableName} AS als ");
                        timeTableQuery.Append($"WHERE als.OID = {controlPointOid} ");
                        timeTableQuery.Append($"AND als.ArbejdstidTidstabel_OID >= {baseOID} ");
                        timeTableQuery.Append($"AND als.ArbejdstidTidstabel_OID <= {lastOID} ");

                        timeTableQuery.Append("UNION ");
                        timeTableQuery.Append("SELECT DISTINCT BagstopperTidstabel_OID ");
                        timeTableQuery.Append($"FROM {alarmSetupTableName} AS als ");
                        timeTableQuery.Append($"WHERE als.OID = {controlPointOid} ");
                        timeTableQuery.Append($"AND als.BagstopperTidstabel_OID >= {baseOID} ");
                        timeTableQuery.Append($"AND als.BagstopperTidstabel_OID <= {lastOID}");
                    }
                    else if (alarmSetup.DASType == DASType.Group)
                    {
                        //Tables below is used by alarmsetups linked to alarm groups
                        timeTableQuery.Append("SELECT DISTINCT als.ArbejdstidTidstabel_OID ");
                        timeTableQuery.Append($"FROM {alarmSetupTableName} AS als ");
                        timeTableQuery.Append($"INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.DASGroup)} AS das ");
                        timeTableQuery.Append($"ON das.AlarmSetup_OID = als.OID ");
                        timeTableQuery.Append($"WHERE das.OID = {alarmSetup.DASGruppe_OID} ");
                        timeTableQuery.Append($"AND als.ArbejdstidTidstabel_OID >= {baseOID} ");
                        timeTableQuery.Append($"AND als.ArbejdstidTidstabel_OID <= {lastOID} ");

                        timeTableQuery.Append("UNION ");
                        timeTableQuery.Append("SELECT DISTINCT als.BagstopperTidstabel_OID ");
                        timeTableQuery.Append($"FROM {alarmSetupTableName} AS als ");
                        timeTableQuery.Append($"INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.DASGroup)} AS das ");
                        timeTableQuery.Append($"ON das.AlarmSetup_OID = als.OID ");
                        timeTableQuery.Append($"WHERE das.OID = {alarmSetup.DASGruppe_OID} ");
                        timeTableQuery.Append($"AND als.BagstopperTidstabel_OID >= {baseOID} ");
                        timeTableQuery.Append($"AND als.BagstopperTidstabel_OID <= {lastOID}");
                    }

                    result = AddTimetablesToUsedList(timeTableQuery.ToString(), timetableOIDList);
                    anyStepFailed |= !result.IsOkOrEmptyResult;
                }

                // Skipped when the set is empty, because an IN list with no values is not valid
                // SQL.
                if (timetableOIDList.Count > 0)
                {
                    int usedTimeTables = timetableOIDList.Count;
                    // Follows active OtherTimeTable exceptions transitively. Each round queries
                    // with the whole current set and stops once a round adds nothing. Example:
                    // from {5, 7} (count 2), an exception on 7 pointing to 9 raises the count to
                    // 3, so the loop repeats; the next round from {5, 7, 9} finds nothing new, the
                    // count stays 3 and the loop ends.
                    bool retry = true;
                    while (retry)
                    {
                        timeTableQuery = new StringBuilder();

                        timeTableQuery.Append("SELECT DISTINCT te.OtherTimetable_OID ");
                        timeTableQuery.Append($"FROM {UTDatabase.TableNameFromType(UniLockObjectType.TimetableException)} AS te ");
                        // The current set is written into the IN list as comma-separated numbers,
                        // so {5, 7} gives IN (5,7).
                        timeTableQuery.Append("WHERE te.Timetable_OID IN (" + string.Join(",", timetableOIDList) + ")");
                        timeTableQuery.Append("AND te.Active = 'True' ");
                        timeTableQuery.Append($"AND te.FunctionType = {(long) TimetableFunction.OtherTimeTable} ");
                        timeTableQuery.Append($"AND te.OtherTimetable_OID >= {baseOID} ");
                        timeTableQuery.Append($"AND te.OtherTimetable_OID <= {lastOID}");

                        // Each round's outcome replaces result without being added to
                        // anyStepFailed, so after the loop result holds the last round's outcome.
                        result = AddTimetablesToUsedList(timeTableQuery.ToString(), timetableOIDList);

                        retry = usedTimeTables != timetableOIDList.Count;
                        usedTimeTables = timetableOIDList.Count;
                    }
                }

                #endregion
            }
            catch (Exception)
            {
                result = UniLockDBResult.Error;
            }
            

            // The set is still handed out as complete as the steps allow, but a failed step makes the
            // result Error.
            if (anyStepFailed)
            {
                result = UniLockDBResult.Error;
            }

            // DeleteUnusedTimeTables runs only when no step was flagged and the last result was OK
            // or EmptyResultSet; an exception also prevents it, because the catch has set Error.
            if (result.IsOkOrEmptyResult)
            {
                DeleteUnusedTimeTables(controlPointOid, timetableOIDList);
            }
            return result;
        }

        /// <summary>
        /// Passes straight through to the group manipulator, which supplies the group access rights
        /// on the control point.
        /// </summary>
        public UniLockDBResult LoadGroupsUsedByKPunkt(long controlPointOid, out List<dbGroupControlPointAccessRight> accessRights)
        {
            return m_GroupManipulator.LoadGroupsUsedByControlPoint(controlPointOid, out accessRights);
        }

        /// <summary>
        /// Deletes one group's control point access rights through the group manipulator. A group
        /// OID of 0 is rejected with a trace and Error before any database call. Exceptions come
        /// back as Error with the exception attached.
        /// </summary>
        public UniLockDBResult DeleteAdgangsrettighederForGroup(long groupOid)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            if (groupOid == 0)
            { 
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteAdgangsrettighederForGroup  {0}  GroupOID: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, groupOid);
                return result;
            }


            try
            {
                result = m_GroupManipulator.DeleteControlPointAccessRights(groupOid);
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteAdgangsrettighederForGroup  Exception  {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Runs one DELETE per entry, matching both the group OID and the control point OID. A
        /// failed entry does not stop the loop, so later entries are still deleted, and the result
        /// is OK only if every delete returned OK. A null list gives Error; an empty list gives OK
        /// with no statement run.
        /// </summary>
        public UniLockDBResult DeleteKPunktAccessListFromGroup(List<dbGroupControlPointAccessRight> controlPointAccessList)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            const string sqlMsg = "DeleteKPunktAccessListFromGroup";
            bool deleteOperation = true;

            if (controlPointAccessList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteKPunktAccessListFromGroup  {0}  KPunktAccessList",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            try
            {
                foreach (var accessEntry in controlPointAccessList)
                {
                    //build sql string
                    string sqlString = string.Format("DELETE FROM {0} WHERE PersonGruppe_OID={1} AND KPunkt_OID={2}",
                                                     UTDatabase.TableNameFromType(UniLockObjectType.GroupControlPointAccessRight),
                                                     accessEntry.GroupOid, accessEntry.ControlPointOid);

                    //execute sql
                    int rowsAffected;
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                    // Stays false after the first failed delete, so a later success cannot hide
                    // it.
                    deleteOperation &= (result == UniLockDBResult.OK);
                }

                if (deleteOperation)
                {
                    result = UniLockDBResult.OK;
                }
                else
                {
                    result = UniLockDBResult.Error;
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteKPunktAccessListFromGroup  Exception  {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Fills one dictionary with the data exchanges of the given type that use the person
        /// group. It reads two sources: data exchange items whose ItemID is ControlPointGroupOID
        /// and whose NumberValue equals the OID, and data exchange sub-objects whose SubObject_OID
        /// equals it. An OID of 0 returns EmptyResultSet with an empty dictionary and runs no
        /// query.
        /// </summary>
        public UniLockDBResult LoadDataExchangesUsingPersonGroup(long oid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange)
        {
            usedByDataExchange = new dbOIDDictionary();
            if (oid == 0)
            {
                return UniLockDBResult.EmptyResultSet;
            }

            string sqlDataExchangeControlPointGroup = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.DataExchangeItem, new Dictionary<string, object>
                                                                                                                                  {
                                                                                                                                      {"ItemID", DataExchangeItemIdEnum.ControlPointGroupOID},
                                                                                                                                      {"NumberValue", oid}
                                                                                                                                  });

            // A failing first read returns a plain Error and skips the second read; the first
            // read's own result is not passed on.
            if (!ReadDataExchangeUsingObject(oid, exchangeType, sqlDataExchangeControlPointGroup, ref usedByDataExchange).IsOk)
            {
                return UniLockDBResult.Error;
            }


            string sqlDataExchangeTransferAccessGroup = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.DataExchangeSubObject, new Dictionary<string, object>
                                                                                                                                            {
                                                                                                                                                {"SubObject_OID", oid}
                                                                                                                                            });

            // Both reads write into the same dictionary through ref, and the second read's result
            // becomes the method's result.
            return ReadDataExchangeUsingObject(oid, exchangeType, sqlDataExchangeTransferAccessGroup, ref usedByDataExchange);
        }

        /// <summary>
        /// Saves a log setup and replaces its timetable and interlocking order lists. The setup
        /// object is saved first to get its OID, which keys the child rows. The old child rows are
        /// deleted before the new ones are inserted, so saving again replaces the lists instead of
        /// adding to them. The method returns at the first step that is not OK, and oid then holds
        /// whatever SaveDomObject gave back.
        /// </summary>
        public UniLockDBResult SaveLogOpsaetning(dbLogOpsaetning logSetup, Dictionary<ushort, long> timeTables, Dictionary<ushort, long> forholdsOrdreDictionary, out long oid)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            // Built before the null check, which is why logSetup is accessed with the
            // null-conditional operator.
            string sqlMsg = $"(SaveLogOpsaetningComplete):{logSetup?.ObjectName}";

            oid = 0;

            // If any argument is null, the result is Error, oid is 0 and nothing is written.
            if (logSetup == null || timeTables == null || forholdsOrdreDictionary == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLogOpsaetning  {0}", ULServerStringResources.DataLayerManagerType_Trace9);
                return result;
            }


            try
            {
                // 1) Save logSetup in database
                result = SaveDomObject(logSetup, UniLockObjectType.LogSetup, out oid);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                // The child row statements below are built from logSetup.OID, so it must hold the
                // saved OID before they run.
                logSetup.OID = oid;

                // 2) Clear old lists of timetables and order stations
                string sqlString = $"DELETE FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={logSetup.OID}";
                int rowsAffected;
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                sqlString = $"DELETE FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={logSetup.OID}";
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                //3) Save timetables, interlockingOrder
                foreach (var t in timeTables)
                {
                    sqlMsg = $"(SaveLogOpsaetningComplete:LogOpsaetninger_Tidstabeller) {logSetup.OID}/{t.Key}/{t.Value}";
                    // The INSERT names no columns, so the values go in table column order: log
                    // setup OID, then the dictionary key, then the value. LoadLogOpsaetning reads
                    // key and value back from columns 1 and 2. Example: key 3 with value 1234
                    // under setup 42 becomes the row (42, 3, 1234).
                    sqlString = $"INSERT INTO LogOpsaetninger_Tidstabeller VALUES ({logSetup.OID},{t.Key},{t.Value})";
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                    if (result != UniLockDBResult.OK)
                    {
                        return result;
                    }
                }

                foreach (var fo in forholdsOrdreDictionary)
                {
                    sqlMsg = $"(SaveLogOpsaetningComplete:LogOpsaetninger_Forholdsordrer) {logSetup.OID}/{fo.Key}/{fo.Value}";
                    sqlString = $"INSERT INTO LogOpsaetninger_Forholdsordrer VALUES ({logSetup.OID},{fo.Key},{fo.Value})";
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                    if (result != UniLockDBResult.OK)
                    {
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLogOpsaetning  Exception  {0}", ex.Message);
            }

            return result;
        }
        
        /// <summary>
        /// Loads the log setup object and its two child lists from the same tables and columns that
        /// SaveLogOpsaetning writes. An OID of 0 gives Error, a null setup and empty dictionaries.
        /// If the connection provider is not started, the setup comes back with empty dictionaries
        /// and the object load's result.
        /// </summary>
        public UniLockDBResult LoadLogOpsaetning(long logOid, out dbLogOpsaetning logSetup, out Dictionary<ushort, long> timeTables, out Dictionary<ushort, long> operationOrders)
        {
            logSetup = null;
            timeTables = new Dictionary<ushort, long>();
            operationOrders = new Dictionary<ushort, long>();

            UniLockDBResult result;
            try
            {
                if (logOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLogOpsaetning  {0}  OID", ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                //Get the object at da database level
                dbBaseTypeDOM baseTypeDOM;

                result = LoadDomObject(out baseTypeDOM, logOid, UniLockObjectType.LogSetup);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                // The as cast gives null instead of throwing when the loaded object is not a
                // dbLogOpsaetning, and result stays OK in that case.
                logSetup = baseTypeDOM as dbLogOpsaetning;

                if (DatabaseConnectionProvider.IsStarted)
                {
                    using (DbConnection connection = DatabaseConnectionProvider.CreateConnection(DatabaseType.UnilockDB))
                    {
                        connection.Open();
                        // One command is reused for both queries; each reader is disposed before
                        // the next ExecuteReader runs on the same connection.
                        using (DbCommand command = connection.CreateCommand())
                        {
                            //Load Tidstabeller
                            string query = $"SELECT * FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={logOid}";
                            command.CommandText = query;

                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    //Temp fix for MSSQL - does not know unsigned short and int (no log entry is will have more than 4 billion time tables or interlockingorders)
                                    ushort logEntry = (ushort) reader.GetInt16(1);
                                    uint timetableOID = (uint) reader.GetInt32(2);
                                    // Dictionary.Add throws on a repeated key. The catch turns
                                    // that into Error and leaves the entries read so far in the
                                    // dictionaries.
                                    timeTables.Add(logEntry, timetableOID);
                                }
                            }

                            //Load forholdsordrer
                            query = $"SELECT * FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={logOid}";
                            command.CommandText = query;

                            using (DbDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    //Temp fix for MSSQL - does not know unsigned short and int (no log entry is will have more than 4 billion time tables or interlockingorders)
                                    ushort logEntry = (ushort) reader.GetInt16(1);
                                    uint timetableOID = (uint) reader.GetInt32(2);
                                    // These interlocking orders come from
                                    // LogOpsaetninger_Forholdsordrer, the table that
                                    // SaveLogOpsaetning fills from forholdsOrdreDictionary.
                                    operationOrders.Add(logEntry, timetableOID);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLogOpsaetning  Exception  {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Deletes a log setup: both child tables first, then the setup row itself. Because the
        /// method stops at the first delete that is not OK, the setup row is removed only after
        /// both child deletes have succeeded. An OID of 0 gives Error before any statement runs.
        /// </summary>
        public UniLockDBResult DeleteLogOpsaetning(long logSetupOid)
        {
            UniLockDBResult result;

            string sqlMsg = $"(DeleteLogOpsaetning - OID: {logSetupOid}";
            try
            {
                if (logSetupOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteLogOpsaetning  {0}  OID",
                        ULServerStringResources.DataLayerManagerType_Trace5);
                    return UniLockDBResult.Error;
                }

                string sqlString = $"DELETE FROM LogOpsaetninger_Tidstabeller WHERE LogOpsaetninger_OID={logSetupOid}";
                int rowsAffected;
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                sqlString = $"DELETE FROM LogOpsaetninger_Forholdsordrer WHERE LogOpsaetninger_OID={logSetupOid}";
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }

                // The parent table name comes from UTDatabase, while the two child table names
                // above are written out in the SQL.
                sqlString = $"DELETE FROM {UTDatabase.TableNameFromType(UniLockObjectType.LogSetup)} WHERE OID={logSetupOid}";
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UnilockDB, sqlString, sqlMsg);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteLogOpsaetning  Exception  {0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Loads every input setup whose KPunkt_OID matches the control point. The capacity of 8
        /// only sets the list's starting size; more rows are still added. Any result other than OK
        /// leaves the list empty.
        /// </summary>
        public UniLockDBResult LoadAllInputOpsaetningerForKPunkt(long controlPointoid, out List<dbInputOpsaetning> inputSetup)
        {
            const int maxInputSetups = 8;
            inputSetup = new List<dbInputOpsaetning>(maxInputSetups);

            List<dbBaseTypeDOM> baseTypeDOM;
            string filter = $"KPunkt_OID = {controlPointoid}";
            UniLockDBResult result = LoadAllDomObjects(out baseTypeDOM, UniLockObjectType.InputSetup, filter);
            if (result == UniLockDBResult.OK)
            {
                // Load all inputsetup objects
                foreach (var item in baseTypeDOM)
                {
                    // The as cast adds null for any loaded object that is not a dbInputOpsaetning.
                    inputSetup.Add(item as dbInputOpsaetning);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Loads the control point's output setups sorted by Udgang in ascending order. On OK the
        /// list created with capacity 11 is replaced; otherwise it stays empty. If an object has
        /// another type, Cast throws an InvalidCastException, which is not caught here.
        /// </summary>
        public UniLockDBResult LoadAllOutputOpsaetningerForKPunkt(long controlPointOid, out List<dbOutputOpsaetning> outputSetup)
        {
            outputSetup = new List<dbOutputOpsaetning>(11);
            List<dbBaseTypeDOM> baseTypeDOM;
            string filter = $"KPunkt_OID = {controlPointOid}";
            UniLockDBResult result = LoadAllDomObjects(out baseTypeDOM, UniLockObjectType.OutputSetup, filter);
            if (result == UniLockDBResult.OK)
            {
                outputSetup = baseTypeDOM.Cast<dbOutputOpsaetning>().OrderBy(n => n.Udgang).ToList();
            }

            return result;
        }

        /// <summary>
        /// Loads a DAS group, then the alarm setup named by its AlarmSetupOID. If the group loads
        /// but the alarm setup does not, dasGroup is set, alarmSetup stays null and the alarm setup
        /// load's result is returned. Both direct casts throw if the loaded object has another
        /// type.
        /// </summary>
        public UniLockDBResult LoadDASGroup(long dasGroupOid, out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup)
        {
            dasGroup = null;
            alarmSetup = null;

            dbBaseTypeDOM dasGroupDom;
            UniLockDBResult result = LoadDomObject(out dasGroupDom, dasGroupOid, UniLockObjectType.DASGroup);
            if (result == UniLockDBResult.OK)
            {
                dasGroup = (dbDASGroup)dasGroupDom;

                dbBaseTypeDOM alarmSetupDom;
                result = LoadDomObject(out alarmSetupDom, dasGroup.AlarmSetupOID, UniLockObjectType.DASGroupAlarmSetup);
                if (result == UniLockDBResult.OK)
                {
                    alarmSetup = (dbAlarmSetup)alarmSetupDom;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads every DAS group; any result other than OK leaves the list empty.
        /// </summary>
        public UniLockDBResult LoadAllDASGroups(out List<dbDASGroup> dasGroups)
        {
            dasGroups = new List<dbDASGroup>();
            List<dbBaseTypeDOM> temp;
            UniLockDBResult result = LoadAllDomObjects(out temp, UniLockObjectType.DASGroup);

            if (result == UniLockDBResult.OK)
            {
                dasGroups.AddRange(temp.Cast<dbDASGroup>());
            }
            return result;
        }


    }
}
