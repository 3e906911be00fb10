/*
 * Handles key codes, invalid-key reports, per-person validity periods, log database cleanup and
 * bulk person renaming, using SQL Server queries built as strings and run through the base class's
 * ExecuteReader and ExecuteNonQuery helpers. Key codes are recomputed in memory by
 * RecalculateAllKeycodes and written back by UpdateKeyCode, so callers pass the first method's out
 * dictionary to the second. The log cleanup methods work on the NewAndOldLogXRef table, which
 * links log entry IDs in the log database to rows in LogEntriesOld. Renaming has a counting pass,
 * ValidateNameRenaming_Persons, and a writing pass, NameRenaming_Persons, which reports through
 * its events.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Linq;
using System.Runtime.Caching;
using System.Text;
using System.Transactions;

using Syvoto.SharedLibrary.DbIo;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Groups;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Cache;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.DataBase;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.ServerController;

using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.TimeHandling;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.TimeHandling.PeriodimalTables;

#endregion // Namespaces

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        #region Public Methods

        /// <summary>
        /// Reads every active key whose NoegleData is longer than 16 characters, computes a new
        /// NoegleKode for it, and groups the keys by owner OID; nothing is written to the database
        /// here. The out dictionary is created before the query runs, so it is empty rather than
        /// null if no rows come back.
        /// </summary>
        public UniLockDBResult RecalculateAllKeycodes(bool useAllDigits, out Dictionary<long, List<dbNoegle>> personNewKeyCode)
        {
            string table_Personer = UTDatabase.TableNameFromType(UniLockObjectType.Person);
            string table_Noegler = UTDatabase.TableNameFromType(UniLockObjectType.Noegle);
            string strMethodTmp = DebugInfo.GetMethodInfo($"UseAllDigits: {useAllDigits}");

            DbDataReader dr = null;
            personNewKeyCode = new Dictionary<long, List<dbNoegle>>();

            // The join ties each key to its owner through NoegleEjer_OID, and the owner OID
            // becomes the dictionary key.
            string sqlSelect = string.Format("SELECT {0}.OID, {1}.NoegleData, {1}.NoegleNummer FROM {0} INNER JOIN {1} ON {0}.OID={1}.NoegleEjer_OID WHERE LEN({1}.NoegleData) > 16 AND {1}.Aktiv = 'true'", table_Personer, table_Noegler);

            try
            {
                if (ExecuteReader(out dr, DatabaseType.UniLock, sqlSelect, strMethodTmp) == UniLockDBResult.OK)
                {
                    while (dr.Read())     // looping all persons 
                    {
                        // The owner OID is read as Int32 and cast to uint before it becomes a long
                        // dictionary key.
                        uint personOid = (uint)dr.GetInt32(0);

                        dbNoegle noegle = new dbNoegle();
                        noegle.NoegleData = dr.GetString(1);
                        noegle.NoegleNummer = dr.GetInt32(2);
                        // The code is derived from NoegleData and NoegleNummer, which are the only
                        // two fields set on the key before this call.
                        noegle.NoegleKode = ULKeyCodeConversion.CalculateKeyCode(noegle, useAllDigits);

                        // A person with several matching keys gets one list holding all of them;
                        // the assignment below stores a new list or puts the existing one back.
                        if (!personNewKeyCode.TryGetValue(personOid, out var keys))
                        {
                            keys = new List<dbNoegle>();
                        }
                        keys.Add(noegle);

                        personNewKeyCode[personOid] = keys;
                    }
                }
            }
            finally
            {
                // Runs even if the read loop throws, so the reader is released on every path.
                CloseReader(dr);
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Writes the NoegleKode values produced by RecalculateAllKeycodes, matching each key by
        /// owner OID and NoegleNummer rather than by the key's own ID.
        /// </summary>
        public void UpdateKeyCode(Dictionary<long, List<dbNoegle>> personNewKeyCode)
        {
            string table_Noegler = UTDatabase.TableNameFromType(UniLockObjectType.Noegle);

            string strMethodInfo = "UpdateKeyCode";
            StringBuilder updateSqlBuilder = new StringBuilder();
            int updated = 0;

            foreach (KeyValuePair<long, List<dbNoegle>> person in personNewKeyCode)
            {
                foreach (dbNoegle noegle in person.Value)
                {
                    // Statements are joined with a trailing space so that several UPDATEs can be
                    // sent in one batch.
                    updateSqlBuilder.Append(string.Format("UPDATE {0} SET NoegleKode={1} WHERE NoegleEjer_OID={2} AND NoegleNummer={3} ", table_Noegler, noegle.NoegleKode, person.Key, noegle.NoegleNummer));
                }

                // The counter counts persons, not keys, so one batch can hold more than 101
                // statements when people own several keys.
                updated++;

                // A batch is flushed once the counter passes 100. For example, 250 persons flush
                // after persons 101 and 202, and the last 48 go in the final call below.
                if (updated > 100)
                {
                    // After the first flush, the trace label passed to ExecuteNonQuery changes
                    // from UpdateKeyCode to the batch-count text.
                    strMethodInfo = $"RecalculateAllKeycodes - UpdateCount: {updated}";

                    ExecuteNonQuery(out var rowsAffected, DatabaseType.UniLock, updateSqlBuilder.ToString(), strMethodInfo);
                    updated = 0;
                    updateSqlBuilder.Length = 0;
                }
            }

            // Sends the remaining statements. When the person count is an exact multiple of 101,
            // the counter is 0 here and no extra call is made.
            if (updated > 0)
            {
                ExecuteNonQuery(out var rowsAffected, DatabaseType.UniLock, updateSqlBuilder.ToString(), strMethodInfo);
            }
        }

        // Get a list of persons with invalid keys
        public UniLockDBResult LoadInvalidKeys(out List<dbLogEntry> invalidKeys, bool notActiveKeys, bool outsideValidityKeys)
        {
            // Builds the report in two passes: persons with more than one inactive key come first,
            // then persons whose validity periods have all ended. Each person appears at most
            // once, with the state from the first pass that found them.
            invalidKeys = new List<dbLogEntry>();

            UniLockDBResult ret = UniLockDBResult.OK;

            // Holds the OIDs already reported, so the second pass can skip people found by the
            // first.
            HashSet<long> storedPersons = new HashSet<long>();

            DbDataReader dr = null;
            dbLogEntry newEntry;

            string table_Personer = UTDatabase.TableNameFromType(UniLockObjectType.Person);
            string table_NoeglerDefinition = UTDatabase.TableNameFromType(UniLockObjectType.Noegle);

            // Gather info regarding persons having more than 1 inactive key.
            string strMethodInfo = "LoadInvalidCardsList";
            if (notActiveKeys)
            {
                StringBuilder strBuilder = new StringBuilder();

                strBuilder.AppendFormat("SELECT {0}.OID, {0}.Navn FROM {0} INNER JOIN ", table_Personer);
                // The subquery keeps owners with at least two keys where Aktiv is 'False'. A
                // person with exactly one inactive key is not reported.
                strBuilder.AppendFormat("(select NoegleEjer_OID from {0} WHERE Aktiv='False' group by NoegleEjer_OID having count(*) >1) as tbl1 ", table_NoeglerDefinition);
                strBuilder.Append(" ON tbl1.NoegleEjer_OID=Personer.OID");
                strBuilder.Append(" ORDER BY Navn");

                string sqlSelect = strBuilder.ToString();

                try
                {
                    ret = ExecuteReader(out dr, DatabaseType.UniLock, sqlSelect, strMethodInfo);

                    if (ret == UniLockDBResult.OK)
                    {
                        while (dr.Read())     // looping all persons
                        {
                            newEntry = new dbLogEntry();
                            uint personOid = (uint)dr.GetInt32(0);
                            newEntry.PersonOid = (long)personOid;
                            newEntry.PersonName = dr.GetString(1);
                            // The state is stored as the int value of the license enum, so it can
                            // sit in the log entry's integer field.
                            newEntry.KeyState = (int)LICENSECONTENT.LIC_KEYSTATE_INVALIDKEY;
                            invalidKeys.Add(newEntry);
                            storedPersons.Add((long)personOid);
                        }
                    }
                }
                finally
                {
                    CloseReader(dr);
                }
            }

            if (outsideValidityKeys)
            {
                // The second pass runs only when the license grants the day-restriction time mask
                // right; without it the flag has no effect.
                if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.TimeMaskho_DayRestriction, false))
                {
                    // Gather info regarding persons having time masks making them outside validity
                    StringBuilder strBuilder = new StringBuilder();
                    string table_Periods = UTDatabase.TableNameFromType(UniLockObjectType.Period);

                    // Only persons with Gyldighedsstyring equal to 2 are checked; the NOT IN
                    // subquery then drops anyone who still has a period ending now or later.
                    strBuilder.AppendFormat("SELECT {0}.OID, {0}.Navn FROM {0} WHERE Gyldighedsstyring=2 AND OID NOT IN", table_Personer);
                    // Subselect to get all persons with AT LEAST one date of validity in future
                    strBuilder.AppendFormat("(SELECT DISTINCT TABEL_OID FROM {1} WHERE TilDatoTid >= {0})", SqlFormatting.NormalizeDateTimeToSqlString(DateTime.Now), table_Periods);
                    strBuilder.AppendFormat(" ORDER BY {0}.Navn", table_Personer);
                    string sqlSelect = strBuilder.ToString();


                    try
                    {
                        ret = ExecuteReader(out dr, DatabaseType.UniLock, sqlSelect, strMethodInfo);

                        if (ret == UniLockDBResult.OK)
                        {
                            while (dr.Read())     // looping all persons
                            {
                                uint personOid = (uint)dr.GetInt32(0);

                                // A person already reported for inactive keys keeps that state and
                                // is not added a second time.
                                if (!storedPersons.Contains((long)personOid))
                                {
                                    newEntry = new dbLogEntry() { PersonOid = personOid, PersonName = dr.GetString(1), KeyState = (int)LICENSECONTENT.LIC_KEYSTATE_OUTSIDE_VALIDITY };
                                    invalidKeys.Add(newEntry);
                                    storedPersons.Add((long)personOid);
                                }
                            }
                        }
                    }
                    finally
                    {
                        CloseReader(dr);
                    }
                }
            }

            // When both passes run, ret holds the result of the second query only, so a failure in
            // the first pass can be hidden by a later OK.
            return ret;
        }

        /// <summary>
        /// Loads a person's group access validity period rows and attaches the person's time table
        /// exceptions to each row. A person OID of 0 is traced and returns Error with an empty
        /// list.
        /// </summary>
        public UniLockDBResult LoadAllGroupAccessRightsValidityPeriods(out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, long personOid)
        {
            var ret = UniLockDBResult.Error;
            var strMethodInfo = $"(LoadAllGroupAccessRightsValidityPeriods) - Person_OID: {personOid}";
            groupAccessRightsValidityPeriods = new List<dbGroupAccessRightValidityPeriods>();

            if (personOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadAllGroupAccessRightsValidityPeriods  personOid {0}", personOid);
                return ret;
            }

            UniLockObjectType objectType = UniLockObjectType.DbGroupAccessRightValidityPeriods;
            // Every column is selected so that ExecuteReaderAndCreateObjects can fill the objects
            // for this object type.
            string strSql = string.Format("SELECT * FROM {0} WHERE {1}={2}", UTDatabase.TableNameFromType(objectType), "Person_OID", personOid);
            List<dbBaseType> tmpResults = null;

            ret = ExecuteReaderAndCreateObjects(out tmpResults, DatabaseType.UniLock, objectType, strSql, strMethodInfo);

            if (ret == UniLockDBResult.OK)
            {
                foreach (dbGroupAccessRightValidityPeriods groupAccessRightsValidityPeriodTmp in tmpResults)
                {
                    if (groupAccessRightsValidityPeriodTmp != null)
                    {
                        // Add exception periods
                        LoadTimeTableExceptions(groupAccessRightsValidityPeriodTmp.Person_OID, groupAccessRightsValidityPeriodTmp.Priority, out ExceptionPeriodsContainer container);

                        // Sets a limit of 50 on the container after loading, whatever number of
                        // exceptions it already holds.
                        container.MaxNumberOfElements = 50;

                        groupAccessRightsValidityPeriodTmp.ExceptionContainer = container;
                        groupAccessRightsValidityPeriods.Add(groupAccessRightsValidityPeriodTmp);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Saves each period in turn and stops at the first result that is not OK, which is then
        /// returned. Rows saved before the failure stay saved, and an empty list returns OK.
        /// </summary>
        public UniLockDBResult SaveAllGroupAccessRightsValidityPeriods(long personOid, List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods)
        {
            UniLockDBResult ret = UniLockDBResult.OK;
            var strMethodInfo = $"SaveAllGroupAccessRightsValidityPeriods - Person_OID: {personOid}";

            // Locks on the list instance itself, so a call locking the same list waits while it is
            // being saved.
            lock (groupAccessRightsValidityPeriods)
            {
                foreach (dbGroupAccessRightValidityPeriods groupAccessRightsValidityPeriodTmp in groupAccessRightsValidityPeriods)
                {
                    ret = SaveGroupAccessRightValidityPeriod(groupAccessRightsValidityPeriodTmp);
                    if (ret != UniLockDBResult.OK)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Asks LogEntryLoaderMinDateTime for the oldest log timestamp. On success the result stays
        /// None, not OK; only the catch branches set Error, and in that case date stays
        /// DateTime.MinValue.
        /// </summary>
        public UniLockDBResult OldestLogEntry(out DateTime date)
        {
            UniLockDBResult result = UniLockDBResult.None;
            date = DateTime.MinValue;
            try
            {
                var loader = new LogEntryLoaderMinDateTime(ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory());
                date = loader.LoadMinDateTime();
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                result = UniLockDBResult.Error;
                result.Exception = sqlEx;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::OldestLogEntry  SqlException  {0}  Errors={1}", sqlEx.Message, DatabaseConnectionProvider.GetSqlExceptionErrors(sqlEx));
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::OldestLogEntry  Exception  {0}  ", ex.Message);
            }
            return result;
        }

        #endregion Public Methods

        #region LogDbCleanupRelated Calls

        /// <summary>
        /// The getter only reads the flag. The setter writes it only when the value changes, and it
        /// calls Set on m_LogDbCleanupDone only on a change from true to false. Setting false twice
        /// signals once, and setting true never signals.
        /// </summary>
        public bool LogDbCleanupExecuting
        {
            get
            {
                return m_LogDbCleanupExecuting;
            }

            set
            {
                if ((m_LogDbCleanupExecuting != value) && (m_LogDbCleanupExecuting = value) == false)
                {
                    m_LogDbCleanupDone.Set();
                }
            }
        }

        /// <summary>
        /// Runs only on a log database converted from an earlier format; otherwise it returns OK
        /// and does nothing. It maps the given new log IDs to their old IDs and deletes those old
        /// entries, then their cross-reference rows, inside a single transaction.
        /// </summary>
        public UniLockDBResult LogDbCleanupDeleteLogEntriesOld(List<long> logIds)
        {
            UniLockDBResult ret = UniLockDBResult.OK;
            if (UTDatabase.Instance.IsLogDatabaseConvertedFromEarlierFormat())
            {
                // An early return before Complete disposes the scope without completing it, so
                // TransactionScope rolls back a delete that ran before the failed one.
                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                    var condition = SqlCompareCondition.In("LogEntryOidNew", logIds).ToString();
                    var query = CreateSelectScript("NewAndOldLogXRef", condition, string.Empty, "LogEntryOidOld");
                    // Null or zero LogEntryOidOld values are skipped, so only real old IDs reach
                    // the deletes.
                    Func<DbDataReader, List<int>> convert = (reader) =>
                    {
                        List<int> tmpResults = new List<int>();
                        while (reader.Read())
                        {
                            int itemOID = 0;

                            if (!reader.IsDBNull(0))
                            {
                                itemOID = reader.GetInt32(0);
                            }

                            if (itemOID != 0)
                            {
                                tmpResults.Add(itemOID);
                            }
                        }

                        return tmpResults;
                    };

                    // If the lookup fails or finds no old IDs, no deletes run, but the scope is
                    // still completed and OK is returned.
                    if (ExecuteReader(DatabaseType.UniLockLog, query, "LogDbCleanupDeleteLogEntriesOld", convert, out List<int> logs).IsOk &&
                        logs != null && logs.Any())
                    {
                        condition = SqlCompareCondition.In("ID", logs).ToString();
                        // Old entries are deleted before the cross-reference rows that point to
                        // them. If this delete fails, the cross-reference rows stay.
                        var delete = CreateDeleteScript("LogEntriesOld", condition);
                        if (!(ret = ExecuteNonQuery(out int _, DatabaseType.UniLockLog, delete, "LogDbCleanupDeleteLogEntriesOld")).IsOk)
                        {
                            return ret;
                        }

                        condition = SqlCompareCondition.In("LogEntryOidOld", logs).ToString();
                        delete = CreateDeleteScript("NewAndOldLogXRef", condition);
                        if (!(ret = ExecuteNonQuery(out int _, DatabaseType.UniLockLog, delete, "LogDbCleanupDeleteLogEntriesOld")).IsOk)
                        {
                            return ret;
                        }
                    }

                    scope.Complete();
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads up to max cross-reference rows that are not yet converted, highest old ID first.
        /// Any exception becomes Error, and the rows read before it stay in the list.
        /// </summary>
        public UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max = 100)
        {
            DbDataReader dr = null;

            xRefLogs = new List<NewAndOldXRef>(max);
            UniLockDBResult result;

            try
            {
                // With the default max of 100, one call returns at most 100 rows. The descending
                // order means the newest unconverted old entries are returned first.
                string strSql = string.Format("SELECT top({0}) * FROM NewAndOldLogXRef WHERE IsConverted = 'false' ORDER BY LogEntryOidOld desc", max);
                string strMethodInfo = strSql;
                
                result = ExecuteReader(out dr, DatabaseType.UniLockLog, strSql, strMethodInfo);

                if (result == UniLockDBResult.OK)
                {
                    while (dr.Read())
                    {
                        var current = new NewAndOldXRef();

                        // Each column is looked up by name and skipped if absent, so a missing
                        // column leaves that property at its default instead of throwing.
                        if (TryGetColumnOrdinal(dr, "LogEntryOidNew", out var ordinal))
                        {
                            current.LogEntryOidNew = dr.GetInt64(ordinal);
                        }

                        if (TryGetColumnOrdinal(dr, "LogEntryOidOld", out ordinal))
                        {
                            current.LogEntryOidOld = (uint)dr.GetInt32(ordinal);
                        }

                        if (TryGetColumnOrdinal(dr, "IsConverted", out ordinal))
                        {
                            current.IsConverted = dr.GetBoolean(ordinal);
                        }

                        xRefLogs.Add(current);
                    }
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }
            finally
            {
                CloseReader(dr);
            }

            // Shrinks the list allocated with capacity max down to the rows actually read.
            xRefLogs.TrimExcess();
            return result;
        }

        /// <summary>
        /// Sets IsConverted to true for every cross-reference row whose LogEntryOidOld appears in
        /// the given list. The result starts as Error, so an exception returns Error with the
        /// exception attached.
        /// </summary>
        public UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefs)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            try
            {
                // The old IDs are numbers joined with commas straight into the IN list, for
                // example 5, 9, 12 gives LogEntryOidOld IN (5, 9, 12).
                string ids = string.Join(", ", xRefs.Select(x => x.LogEntryOidOld));
                string whereClause = $"LogEntryOidOld IN ({ids})";
                var update = new Dictionary<string, object> { { "IsConverted", true } };
                var query = CreateUpdateScript("NewAndOldLogXRef", update, whereClause);

                result = ExecuteNonQuery(out int _, DatabaseType.UniLockLog, query, "SetxRefLogEntryAsConverted");
            }
            catch (Exception ex)
            {
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataManipulatorMssql::SetxRefLogEntryAsConverted  Exception  {0}", ex.ToString());
            }

            return result;
        }
        #endregion

        #region Name renaming - Persons
        // Checking all persons by regenerating name based on persons master data
        public UniLockDBResult ValidateNameRenaming_Persons(out int numTotal, out int numNoNeed, out int numPossible, out int numNotPossible, out List<KeyValuePair<string, string>> rejectedRenames)
        {
            // All counters are reset first, so they read zero if an exception interrupts the pass.
            numTotal = 0;
            numNoNeed = 0;
            numPossible = 0;
            numNotPossible = 0;
            rejectedRenames = new List<KeyValuePair<string, string>>();

            UniLockDBResult ret;

            try
            {
                IPersonSearchNameGenerator nameGenerator = GetPersonNameGenerator();

                // Get masterdata for all persons
                GenerateMasterDataForAllPersons(out var personStamdata);

                // Get Oid/OldName table for all persons
                GetOIDDictionary(out dbOIDDictionary dict, UniLockObjectType.Person);

                // The total counts every person in the OID dictionary, including those that have
                // no master data.
                numTotal = dict.Elements.Count;

                // Holds the new names already taken by an earlier person in this pass. Only names
                // that differ from the current name are added, so an unchanged name does not block
                // anyone.
                HashSet<string> reservedNameList = new HashSet<string>();

                foreach (KeyValuePair<long, string> oidData in dict.Elements)
                {
                    string newSearchName = string.Empty;

                    if (personStamdata.TryGetValue(oidData.Key, out List<dbStamdata> masterData))
                    {
                        // Extract values as Dictionary by converting masterData list into Dictionary
                        var values = masterData.ToDictionary(s => s.FieldNumber, s => s.FieldText);

                        // Apply new generation algorithm
                        newSearchName = nameGenerator.GetSearchName(values);
                    }
                    else
                    {
                        // Keep existing name
                        newSearchName = oidData.Value;
                    }

                    // For example, if persons A and B both generate N and neither is named N, A
                    // reserves N and B is rejected, giving numPossible 1 and numNotPossible 1.
                    if (reservedNameList.Contains(newSearchName))
                    {
                        // Another person has already claimed this one, no rename available
                        rejectedRenames.Add(new KeyValuePair<string, string>(oidData.Value, newSearchName));
                    }
                    else if (oidData.Value == newSearchName)
                    {
                        // No rename needed
                        numNoNeed++;
                    }
                    else
                    {
                        // It is good, add to reserved list
                        reservedNameList.Add(newSearchName);
                    }
                }

                // Equals the number of distinct new names reserved, which is the count of renames
                // that would be applied.
                numPossible = reservedNameList.Count;
                numNotPossible = rejectedRenames.Count;

                ret = UniLockDBResult.OK;
            }
            catch (Exception ex)
            {
                ret = UniLockDBResult.Error;
                ret.Exception = ex;
                SyvotoTrace.Tracer.TraceError("{0} - Exception  {1}", DebugInfo.GetMethodInfo(), ex.Message);
            }


            return ret;
        }

        /// <summary>
        /// Raised after each successful batch with the number of persons passed so far and the
        /// total number of persons.
        /// </summary>
        public event Action<int, int> RenameProgress;
        public event Action RenameCompleted;
        public event Action RenameFailed;

        /// <summary>
        /// Writes the regenerated search name to Navn for every person with master data whose name
        /// would change, sending updates in batches of 500. It raises RenameCompleted or
        /// RenameFailed at the end; unlike the validation pass, it does not check for duplicate
        /// names.
        /// </summary>
        public UniLockDBResult NameRenaming_Persons()
        {
            UniLockDBResult ret = UniLockDBResult.OK;

            StringBuilder updateSqlBuilder = new StringBuilder();
            // The counter only ever reaches 500 before it is reset, which is well within ushort.
            ushort updated = 0;
            string strMethodInfo = DebugInfo.GetMethodInfo();

            try
            {
                IPersonSearchNameGenerator nameGenerator = GetPersonNameGenerator();

                // Get masterdata for all persons
                GenerateMasterDataForAllPersons(out var personStamdata);

                // Get Oid/OldName table for all persons
                GetOIDDictionary(out dbOIDDictionary dict, UniLockObjectType.Person);

                int totalSize = dict.Elements.Count;
                int currentProgress = 0;

                foreach (KeyValuePair<long, string> oidData in dict.Elements)
                {
                    // Persons without master data are skipped and keep their current name.
                    if (personStamdata.TryGetValue(oidData.Key, out List<dbStamdata> masterData))
                    {
                        // Extract values as Dictionary by converting masterData list into Dictionary
                        var values = masterData.ToDictionary(s => s.FieldNumber, s => s.FieldText);

                        // Apply new generation algorithm
                        string newSearchName = nameGenerator.GetSearchName(values);

                        if (newSearchName != oidData.Value)
                        {
                            // update to Person table
                            updateSqlBuilder.Append($"UPDATE {UTDatabase.TableNameFromType(UniLockObjectType.Person)} SET Navn='{newSearchName?.Replace("'", "''")}' WHERE OID={oidData.Key}");

                            updated++;

                            // exec update now. Do in batches of 500 entries
                            if (updated >= 500)
                            {
                                // If a batch fails the loop stops, and batches already sent stay
                                // applied. Progress is not raised for the failed batch, and
                                // RenameFailed is invoked afterwards.
                                if (ExecuteNonQuery(out var rowsAffected, DatabaseType.UniLock, updateSqlBuilder.ToString(), strMethodInfo) != UniLockDBResult.OK)
                                {
                                    ret = UniLockDBResult.Error;
                                    break;
                                }

                                updated = 0;
                                updateSqlBuilder.Length = 0;

                                // currentProgress is incremented after this point, so the reported
                                // count excludes the person whose update filled the batch.
                                RenameProgress?.Invoke(currentProgress, totalSize);
                            }
                        }
                    }

                    // Counts every person visited, whether renamed or not, so progress moves
                    // toward totalSize.
                    currentProgress++;
                } // foreach

                // This flushes the remaining statements, between 1 and 499. A failure here sets
                // ret to Error.
                if (updateSqlBuilder.Length > 0)
                {
                    if (ExecuteNonQuery(out var rowsAffected, DatabaseType.UniLock, updateSqlBuilder.ToString(), strMethodInfo) != UniLockDBResult.OK)
                    {
                        ret = UniLockDBResult.Error;
                    }
                    else
                    {
                        RenameProgress?.Invoke(currentProgress, totalSize);
                    }
                }


                // RenameCompleted is raised only when every batch succeeded; any batch failure
                // leads to RenameFailed.
                if (ret == UniLockDBResult.OK)
                {
                    RenameCompleted?.Invoke();
                }
                else
                {
                    RenameFailed?.Invoke();
                }
            }
            catch (Exception ex)
            {
                // An exception also raises RenameFailed. Batches already sent before the exception
                // stay applied.
                ret = UniLockDBResult.Error;
                ret.Exception = ex;
                SyvotoTrace.Tracer.TraceError($"{DebugInfo.GetMethodInfo()}  Exception  {ex}");
                RenameFailed?.Invoke();
            }

            return ret;
        }
        #endregion
    }
}
