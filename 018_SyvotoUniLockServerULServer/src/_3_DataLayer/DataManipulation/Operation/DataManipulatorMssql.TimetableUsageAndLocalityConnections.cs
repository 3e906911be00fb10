/*
 * Data-layer methods of the SQL Server manipulator partial class, covering three areas: finding
 * the timetables a control point uses, group access rights and person groups, and loading and
 * saving locality connections. Each method builds SQL text with its values formatted inline and
 * runs it through ExecuteReaderAndCreateObjects or ExecuteNonQuery. Each returns a UniLockDBResult
 * and hands back loaded objects through out parameters. The timetable search unions several table
 * queries, adds group and alarm-setup timetables, follows function definitions until the set stops
 * growing, and only then calls DeleteUnusedTimeTables. Saving a locality connection reuses a
 * matching stored row or inserts a new one, then removes connection rows that no locality
 * references.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataMaintenance;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.UnilockCommonResources.LocalizationStrings;
using Syvoto.UniLock.Server.ULServer._0_BusinessLogic.ServerParametersManagement.DataContracts.Types;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        /// <summary>
        /// Collects every timetable OID the control point reaches, directly or through a chain of
        /// functions, into a set. It returns Error if any step fails or throws, and asks
        /// DeleteUnusedTimeTables to act on the set only when the overall result is OK or an empty
        /// result.
        /// </summary>
        public UniLockDBResult GetTimetablesUsedByControlPoint(long controlPointOid, out HashSet<long> timetableOIDList)
        {
            // The set is created before the try block, so callers get an empty, non-null set even
            // when a query throws.
            timetableOIDList = new HashSet<long>();
            var dbRes = UniLockDBResult.Error;
            // Each step overwrites dbRes with its own result, so this flag is the only record of
            // an earlier failure once a later step succeeds.
            var anyStepFailed = false;
            try
            {
                // Every query below filters on this base-to-last OID range, so only values inside
                // the range UniLockOID gives for the timetable type reach the set.
                var timetableBaseOid = UniLockOID.GetBaseOID(UniLockObjectType.UniLockTimeTable);
                var timetableLastOid = UniLockOID.GetLastOID(UniLockObjectType.UniLockTimeTable);
                var sqlSb = new StringBuilder();
                
                // Check KPunkter og LogOpsaetninger
                {
                    // The five SELECTs below are joined by UNION into one statement, and UNION
                    // also removes duplicates across them. The result column takes the name
                    // TableOID from this first SELECT, and AddTimetablesToUsedList adds each
                    // returned value to the set.
                    sqlSb.AppendFormat("SELECT DISTINCT Tidstabel_OID AS TableOID FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.KPunkt));
                    sqlSb.AppendFormat("WHERE IsDeleted ='false' AND KPunkt_OID = {0} AND Tidstabel_OID >= {1} AND Tidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);
                    
                    sqlSb.Append(" UNION ");
                    // Monitoring timetables count only while monitoring is active on the row whose
                    // OID is the control point OID.
                    sqlSb.AppendFormat("SELECT DISTINCT OvervaagningsTidstabel_OID AS TableOID FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.TidsstyringElement));
                    sqlSb.AppendFormat("WHERE OID = {0} AND OvervaagningAktiv = 'true' AND OvervaagningsTidstabel_OID >= {1} AND OvervaagningsTidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);
                    
                    sqlSb.Append(" UNION ");
                    sqlSb.AppendFormat("SELECT DISTINCT LogTidstabel_OID AS TableOID FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.BrugerKaldFunktion));
                    sqlSb.AppendFormat("WHERE KPunkt_OID = {0} AND LogTidstabel_OID >= {1} AND LogTidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);
                    
                    sqlSb.Append(" UNION ");
                    sqlSb.AppendFormat("SELECT DISTINCT TidsstyringsTidstabel_OID AS TableOID FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.TidsstyringGruppe));
                    sqlSb.AppendFormat("WHERE KPunkt_OID = {0} AND TidsstyringsTidstabel_OID >= {1} AND TidsstyringsTidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);

                    sqlSb.Append(" UNION ");
                    // This part joins the log-setup timetable table to KPunkter through
                    // LogOpsaetning_OID, so it picks up the timetables of the log setup assigned
                    // to the control point.
                    sqlSb.AppendFormat("SELECT DISTINCT Tidstabel_OID FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.LogKPunkt_Timetable));
                    sqlSb.AppendFormat("INNER JOIN KPunkter ON KPunkter.LogOpsaetning_OID = LogOpsaetninger_tidstabeller.logOpsaetninger_OID ");
                    sqlSb.AppendFormat("WHERE KPunkter.OID = {0} AND Tidstabel_OID >= {1} AND Tidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);

                    // Each block overwrites dbRes, so any failure is also recorded in anyStepFailed
                    // for the delete check below.
                    dbRes = AddTimetablesToUsedList(sqlSb.ToString(), timetableOIDList);
                    anyStepFailed |= !dbRes.IsOkOrEmptyResult;
                }

                // Check grupper
                {
                    // The group manipulator returns its OIDs without the range check, so the same
                    // base-to-last filter is applied here in C# before anything is added.
                    dbRes = m_GroupManipulator.LoadTimeTableOidsUsedByGroups(controlPointOid, out var timetableOIDListUsedByGroupselection);
                    anyStepFailed |= !dbRes.IsOkOrEmptyResult;
                    // An empty result adds nothing and does not set anyStepFailed, because
                    // anyStepFailed above only tests IsOkOrEmptyResult.
                    if (dbRes.IsOk)
                    {
                        foreach (var timetableOID in timetableOIDListUsedByGroupselection)
                        {
                            if (timetableOID >= timetableBaseOid && timetableOID <= timetableLastOid)
                            {
                                timetableOIDList.Add(timetableOID);
                            }
                        }
                    }
                }

                // Check DA-Systemer
                dbRes = LoadAlarmSetupForKPunkt(controlPointOid, out var alarmSetup);
                anyStepFailed |= !dbRes.IsOkOrEmptyResult;
                // The alarm-system queries run only when the alarm setup loaded with exactly OK
                // and names a DAS type. An empty alarm-setup result skips this block without
                // counting as a failure.
                if (dbRes == UniLockDBResult.OK && alarmSetup.DASType != DASType.None)
                {
                    sqlSb = new StringBuilder();
                    var daSystemTableName = UTDatabase.TableNameFromType(UniLockObjectType.DAS);

                    switch (alarmSetup.DASType)
                    {
                        // Type One reads the working-time and back-stop timetable columns from the
                        // DAS row whose OID equals the control point OID.
                        case DASType.One:
                            sqlSb.AppendFormat("SELECT DISTINCT ArbejdstidTidstabel_OID FROM {0} ", daSystemTableName);
                            sqlSb.AppendFormat("WHERE OID = {0} AND ArbejdstidTidstabel_OID >= {1} AND ArbejdstidTidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);

                            sqlSb.Append(" UNION ");
                            sqlSb.AppendFormat("SELECT DISTINCT BagstopperTidstabel_OID FROM {0} ", daSystemTableName);
                            sqlSb.AppendFormat("WHERE OID = {0} AND BagstopperTidstabel_OID >= {1} AND BagstopperTidstabel_OID <= {2}", controlPointOid, timetableBaseOid, timetableLastOid);
                            break;

                        // Type Two reaches DAS rows through DASGruppe, joined on AlarmSetup_OID,
                        // and filters on the DASGruppe OID stored in the alarm setup instead of
                        // the control point OID.
                        case DASType.Two:
                            sqlSb.AppendFormat("SELECT DISTINCT {0}.ArbejdstidTidstabel_OID FROM {0} ", daSystemTableName);
                            sqlSb.AppendFormat("INNER JOIN {0} ON {0}.AlarmSetup_OID = {1}.OID ", UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe), UTDatabase.TableNameFromType(UniLockObjectType.DAS));
                            sqlSb.Append(
                                $"WHERE {UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)}.OID = {alarmSetup.DASGruppe_OID} " +
                                $"AND {daSystemTableName}.ArbejdstidTidstabel_OID>={timetableBaseOid} " +
                                $"AND {daSystemTableName}.ArbejdstidTidstabel_OID<={timetableLastOid}");

                            sqlSb.Append(" UNION ");
                            sqlSb.AppendFormat("SELECT DISTINCT {0}.BagstopperTidstabel_OID FROM {0} ", daSystemTableName);
                            sqlSb.AppendFormat("INNER JOIN {0} ON {0}.AlarmSetup_OID = {1}.OID ", UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe), daSystemTableName);
                            sqlSb.Append(
                                $"WHERE {UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe)}.OID = {alarmSetup.DASGruppe_OID} " +
                                $"AND {daSystemTableName}.BagstopperTidstabel_OID>={timetableBaseOid} " +
                                $"AND {daSystemTableName}.BagstopperTidstabel_OID<={timetableLastOid}");
                            break;
                    }

                    dbRes = AddTimetablesToUsedList(sqlSb.ToString(), timetableOIDList);
                    anyStepFailed |= !dbRes.IsOkOrEmptyResult;
                }


                // The chain search needs at least one entry: with an empty set the IN list would
                // be empty, and the Remove below would cut into the "( " text.
                if (timetableOIDList.Count > 0)
                {
                    var timeTableCount = timetableOIDList.Count;

                    // Repeat until no new timetables are found in relations chain [Timetable -> Function -> Timetable...)
                    var repeatChainSearch = true;
                    // Each pass finds active function definitions attached to any timetable in the
                    // set whose Funktion value is itself a timetable OID, and adds those. The loop
                    // stops when a pass leaves the count unchanged. For example, {A} whose
                    // function points to B grows to {A, B}, so the loop repeats; if B's function
                    // points back to A, the count stays at 2 and the loop stops.
                    while (repeatChainSearch)
                    {
                        sqlSb = new StringBuilder();
                        sqlSb.AppendFormat("SELECT DISTINCT Funktion FROM {0} ", UTDatabase.TableNameFromType(UniLockObjectType.UniLockFunctionDefinition, false));
                        sqlSb.Append("WHERE Tidstabel_OID IN ( ");
                        foreach (var timetableOid in timetableOIDList)
                        {
                            sqlSb.AppendFormat("{0}, ", timetableOid);
                        }

                        // Removes the trailing ", " left after the last OID, before the list is
                        // closed with ")".
                        sqlSb.Remove(sqlSb.Length - 2, 2);
                        sqlSb.Append(") ");
                        sqlSb.AppendFormat("AND Aktiv='True' AND Funktion>={0} AND Funktion<={1} ", timetableBaseOid, timetableLastOid);
                        dbRes = AddTimetablesToUsedList(sqlSb.ToString(), timetableOIDList);
                        anyStepFailed |= !dbRes.IsOkOrEmptyResult;

                        // The HashSet ignores OIDs it already holds, so the count grows only for
                        // new timetables, and the loop ends once a pass finds nothing new.
                        repeatChainSearch = timeTableCount != timetableOIDList.Count;
                        timeTableCount = timetableOIDList.Count;
                    }
                } // if (timetableOIDList.Count > 0)

            }
            catch (Exception)
            {
                dbRes = UniLockDBResult.Error;
            }

            // This forces Error even when the last step returned OK, so an earlier failed query
            // also blocks the delete below.
            if (anyStepFailed)
            {
                dbRes = UniLockDBResult.Error;
            }

            // The delete only runs when every step succeeded or returned an empty result. A
            // failure in any query is kept in anyStepFailed, so it is not lost to later steps.
            if (dbRes.IsOkOrEmptyResult)
            {
                DeleteUnusedTimeTables(controlPointOid, timetableOIDList);
            }

            return dbRes;
        }


        /// <summary>
        /// Passes straight through to the group manipulator, with no checks of its own.
        /// </summary>
        public UniLockDBResult LoadGroupsUsedByKPunkt(long controlPointOid, out List<dbGroupControlPointAccessRight> accessRights)
        {
            return m_GroupManipulator.LoadGroupsUsedByControlPoint(controlPointOid, out accessRights);
        }

        /// <summary>
        /// A group OID of 0 is rejected with a trace before any delete runs. An exception from the
        /// group manipulator is attached to the returned Error result and traced.
        /// </summary>
        public UniLockDBResult DeleteAdgangsrettighederForGroup(long groupOid)
        {
            var dbRes = UniLockDBResult.Error;
            
            if (groupOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteAdgangsrettighederForGroup  {0}  GroupOID: {1}", ULServerStringResources.DataLayerManagerType_Trace9, groupOid);
                return dbRes;
            }

            try
            {
                dbRes = m_GroupManipulator.DeleteControlPointAccessRights(groupOid);
            }
            catch (Exception ex)
            {
                dbRes = UniLockDBResult.Error;
                dbRes.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteAdgangsrettighederForGroup  Exception  {0}", ex.Message);
            }

            return dbRes;
        }

        /// <summary>
        /// Sends one DELETE per entry, matched on the group and control point OID pair, and keeps
        /// going after a failed entry. The result is OK only if every statement returned exactly
        /// OK. An empty list returns OK without touching the database. A null list returns Error.
        /// </summary>
        public UniLockDBResult DeleteKPunktAccessListFromGroup(List<dbGroupControlPointAccessRight> controlPointAccessList)
        {
            var dbRes = UniLockDBResult.Error;
            var dbCtxInfoString = "DeleteKPunktAccessListFromGroup";
            var allTransactionsAreOk = true;

            if (controlPointAccessList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteKPunktAccessListFromGroup  {0}  KPunktAccessList", ULServerStringResources.DataLayerManagerType_Trace5);
                return dbRes;
            }

            try
            {
                foreach (var temp in controlPointAccessList)
                {
                    var sql = $"DELETE FROM {UTDatabase.TableNameFromType(UniLockObjectType.GroupControlPointAccessRight, false)}" +
                              $" WHERE PersonGruppe_OID={temp.GroupOid} AND KPunkt_OID={temp.ControlPointOid}";

                    // Each entry is a separate ExecuteNonQuery call, and rows already deleted for
                    // earlier entries are not restored here when a later entry fails.
                    dbRes = ExecuteNonQuery(out _, DatabaseType.UniLock, sql, dbCtxInfoString, 0);

                    // Uses &= so that a single failed delete keeps the flag false for the rest of
                    // the loop.
                    allTransactionsAreOk &= (dbRes == UniLockDBResult.OK);
                }

                if (allTransactionsAreOk)
                {
                    dbRes = UniLockDBResult.OK;
                }
                else
                {
                    dbRes = UniLockDBResult.Error;
                }
            }
            catch (Exception ex)
            {
                dbRes = UniLockDBResult.Error;
                dbRes.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteKPunktAccessListFromGroup  Exception  {0}", ex.Message);
            }

            return dbRes;
        }

        // Find all PersonGrupper that is referenced in connection with a specific person (personOID) 
        // eller alle
        public UniLockDBResult LoadPersonGrupperSorted(out List<dbPersonGruppe> personGroupList, long personOid)
        {
            var dbCtxInfoString = $"(LoadPersonGrupperSorted) - PersonOID:{personOid}";
            personGroupList = new List<dbPersonGruppe>();
            string sql;
            // Loading for specific person
            if (personOid != 0)
            {
                // With a person OID, this joins the person-group link table where ListeID equals
                // the person OID and sorts by the link's Prioritet. With 0, the else branch loads
                // every group in no stated order.
                sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.PersonGruppe)}" +
                      $" INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Person_PersonGruppe)} " +
                      $"ON {UTDatabase.TableNameFromType(UniLockObjectType.Person_PersonGruppe)}.Element_OID" +
                      $" = {UTDatabase.TableNameFromType(UniLockObjectType.PersonGruppe)}.OID" +
                      $" WHERE {UTDatabase.TableNameFromType(UniLockObjectType.Person_PersonGruppe)}.ListeID={personOid}" +
                      $" ORDER BY {UTDatabase.TableNameFromType(UniLockObjectType.Person_PersonGruppe)}.Prioritet";
            }
            // Load All
            else
            {
                sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.PersonGruppe)}";
            }
            
            var dbRes = ExecuteReaderAndCreateObjects(out List<dbBaseType> list, DatabaseType.UniLock, UniLockObjectType.PersonGruppe, sql, dbCtxInfoString);

            // Items are checked in order. An item that is not a dbPersonGruppe turns the result
            // into Error and stops the loop, but the groups already added stay in the list.
            if (dbRes == UniLockDBResult.OK)
            {
                foreach (var baseType in list)
                {
                    if (baseType is dbPersonGruppe)
                    {
                        personGroupList.Add(baseType as dbPersonGruppe);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPersonGrupperSorted  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, baseType.ToString());
                        dbRes = UniLockDBResult.Error;
                        break;
                    }
                }
            }

            return dbRes;
        }

        /// <summary>
        /// Fills one dictionary from two lookups, run in order: person data-exchange items whose
        /// PersonLinkGroup number equals the group OID, then person-link items whose SubObject_OID
        /// equals it. An OID of 0 returns EmptyResultSet with an empty dictionary.
        /// </summary>
        public UniLockDBResult LoadDataExchangesUsingPersonGroup(long oid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange)
        {
            usedByDataExchange = new dbOIDDictionary();

            if (oid == 0) return UniLockDBResult.EmptyResultSet;

            // Intrawise - Person => Person gruppe
            {
                string sql = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.Person,
                                                            new Dictionary<string, object>() {
                                                                { "ItemID", DataExchangeItemIdEnum.PersonLinkGroup },
                                                                { "NumberValue", oid }
                                                            });

                // A failed first lookup returns Error at once, so the second lookup never runs.
                // The second lookup's own result is returned as it stands.
                if (ReadDataExchangeUsingObject(oid, exchangeType, sql, ref usedByDataExchange).IsOk == false)
                {
                    return UniLockDBResult.Error;
                }
            }

            // Intrawise - Person link => Person gruppe
            {
                string sql = GetSqlDataExchangesUsingObject(exchangeType, UniLockObjectType.PersonLinks,
                                                            new Dictionary<string, object>() { { "SubObject_OID", oid } });

                return ReadDataExchangeUsingObject(oid, exchangeType, sql, ref usedByDataExchange);
            }
        }

        /// <summary>
        /// Loads every locality connection row. Any loaded object that is not a
        /// dbLokalitetsForbindelse makes the result Error and stops the copy, leaving the items
        /// copied before it in the list.
        /// </summary>
        public UniLockDBResult LoadAllLokalitetsForbindelser(out List<dbLokalitetsForbindelse> connection)
        {
            var dbCtxInfoString = "LoadAllLokalitetsForbindelser";
            connection = new List<dbLokalitetsForbindelse>();
            var sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection)}";
            var dbRes = ExecuteReaderAndCreateObjects(out List<dbBaseType> list, DatabaseType.UniLock, UniLockObjectType.LocalityConnection, sql, dbCtxInfoString);

            // Write the result of the query into the give reference parameter
            if (dbRes == UniLockDBResult.OK)
            {
                foreach (var baseType in list)
                {
                    if (baseType is dbLokalitetsForbindelse)
                    {
                        connection.Add(baseType as dbLokalitetsForbindelse);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllLokalitetsForbindelser  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, baseType.ToString());
                        dbRes = UniLockDBResult.Error;
                        break;
                    }
                }
            }

            return dbRes;
        }

        /// <summary>
        /// Builds a lookup by OID and hands the SQL and trace text to the overload of
        /// LoadLokalitetsForbindelse that takes both.
        /// </summary>
        public UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, long localityConnectionOid)
        {
            var sqlSb = new StringBuilder();
            sqlSb.AppendFormat("SELECT * FROM {0}", UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection));
            sqlSb.AppendFormat(" WHERE OID={0}", localityConnectionOid);
            var traceExInfo = $"LoadLokalitetsForbindelse - OID={localityConnectionOid}";

            return LoadLokalitetsForbindelse(out connection, sqlSb.ToString(), traceExInfo);
        }

        /// <summary>
        /// Looks up a connection by connection method and port. The enum is written as its byte
        /// value because ForbindelsesMetode is compared as a number. The trace text repeats the
        /// same filter values so a failure can be matched to its query.
        /// </summary>
        public UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection,
            LocalityConnectionType connectionType, byte portNumber)
        {
            var sqlSb = new StringBuilder();
            var traceInfoSb = new StringBuilder();
            sqlSb.AppendFormat("SELECT * FROM {0}", UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection));
            traceInfoSb.AppendFormat("LoadLokalitetsForbindelse");

            sqlSb.AppendFormat(" WHERE ForbindelsesMetode={0}", (byte)connectionType);
            traceInfoSb.AppendFormat(" - ForbindelsesMetode={0}", (byte)connectionType);

            sqlSb.AppendFormat(" AND COMPort={0}", portNumber);
            traceInfoSb.AppendFormat(" - COMPort={0}", portNumber);
            
            return LoadLokalitetsForbindelse(out connection, sqlSb.ToString(), traceInfoSb.ToString());
        }

        /// <summary>
        /// Decides between updating a stored row and inserting a new one, then prunes unreferenced
        /// connection rows. localityConnectionOID receives the OID that was updated or newly
        /// assigned.
        /// </summary>
        public UniLockDBResult SaveLokalitetsForbindelse(dbLokalitetsForbindelse localityConnection, out long localityConnectionOID)
        {
            localityConnectionOID = 0;
            var foundExisting = false;

            // FirstOrDefault yields null when no row has this OID, and IsConnectionCorrect then
            // returns false, so the code falls through to the search by connection method.
            var loadedLocalityConnection = GetLocalityConnection(localityConnection.OID, out var traceExInfo, out var dbRes).FirstOrDefault();

            // A stored row with the same OID counts as the same connection only if its connection
            // method, polling method and port all equal the new values.
            if (IsConnectionCorrect(localityConnection, loadedLocalityConnection))
            {
                foundExisting = true;
                localityConnectionOID = localityConnection.OID;
            }
            else
            {
                try
                {
                    // Only connections that poll over IP alone are matched against other stored
                    // rows with the same connection method. When one matches, that stored object
                    // replaces the argument, so the update below writes back the stored row's own
                    // values.
                    if (localityConnection.PollingMetode == PollingMethod.OnlyPollIp)
                    {
                        var loadedLocalityConnections = GetLocalityConnectionsWithConnectionMethod(localityConnection.ConnectionMethod, out traceExInfo, out dbRes);
                        foundExisting = GetMatchingConnection(localityConnection, loadedLocalityConnections, out var foundConnection);

                        if (foundExisting)
                        {
                            localityConnectionOID = foundConnection.OID;
                            localityConnection = foundConnection;
                        }
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(ex.Message));
                }
            }

            if (foundExisting)
            {
                dbRes = UpdateExistingLocalityConnection(localityConnection, traceExInfo);
            }
            else
            {
                dbRes = SaveNewLocalityConnection(localityConnection, out localityConnectionOID, traceExInfo);
            }

            // Runs after both the update and the insert paths. Excluding the OID just used keeps a
            // new connection that no locality references yet.
            DeleteUnusedConnections(localityConnectionOID);

            return dbRes;
        }

        /// <summary>
        /// Overwrites every column that ValuelistFromType produces in update mode for the row with
        /// the object's OID.
        /// </summary>
        private UniLockDBResult UpdateExistingLocalityConnection(dbLokalitetsForbindelse localityConnection, string traceExInfo)
        {
            string sql;

            sql = $"UPDATE {UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection, false)} " +
                  $"SET {ValuelistFromType(UniLockObjectType.LocalityConnection, localityConnection, UpdateOrInsert.Update)} " +
                  $"WHERE {"OID"}={localityConnection.OID}";
            
            return ExecuteNonQuery(out _, DatabaseType.UniLock, sql, traceExInfo, 0);
        }

        /// <summary>
        /// The next OID is written into the object before the INSERT, so the value list includes
        /// it. The out value is set even if the insert then fails.
        /// </summary>
        private UniLockDBResult SaveNewLocalityConnection(dbLokalitetsForbindelse localityConnection,
            out long localityConnectionOID, string traceExInfo)
        {
            GetNextOid(out localityConnectionOID, UniLockObjectType.LocalityConnection);
            localityConnection.OID = localityConnectionOID;

            string sql;

            sql = $"INSERT INTO {UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection, false)} " +
                  $"{ValuelistFromType(UniLockObjectType.LocalityConnection, localityConnection, UpdateOrInsert.Insert)}";

            return ExecuteNonQuery(out _, DatabaseType.UniLock, sql, traceExInfo, 0);
        }

        /// <summary>
        /// Removes every LokalitetsForbindelser row whose OID no Lokaliteter row points to, except
        /// the given one. Any exception is swallowed, so a failed cleanup never changes the save
        /// result.
        /// </summary>
        private void DeleteUnusedConnections(long localityConnectionOid)
        {
            // This is only done to optimize SQL-Database content
            try
            {
                var sql = "DELETE FROM LokalitetsForbindelser WHERE LokalitetsForbindelser.OID " +
                          "NOT IN (SELECT Lokaliteter.LokalitetsForbindelse_OID FROM Lokaliteter)" +
                          $" AND LokalitetsForbindelser.OID != {localityConnectionOid}";
                
                ExecuteNonQuery(out _, DatabaseType.UniLock, sql, "");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns the first matching connection in list order. When none matches, it returns false
        /// and foundConnection is null.
        /// </summary>
        private bool GetMatchingConnection(dbLokalitetsForbindelse localityConnection,
            List<dbLokalitetsForbindelse> loadedConnections, out dbLokalitetsForbindelse foundConnection)
        {
            foundConnection = null;

            foreach (var connection in loadedConnections)
            {
                if (IsConnectionCorrect(localityConnection, connection))
                {
                    foundConnection = connection;
                    break;
                }
            }

            return foundConnection != null;
        }

        /// <summary>
        /// Two connections count as the same when connection method, polling method and port number
        /// are equal. OID and all other fields are ignored, and a null on either side means no
        /// match.
        /// </summary>
        private bool IsConnectionCorrect(
            dbLokalitetsForbindelse newLocalityConnection,
            dbLokalitetsForbindelse oldLoadedConnection)
        {
            if (newLocalityConnection == null || oldLoadedConnection == null)
            {
                return false;
            }

            return ((newLocalityConnection.ConnectionMethod == oldLoadedConnection.ConnectionMethod)
                    && (newLocalityConnection.PollingMetode == oldLoadedConnection.PollingMetode)
                    && (newLocalityConnection.PortNumber == oldLoadedConnection.PortNumber));
        }

        /// <summary>
        /// Loads every row with the given connection method. OfType drops any object that is not a
        /// dbLokalitetsForbindelse. The query result goes out through dbRes for the caller to use.
        /// </summary>
        private List<dbLokalitetsForbindelse> GetLocalityConnectionsWithConnectionMethod(LocalityConnectionType connectionMethod,
                                                                                         out string traceExInfo,
                                                                                         out UniLockDBResult dbRes)
        {
            var sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection)}" +
                      $" WHERE ForbindelsesMetode={(byte)connectionMethod}";

            traceExInfo = "GetLocalityConnectionsWithConnectionMethod";

            dbRes = ExecuteReaderAndCreateObjects(out List<dbBaseType> loadedConnections, DatabaseType.UniLock, UniLockObjectType.LocalityConnection, sql, traceExInfo);
            return loadedConnections.OfType<dbLokalitetsForbindelse>().ToList();
        }

        /// <summary>
        /// Returns the rows whose OID equals the given value, cast with OfType. An unknown OID
        /// gives an empty list, which FirstOrDefault in SaveLokalitetsForbindelse turns into null.
        /// </summary>
        private List<dbLokalitetsForbindelse> GetLocalityConnection(long connectionOid,
                                                                         out string traceExInfo,
                                                                         out UniLockDBResult dbRes)
        {
            var sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.LocalityConnection)}" +
                      $" WHERE OID={connectionOid}";

            traceExInfo = "GetLocalityConnection";

            dbRes = ExecuteReaderAndCreateObjects(out List<dbBaseType> loadedConnections, 
                DatabaseType.UniLock, 
                UniLockObjectType.LocalityConnection, 
                sql, 
                traceExInfo);
            
            return loadedConnections.OfType<dbLokalitetsForbindelse>().ToList();
        }
    }
}
