/*
 * Reads and writes rows for several kinds of objects in the MSSQL database: the poller status row,
 * dbGyldighedsPeriode rows, exception lists owned by timetables, locality numbers and locality
 * connections. It also finds the control points that point at a timetable and passes
 * effective-access-right lookups to m_EffectiveAccessRightsRepository. Most methods build SQL text
 * and hand it to the class's shared helpers (ExecuteNonQuery, ExecuteReaderAndCreateObjects,
 * DeleteBaseTypeObjects). Results come back as UniLockDBResult values, and the helpers' exceptions
 * are not caught except in two methods. Some methods depend on others in a fixed order:
 * SaveGyldighedsPeriodeList calls SaveGyldighedsPeriode for each item, and
 * LoadAllGyldighedsPeriodeChanges prunes its rows with RemoveExpiredValidityPeriods before
 * converting them. The two public LoadLokalitetsForbindelse overloads share one private reader.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository
    {
        /// <summary>
        /// Saving the PollerStatus whenever the Poller connects and disconnects to make it raises PollerStatus.Log_Connection trace
        /// </summary>
        /// <param name="pollerStatus">dbPollerStatus to save connection id (IP)</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult SavePollerStatus(dbPollerStatus pollerStatus)
        {
            // Starts as Error so that the early exit for a null argument reports failure.
            UniLockDBResult result = UniLockDBResult.Error;

            string invokingMethodInfo = DebugInfo.GetMethodInfo();

            if (pollerStatus == null)
            {
                string errorMsg = ULServerStringResources.DataLayerManagerType_Trace5 +
                                  "  MachineInfo";
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(errorMsg));
                return result;
            }

            // DeleteBaseTypeObjects is called with an empty filter and 0 before the insert. The
            // insert runs only when this delete reports OK; otherwise the delete's result is
            // returned unchanged.
            result = DeleteBaseTypeObjects(DatabaseType.MSSql, UniLockObjectType.DbPollerStatus, "", 0);

            if (result == UniLockDBResult.OK)
            {
                // ValuelistFromType in insert mode supplies the column and value part that follows
                // the table name.
                string insertSql = "INSERT INTO " +
                                   UTDatabase.
                                       TableNameFromType(UniLockObjectType.DbPollerStatus) +
                                   " " +
                                   ValuelistFromType(UniLockObjectType.DbPollerStatus, pollerStatus, UpdateOrInsert.Insert);
                // The affected-row count is discarded, so the insert's result code alone becomes
                // the method's result.
                result = ExecuteNonQuery(out _, DatabaseType.MSSql, insertSql, invokingMethodInfo);
            }

            return result;
        }

        /// <summary>
        /// Returns Error for a null argument or a TableOid of 0, and NotUnique when
        /// SpecializedObjectExist finds a matching row. In every other case it returns the result
        /// of the existence check or of the insert.
        /// </summary>
        public UniLockDBResult SaveGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            const UniLockObjectType tableType = UniLockObjectType.Gyldighedsperiode;

            // Built with null-conditional access so the string can be formed before the null check
            // below. For a null argument the three values render as empty.
            string invokingMethodInfo = $"(SaveGyldighedsPeriode - Tabel_OID/FraDatoTid/TilDatoTid: " +
                                        $"{gyldighedsPeriode?.TableOid}/{gyldighedsPeriode?.FromDateTime}/{gyldighedsPeriode?.ToDateTime}";

            int affectedRows = 0;

            if (gyldighedsPeriode == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriode  {0}  GyldighedsPeriode", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // A TableOid of 0 is rejected before any database access, and Error is returned.
            if (gyldighedsPeriode.TableOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriode  {0}  Tabel_OID: {1}", ULServerStringResources.DataLayerManagerType_Trace9,
                    gyldighedsPeriode.TableOid);
                return result;
            }

            // If the existence check itself fails, its non-OK result is returned and no insert is
            // attempted.
            result = SpecializedObjectExist(gyldighedsPeriode, tableType, out bool gyldighedsPeriodeExists);

            if (result == UniLockDBResult.OK)
            {
                if (!gyldighedsPeriodeExists)
                {
                    string insertSql = string.Format("INSERT INTO {0} {1}",
                        UTDatabase.TableNameFromType(tableType),
                        ValuelistFromType(tableType, gyldighedsPeriode, UpdateOrInsert.Insert));
                    result = ExecuteNonQuery(out affectedRows,
                        DatabaseType.MSSql,
                        insertSql,
                        invokingMethodInfo);
                }
                else
                {
                    // A duplicate is reported as NotUnique with a warning trace rather than as an
                    // Error, so callers can tell the two cases apart.
                    result = UniLockDBResult.NotUnique;

                    SyvotoTrace.Tracer.TraceWarning("DataLayerManager::SaveGyldighedsPeriode - ValidityPeriod {0} already exists. Not saved",
                        gyldighedsPeriode);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves items one at a time through SaveGyldighedsPeriode. No rollback happens here, so
        /// items saved before a failure stay in the table.
        /// </summary>
        public UniLockDBResult SaveGyldighedsPeriodeList(List<dbGyldighedsPeriode> gyldighedsPeriodeList)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            if (gyldighedsPeriodeList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriodeList  {0}  GyldighedsPeriodeList", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // Set to OK before the loop so that an empty list returns OK instead of the initial
            // Error.
            result = UniLockDBResult.OK;
            foreach (dbGyldighedsPeriode item in gyldighedsPeriodeList)
            {
                result = SaveGyldighedsPeriode(item);
                // Stops at the first failure. Example: for three items where the second already
                // exists, the first is inserted, NotUnique is returned, and the third is never
                // tried.
                if (result != UniLockDBResult.OK)
                    break;
            }

            return result;
        }

        /// <summary>
        /// If tableID == 0 then returns all ValidityPeriods
        /// </summary>
        /// <param name="gyldighedsPerioder"></param>
        /// <param name="tableID"></param>
        /// <returns></returns>
        public UniLockDBResult LoadAllGyldighedsPerioder(
            out List<dbGyldighedsPeriode> gyldighedsPerioder,
            long tableID)
        {
            UniLockDBResult result;

            const UniLockObjectType tableType = UniLockObjectType.Gyldighedsperiode;

            string invokingMethodInfo = "(LoadAllGyldighedsPerioder) - Tabel_OID: " + tableID;

            // The list is created before the query, so callers get an empty list rather than null
            // when the query fails.
            gyldighedsPerioder = new List<dbGyldighedsPeriode>();

            string selectSql;
            // A tableID of 0 leaves out the WHERE clause entirely. A tableID of 42 gives "WHERE
            // Tabel_OID=42", restricting the rows to that owner.
            if (tableID == 0)
            {
                selectSql = $"SELECT * FROM {UTDatabase.TableNameFromType(tableType)}";
            }
            else
            {
                selectSql = $"SELECT * FROM {UTDatabase.TableNameFromType(tableType)} WHERE " +
                                      $"Tabel_OID={tableID}";
            }

            List<dbBaseType> list = null;
            result = ExecuteReaderAndCreateObjects(out list, DatabaseType.MSSql, tableType, selectSql, invokingMethodInfo);
            if (result == UniLockDBResult.OK)
                gyldighedsPerioder.AddRange(list.Cast<dbGyldighedsPeriode>().Where(gp => gp != null));

            return result;
        }

        public UniLockDBResult DeleteGyldighedsPeriode(
            dbGyldighedsPeriode gyldighedsPeriode)
        {
            const UniLockObjectType tableType = UniLockObjectType.Gyldighedsperiode;

            string invokingMethodInfo = $"(DeleteGyldighedsPeriode - Tabel_OID: {gyldighedsPeriode.TableOid}";

            // No OID column is used here. A row matches only when Tabel_OID and both boundary
            // datetimes equal the object's values, so a period whose dates were changed in memory
            // after loading will not match its stored row.
            string deleteSql = $"DELETE FROM {UTDatabase.TableNameFromType(tableType)} " +
                                   $"WHERE Tabel_OID={gyldighedsPeriode.TableOid} AND " +
                                   $"FraDatoTid={SqlFormatting.NormalizeDateTimeToSqlString(gyldighedsPeriode.FromDateTime)} AND " +
                                   $"TilDatoTid={SqlFormatting.NormalizeDateTimeToSqlString(gyldighedsPeriode.ToDateTime)}";

            return ExecuteNonQuery(out _, DatabaseType.MSSql, deleteSql, invokingMethodInfo);
        }

        public UniLockDBResult LoadAllGyldighedsPeriodeChanges(out List<GyldighedsPeriodeChange> gyldighedsPeriodeChanges,
            DateTime lastChangeDone)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            const UniLockObjectType tableType = UniLockObjectType.Gyldighedsperiode;
            string invokingMethodInfo = "(LoadAllGyldighedsPeriodeChanges) - Last Change Done: " + lastChangeDone;

            gyldighedsPeriodeChanges = new List<GyldighedsPeriodeChange>();
            string selectSql;
            List<dbBaseType> changedGyldighedsPeriodes = null;
            // Selects every row whose TilDatoTid is strictly later than lastChangeDone. This
            // includes rows that ended between lastChangeDone and now, which
            // RemoveExpiredValidityPeriods then thins out.
            selectSql = $"SELECT * FROM {UTDatabase.TableNameFromType(tableType)} WHERE " +
                        $"TilDatoTid>{SqlFormatting.NormalizeDateTimeToSqlString(lastChangeDone)}";

            result = ExecuteReaderAndCreateObjects(out changedGyldighedsPeriodes, DatabaseType.MSSql, tableType, selectSql, invokingMethodInfo);
            if (result == UniLockDBResult.OK)
            {
                // Edits the list in place before conversion. After this step, each Tabel_OID keeps
                // all periods that have not yet ended, plus only the latest-ending one of those
                // that already ended.
                RemoveExpiredValidityPeriods(changedGyldighedsPeriodes);

                // Convert splits each row into an old and a new change. Each row therefore adds
                // one or two entries, with the old entry always placed before its new one.
                foreach (var item in changedGyldighedsPeriodes)
                {
                    ((dbGyldighedsPeriode)item).Convert(out var oldValidityPeriodChange, out var newValidityPeriodChange);
                    
                    // The old change is added only when the new change's ChangeDate is now or
                    // later. When the new change is already in the past, only that new change is
                    // emitted.
                    if (newValidityPeriodChange.ChangeDate >= DateTime.Now)
                    {
                        gyldighedsPeriodeChanges.Add(oldValidityPeriodChange);
                    }

                    gyldighedsPeriodeChanges.Add(newValidityPeriodChange);
                }    
            }
            
            return result;
        }

        /// <summary>
        /// Keeps at most one already-ended period per TableOid: the one with the latest ToDateTime.
        /// tableidList holds the currently kept ended period for each owner. Periods that have not
        /// ended are never touched.
        /// </summary>
        private static void RemoveExpiredValidityPeriods(List<dbBaseType> fullList)
        {
            Dictionary<long, dbGyldighedsPeriode> tableidList = new Dictionary<long, dbGyldighedsPeriode>();
            for (int i = 0; i < fullList.Count;i++)
            {
                dbGyldighedsPeriode gPeriode = (dbGyldighedsPeriode) fullList[i];
                // DateTime.Now is read again on every iteration, so a period ending during the
                // loop may be judged differently from earlier ones.
                if (gPeriode.ToDateTime < DateTime.Now)
                {
                    if (!tableidList.ContainsKey(gPeriode.TableOid))
                    {
                        tableidList.Add(gPeriode.TableOid, gPeriode);
                    }
                    else if (gPeriode.ToDateTime < tableidList[gPeriode.TableOid].ToDateTime)
                    {
                        // The current element is later-than-nothing: it ended earlier than the
                        // kept one, so it is dropped. The i-- cancels the loop's i++, so the
                        // element that has shifted into index i is examined next.
                        fullList.Remove(gPeriode);
                        i--;
                    }
                    else
                    {
                        // The current element ended at the same time as or later than the kept
                        // one, so the earlier kept element is removed instead. That element sits
                        // before index i, so i-- keeps i pointing at the current element. Example:
                        // owner 7 has ended periods A (two days ago) then B (one day ago); A is
                        // removed and B becomes the kept entry.
                        fullList.Remove(tableidList[gPeriode.TableOid]);
                        i--;
                        tableidList.Remove(gPeriode.TableOid);
                        tableidList.Add(gPeriode.TableOid, gPeriode);
                    }
                }
            }
        }

        /// <summary>
        /// Shall return a list with all persons that have no validity periods that are valid/expired later than lastChangeDone
        /// </summary>
        /// <param name="persons"></param>
        /// <param name="lastChangeDone">Time when changes were last calculated and distributed</param>
        /// <returns></returns>
        public UniLockDBResult LoadAllPersonsWithNoCommingValidityPeriods(out List<long> persons,
            DateTime lastChangeDone)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            string invokingMethodInfo = "(LoadAllPersonsWithNoCommingValidityPeriods) - Last Change Done: " + lastChangeDone;

            StringBuilder strBuilder = new StringBuilder();
            persons = new List<long>();

            // Declared outside the try block so that the finally block can hand it to CloseReader
            // whether the read loop finishes or throws.
            DbDataReader odbcReader = null;

            // The person set is restricted to rows whose GyldighedsStyring column equals 2.
            strBuilder.AppendFormat("select p.OID from [dbo].[Personer] p WHERE GyldighedsStyring = 2 ");

            // EXCEPT removes every person that owns any GyldighedsPerioder row ending at or after
            // lastChangeDone. EXCEPT also removes duplicate OIDs. This uses >=, whereas
            // LoadAllGyldighedsPeriodeChanges uses >, so a period ending exactly at lastChangeDone
            // still counts as coming here.
            strBuilder.AppendFormat("except SELECT gp.Tabel_OID FROM  [dbo].[GyldighedsPerioder] gp WHERE TilDatoTid>={0}",
                SqlFormatting.NormalizeDateTimeToSqlString(lastChangeDone));

            try
            {
            result = ExecuteReader(out odbcReader, DatabaseType.MSSql, strBuilder.ToString(), invokingMethodInfo);
            if (result == UniLockDBResult.OK)
            {
                while (odbcReader.Read())
                {
                    // Each OID is read as a 32-bit integer and widened into the long list.
                    persons.Add(odbcReader.GetInt32(0));
                }
            }
            }finally
            {
                CloseReader(odbcReader);
            }

            return result;
        }

        /// <summary>
        /// Saves a list of exceptions. Exceptions whose PeriodBegin is not less than PeriodEnd will not be saved!!!
        /// </summary>
        /// <param name="exceptions">List of Exceptions to save</param>
        /// <param name="ownerOid">The OID of the Timetable of which the list is a part</param>
        /// <returns>A database result</returns>
        public UniLockDBResult SaveExceptionList(List<dbException> exceptions, long ownerOid)
        {

            const UniLockObjectType tableType = UniLockObjectType.DbException;

            if (exceptions != null)
            {
                // Numbering starts at 1 and advances only for exceptions that are stored. Example:
                // for [valid, empty, valid] the stored rows get priorities 1 and 2, and the
                // skipped item keeps its old Priority and OwnerOid.
                uint priority = 1;
                foreach (dbException exception in exceptions)
                {
                    //Not possible to store exception if period is empty
                    if (exception.PeriodBegin < exception.PeriodEnd)
                    {
                        // These assignments change the caller's objects, not copies, so the caller
                        // sees the new OwnerOid and Priority afterwards.
                        exception.OwnerOid = ownerOid;
                        exception.Priority = priority++;

                        string insertSql = "INSERT INTO " +
                                           UTDatabase.TableNameFromType(tableType) +
                                           " " +
                                           ValuelistFromType(tableType, exception, UpdateOrInsert.Insert);

                        string invokingMethodInfo = string.Format(
                            "IULDataServiceRaw::SaveExceptionList - OwnerOid: {0}",
                            ownerOid);

                        UniLockDBResult dbRes;

                        dbRes = ExecuteNonQuery(out _, DatabaseType.MSSql, insertSql,
                            invokingMethodInfo);

                        // Returns at the first failing insert. Rows inserted before it are not
                        // removed here. A null list inserts nothing and returns OK.
                        if (!dbRes.IsOk)
                        {
                            return dbRes;
                        }
                    }
                }
            }
            return UniLockDBResult.OK;
        }


        /// <summary>
        /// Deleted a exceptionslist
        /// </summary>
        /// <param name="exceptions">List of Exceptions to delete. We use the OID to find the right one. </param>
        /// <param name="ownerOid">The OID of the Timetable </param>
        /// <param name="ownerPriority">The priority of the Timetable to distinguish between exceptions in Arbejdstidtabel, Bagstopper, Watchdog etc</param>
        /// <returns>A database result</returns>
        public UniLockDBResult DeleteExceptionList(List<dbException> exceptions, long ownerOid, int ownerPriority)
        {
            if (exceptions != null)
            {
                // An ownerPriority of 0 is replaced by the first item's OwnerPriority. Example: a
                // call with 0 whose first item has priority 3 deletes by owner and priority 3.
                if (ownerPriority == 0 && exceptions.Count > 0)
                {
                    ownerPriority = exceptions[0].OwnerPriority;
                }

                // If the priority is still 0 or negative, only the owner column is filtered, so
                // every stored exception of that owner is deleted whatever its priority. The items
                // in the list are not matched individually, so stored rows missing from the list
                // are deleted too.
                string sql = ownerPriority > 0 ? $"{dbException.GetColumnName(dbException.ColumnType.OwnerOid)}={ownerOid} " +
                                                 $"AND {dbException.GetColumnName(dbException.ColumnType.OwnerPriority)}={ownerPriority}"
                    : $"{dbException.GetColumnName(dbException.ColumnType.OwnerOid)}={ownerOid}";

                // A null list skips deletion and returns OK. An empty list still deletes, using
                // the ownerPriority that was passed in.
                return DeleteBaseTypeObjects(DatabaseType.MSSql, UniLockObjectType.DbException, sql);
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads a List of exceptions from the table
        /// </summary>
        /// <param name="ownerOid">The OID of the Timetable of which the list is a part</param>
        /// <param name="ownerPriority">The priority to distinguish between exceptions in Arbejdstidtabel, Bagstopper, Watchdog etc</param>
        /// <param name="exceptionList"></param>
        /// <returns>Returns the selected exceptions as List</returns>
        public UniLockDBResult LoadExceptionList(long ownerOid, int ownerPriority, out ExceptionPeriodsContainer exceptionList)
        {
            const UniLockObjectType tableType = UniLockObjectType.DbException;

            string invokingMethodInfo =
                "DataLayerManager::LoadTimeTableExceptions - Tidstabel_OID: " +
                ownerOid;

            // Created before the query so the out value is never null, even when the query fails.
            exceptionList = new ExceptionPeriodsContainer();

            List<dbBaseType> temp;

            // ORDER BY Priority returns the rows in the order SaveExceptionList numbered them,
            // starting from 1.
            string selectSql = string.Format("SELECT * FROM {0} WHERE " +
                                             "OwnerOid={1} AND " +
                                             "OwnerPriority={2} ORDER BY Priority",
                UTDatabase.TableNameFromType(tableType),
                ownerOid, ownerPriority);

            var result = ExecuteReaderAndCreateObjects(out temp, DatabaseType.MSSql, tableType, selectSql,
                invokingMethodInfo);
            if (result.IsOk)
            {
                foreach (dbException item in temp)
                {
                    if (item != null)
                    {
                        // OwnerOid is set from the argument on each loaded object rather than
                        // trusted from the row.
                        item.OwnerOid = ownerOid;
                        exceptionList.Add(item);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// This functions finds all controlpoints that are affected by a given exception
        /// </summary>
        /// <param name="exceptionOID">The OID for the exception</param>
        /// <param name="controlPoints">A dictionary with the OID as key and the Name as the content</param>
        /// <returns>UniLockDBResult</returns>
        public UniLockDBResult LoadControlPointsUsingException(long exceptionOID, out dbOIDDictionary controlPoints)
        {
            // The dictionary the caller receives is created here and returned even when the query
            // fails.
            controlPoints = new dbOIDDictionary();

            try
            {

                // ***************************************************************************
                // Affecting Log time
                string logTable = UTDatabase.TableNameFromType(UniLockObjectType.Kpunkt);
                string logSetupTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.LogSetup);
                string logScheduledTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.ScheduledLogSetup);

                // Matches control points whose log setup references the given OID as
                // LogTidstabel_OID and that log at least one edge, either going low or going high.
                string strLogTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {0}.OID={1}.KPunkt_OID " +
                    "WHERE {1}.LogTidstabel_OID={2} AND " +
                    " ({1}.LoggesNaarGaarLav='true' OR {1}.LoggesNaarGaarHoej='true')",
                    logTable, logSetupTable, exceptionOID);

                // ***************************************************************************
                // Affecting Scheduler time
                string udgangsStyringTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.SpaendingsStyringStyringsTilstand);

                // Matches control points with an output-control row that references the OID and
                // whose UdgangsStyring equals the Timetable enum value.
                string strUdgangTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {1}.KPunkt_OID={0}.OID WHERE " +
                    "{1}.TidsstyringsTidstabel_OID={2} AND " +
                    "{1}.UdgangsStyring={3}",
                    logTable, udgangsStyringTable, exceptionOID,
                    (int)UdgangsStyringsType.Timetable);

                // ***************************************************************************
                // Affecting Daily Report Setup time
                string logSetupDailyReportTabel =
                    UTDatabase.TableNameFromType(UniLockObjectType.DailyReportSetup);
                // Follows the control point's LogOpsaetning_OID to the DailyReportSetup row, then
                // to the scheduled-log rows linked to that setup whose Tidstabel_OID equals the
                // OID.
                string strDailyReportTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {1}.OID={0}.LogOpsaetning_OID " +
                    "INNER JOIN {3} ON {3}.LogOpsaetninger_OID={1}.OID " +
                    "WHERE {3}.Tidstabel_OID={2}",
                    logTable, logSetupDailyReportTabel, exceptionOID, logScheduledTable);

                // ***************************************************************************
                // Affecting AYC-Schedule
                string aycRelationTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.Kpunkt2AycRelation);
                // Unlike the other branches this has no DISTINCT, but UNION below removes
                // duplicate rows anyway, so the final result is the same.
                string strAYCTilstandTid = string.Format(
                    "SELECT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {0}.OID={1}.KPunkt_OID " +
                    "WHERE IsDeleted ='false' AND {1}.Tidstabel_OID={2}",
                    logTable, aycRelationTable, exceptionOID);

                // ***************************************************************************
                // Affecting Watchdog time
                string strWatchdogTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "WHERE {0}.OvervaagningsTidstabel_OID={1}",
                    logTable, exceptionOID);

                // ***************************************************************************
                // Affecting DAS Worktime and Breaktime
                string kPunktDasTable = UTDatabase.TableNameFromType(UniLockObjectType.KPunktDasType);
                string alarmSetupTable = UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup);
                // Matches control points whose own alarm-setup row, joined on the same OID,
                // references the OID as either ArbejdstidTidstabel_OID or BagstopperTidstabel_OID.
                // Only points whose KPunktDasType row has DASType Local qualify.
                string strDasTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {1}.OID={0}.OID " +
                    "INNER JOIN {2} ON {2}.KPunkt_OID={0}.OID " +
                    "WHERE ({1}.ArbejdstidTidstabel_OID={3} OR {1}.BagstopperTidstabel_OID={3}) " +
                    "AND ({2}.DASType={4})",
                    logTable, alarmSetupTable, kPunktDasTable, exceptionOID,
                    (int)DASType.Local);

                // ***************************************************************************
                // Affecting DAS-Gruppe Worktime and Breaktime
                string alarmGroupTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.DASAlarmGroupType);

                // Does the same work-time and backstop match as the local DAS branch, but through
                // the DAS group. The path goes from the control point's KPunktDasType row to its
                // DASGruppe_OID, then to that group's AlarmSetup_OID row. Only rows with DASType
                // DASGroup qualify.
                string strDasGruppeTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {0}.OID={1}.KPunkt_OID " +
                    "INNER JOIN {2} ON {2}.OID={1}.DASGruppe_OID " +
                    "INNER JOIN {3} ON {3}.OID={2}.AlarmSetup_OID " +
                    "WHERE " +
                    "({3}.ArbejdstidTidstabel_OID={4} OR {3}.BagstopperTidstabel_OID={4}) " +
                    "AND " +
                    "({1}.DASType={5})",
                    logTable, kPunktDasTable, alarmGroupTable, alarmSetupTable, exceptionOID,
                    (int)DASType.DASGroup);

                //*******************************************************************************
                // Affecting Security Level State time
                string SecurityLevelTable =
                    UTDatabase.TableNameFromType(UniLockObjectType.SecLevelTimeTableState);

                // Requires the control point's SikkerhedsNiveauTidstabel_OID to equal the OID, to
                // appear in at least one SecLevelTimeTableState row, and
                // TidsstyretSikkerhedsNiveauAktiv to be 'true'.
                string strSecLevelTid = string.Format(
                    "SELECT DISTINCT {0}.OID, {0}.Navn " +
                    "FROM {0} " +
                    "INNER JOIN {1} ON {0}.SikkerhedsNiveauTidstabel_OID={1}.SecurityTimetable_OID " +
                    "WHERE {0}.SikkerhedsNiveauTidstabel_OID={2} AND " +
                    "{0}.TidsstyretSikkerhedsNiveauAktiv='true'",
                    logTable, SecurityLevelTable, exceptionOID);

                // Every branch selects the same two columns, OID and Navn, which UNION needs.
                // UNION also collapses a control point reached through several branches into a
                // single row.
                string sqlAll =
                    $"{strLogTid} UNION {strUdgangTid} UNION {strDailyReportTid} UNION {strAYCTilstandTid} UNION {strWatchdogTid} UNION {strDasTid} UNION {strDasGruppeTid} UNION {strSecLevelTid}";

                // Fills controlPoints with the OID and Navn pairs from the combined query. Any
                // exception is turned into Error by the catch below, without a trace.
                return LoadDictionaryFromDatabase(controlPoints, sqlAll);
            }
            catch
            {
                return UniLockDBResult.Error;
            }
        }

        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(long controlPointOid, out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights)
        {
            // Assigned before the try so the out parameter is definitely assigned even if the
            // delegate throws.
            calculatedEffectiveRights = null;

            try
            {
                return m_EffectiveAccessRightsRepository.LoadCalculatedEffectiveAccessRightsForControlPoint(controlPointOid, out calculatedEffectiveRights);
            }
            catch (SQLServerException e)
            {
                // Only SQLServerException is caught, traced and mapped to Error. Any other
                // exception type propagates to the caller.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(e.Message));
                return UniLockDBResult.Error;
            }
        }

        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            effectiveAccessRights = null;

            // A personOid of 0 returns Error with a null list and never reaches the delegate.
            // Unlike the control-point variant, exceptions from the delegate are not caught here.
            if (personOid == 0)
                return result;


            result = m_EffectiveAccessRightsRepository.LoadCalculatedAccessRightsForPerson(personOid, out effectiveAccessRights);
            return result;
        }

        public UniLockDBResult DeleteLocalityNumber(long localityOrKPunktOID, UniLockObjectType objectType, long objectNumberOrOID)
        {
            const UniLockObjectType tableType = UniLockObjectType.LocalityNumber;

            string invokingMethodInfo = $"(DeleteLocalityNumber - localityOrKPunktOID: {localityOrKPunktOID}";

            // The single value is compared against both ObjektNummer and ObjektID. Example: 12
            // deletes both a row with ObjektNummer 12 and a row with ObjektID 12 under the same
            // LokalitetID and Slags.
            string deleteSql = $"DELETE FROM {UTDatabase.TableNameFromType(tableType)} " +
                               $"WHERE LokalitetID={localityOrKPunktOID} AND " +
                               $"Slags={(uint)objectType} AND " +
                               $"(ObjektNummer={objectNumberOrOID} OR ObjektID={objectNumberOrOID})";

            return ExecuteNonQuery(out _, DatabaseType.MSSql, deleteSql, invokingMethodInfo);
        }

        public UniLockDBResult ReleaseUnusedDasGroupLocalityNumbers()
        {
            const UniLockObjectType groupTableType = UniLockObjectType.LocalityNumber;

            // Deletes locality numbers of the DAS-alarm-group kind whose ObjektID is no longer
            // used as DASGruppe_OID by any KPunktAlarmSetup row with DASType DASGroup.
            string deleteSql =
                $"DELETE FROM {UTDatabase.TableNameFromType(groupTableType)} WHERE Slags={(int)UniLockObjectType.DASAlarmGroupType} AND ObjektID " +
                $"NOT IN (SELECT DISTINCT DASGruppe_OID FROM KPunktAlarmSetup WHERE DASType={(uint)DASType.DASGroup})";

            return ExecuteNonQuery(out _, DatabaseType.MSSql, deleteSql, "ReleaseUnusedDasGroupLocalityNumbers");
        }

        public UniLockDBResult SaveLokalitetsNumre(dbLokalitetsNummer lokalitetsNummer)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            const UniLockObjectType tableType = UniLockObjectType.LocalityNumber;

            // Built from the argument before the LokalitetOid check, so the argument must already
            // be non-null at this point.
            string invokingMethodInfo = $"(SaveLokalitetsNumre - Lokalitet_OID: {lokalitetsNummer.LokalitetOid}";

            // A LokalitetOid of 0 is rejected before any delete or insert, and Error is returned.
            if (lokalitetsNummer.LokalitetOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLokalitetsNumre  {0}  Lokalitet_OID: {1}", ULServerStringResources.DataLayerManagerType_Trace9,
                    lokalitetsNummer.LokalitetOid);
                return result;
            }

            // Clears any existing row for the same locality and kind that matches either the
            // object ID or the object number, which makes the insert below act as a replace. Its
            // result is not checked, so the insert runs whether or not a row was removed.
            DeleteBaseTypeObjects(DatabaseType.MSSql, tableType,
                $"LokalitetID={lokalitetsNummer.LokalitetOid} AND Slags={(byte)lokalitetsNummer.Slags} AND (ObjektID={lokalitetsNummer.ObjektOid} OR ObjektNummer={lokalitetsNummer.ObjektNummer})");

            string insertSql = "INSERT INTO " +
                               UTDatabase.TableNameFromType(tableType) + " " +
                               ValuelistFromType(tableType, lokalitetsNummer, UpdateOrInsert.Insert);
            result = ExecuteNonQuery(out _,
                DatabaseType.MSSql,
                insertSql,
                invokingMethodInfo);

            return result;
        }

        #region dbLokalitetsForbindelse

        /// <summary>
        /// Loads the locality connection (gateway connector row) with the given OID; EmptyResultSet when there is none.
        /// </summary>
        public UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, long oid)
        {
            // The OID is passed as a parameter rather than formatted into the text. The using
            // block disposes the command only after the private overload has finished reading.
            using (var sqlCommand = new System.Data.SqlClient.SqlCommand($"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.GatewayController)} WHERE OID=@oid"))
            {
                sqlCommand.Parameters.AddWithValue("@oid", oid);
                return LoadLokalitetsForbindelse(out connection, sqlCommand, $"LoadLokalitetsForbindelse  oid={oid}");
            }
        }

        /// <summary>
        /// Loads the first locality connection using the given connection method and port; EmptyResultSet when there is none.
        /// </summary>
        public UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, LocalityConnectionType connectionType, byte portNumber)
        {
            // TOP 1 with ORDER BY OID picks the lowest OID when several rows share the same
            // connection method and port.
            using (var sqlCommand = new System.Data.SqlClient.SqlCommand($"SELECT TOP 1 * FROM {UTDatabase.TableNameFromType(UniLockObjectType.GatewayController)} WHERE ConnectionMethod=@connectionMethod AND COMPort=@portNumber ORDER BY OID"))
            {
                // ConnectionMethod is sent as a byte, the same cast SaveLokalitetsForbindelse uses
                // when writing, so saved rows are found by this lookup.
                sqlCommand.Parameters.AddWithValue("@connectionMethod", (byte)connectionType);
                sqlCommand.Parameters.AddWithValue("@portNumber", portNumber);
                return LoadLokalitetsForbindelse(out connection, sqlCommand, $"LoadLokalitetsForbindelse  connectionType={connectionType}  portNumber={portNumber}");
            }
        }

        private UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, DbCommand sqlCommand, string traceExInfo)
        {
            connection = null;
            // Rows are read from the GatewayController table but built as LokalitetsForbindelse
            // objects. This path also runs against DatabaseType.DataDB, while the other methods
            // here use DatabaseType.MSSql.
            var result = ExecuteReaderAndCreateObjects(out List<dbBaseType> connections, DatabaseType.DataDB, UniLockObjectType.LokalitetsForbindelse, sqlCommand, traceExInfo);
            if (!result.IsOk)
            {
                return result;
            }

            // The as-cast yields null both when no row came back and when the first object is not
            // a dbLokalitetsForbindelse. Both cases map to EmptyResultSet.
            connection = connections.FirstOrDefault() as dbLokalitetsForbindelse;
            return connection == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
        }

        /// <summary>
        /// Updates the connection's row, or inserts it with a new OID (and Guid) when its OID is 0. The saved OID is
        /// returned; EmptyResultSet when an update finds no row.
        /// </summary>
        public UniLockDBResult SaveLokalitetsForbindelse(dbLokalitetsForbindelse localityConnection, out long oid)
        {
            // Preset to the object's OID so the update path returns it unchanged. Only a new
            // object gets a fresh value from GetNextOid.
            oid = localityConnection.OID;
            var tableName = UTDatabase.TableNameFromType(UniLockObjectType.GatewayController);
            bool isNew = oid == 0;
            if (isNew)
            {
                // If no new OID can be obtained, the failure is returned before any SQL runs, and
                // the object itself is left unchanged.
                var oidResult = GetNextOid(out oid, UTDatabase.TableNameFromType(UniLockObjectType.GatewayController, true), UniLockOID.GetBaseOID(UniLockObjectType.LokalitetsForbindelse));
                if (!oidResult.IsOk)
                {
                    return oidResult;
                }
            }

            // Each statement is followed by SELECT @@ROWCOUNT so the affected-row count comes back
            // as a result row. Inserts get their Guid from NEWID() on the server.
            var sql = isNew
                ? $"INSERT INTO {tableName} (OID, Guid, ConnectionMethod, COMPort, ModemSetupOID, PollingActive, PollingMethod) VALUES (@oid, NEWID(), @connectionMethod, @portNumber, @modemSetupOid, @pollingActive, @pollingMethod); SELECT @@ROWCOUNT"
                : $"UPDATE {tableName} SET ConnectionMethod=@connectionMethod, COMPort=@portNumber, ModemSetupOID=@modemSetupOid, PollingActive=@pollingActive, PollingMethod=@pollingMethod WHERE OID=@oid; SELECT @@ROWCOUNT";
            using (var sqlCommand = new System.Data.SqlClient.SqlCommand(sql))
            {
                sqlCommand.Parameters.AddWithValue("@oid", oid);
                sqlCommand.Parameters.AddWithValue("@connectionMethod", (byte)localityConnection.ConnectionMethod);
                sqlCommand.Parameters.AddWithValue("@portNumber", localityConnection.PortNumber);
                sqlCommand.Parameters.AddWithValue("@modemSetupOid", localityConnection.ModemOpsaetning_OID);
                sqlCommand.Parameters.AddWithValue("@pollingActive", localityConnection.PollingActive);
                sqlCommand.Parameters.AddWithValue("@pollingMethod", (int)localityConnection.PollingMetode);

                // The lambda reads the first column of the first row and yields 0 when no row is
                // returned.
                var result = ExecuteReader(DatabaseType.DataDB, sqlCommand, $"SaveLokalitetsForbindelse  oid={oid}",
                    reader => reader.Read() ? reader.GetInt32(0) : 0, out int rowsAffected);
                // An update whose OID matches no row affects 0 rows and is reported as
                // EmptyResultSet, even though the statement itself succeeded.
                if (result.IsOk && rowsAffected == 0)
                {
                    result = UniLockDBResult.EmptyResultSet;
                }

                return result;
            }
        }

        #endregion
    }
}
