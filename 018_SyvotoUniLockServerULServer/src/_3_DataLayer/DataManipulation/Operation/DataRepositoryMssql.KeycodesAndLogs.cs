/*
 * Data-access methods on DataRepositoryMssql that read and write UniLock rows through shared
 * helpers such as ExecuteReader, ExecuteReaderAndCreateObjects, ExecuteNonQuery and the
 * CreateSelectScript, CreateDeleteScript and CreateUpdateScript builders, picking UserDb or LogDb
 * for each call. Most methods build SQL text, run it and report the outcome as a UniLockDBResult,
 * handing data back through out or ref parameters. RecalculateAllKeycodes builds a per-owner
 * dictionary of recalculated keys, and UpdateKeyCode takes that dictionary and writes it back in
 * batches. The log methods work with the NewAndOldLogXRef table that pairs new log entry ids with
 * old ones. The name-renaming pair first counts which generated person names could be applied and
 * then applies them in batches while raising progress events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository
    {
        #region Lokalitets
        /// <summary>
        /// Loads the entries for one Lokalitet and drops rows that repeat an id within the same
        /// Slags. If any row was dropped, the kept entries are saved again. The out list is always
        /// created, so on Error the caller gets an empty list, never null.
        /// </summary>
        public UniLockDBResult LoadLokalitetsNumre(out List<dbLokalitetsNummer> lokalitetsNummerList, long lokalitetsOID)
        {
            var uniLockDbResult = UniLockDBResult.Error;
            const UniLockObjectType luoType = UniLockObjectType.dbLokalitetsNumre;
            var caller = $"(LoadLokalitetsNumre) - Lokalitets_OID: {lokalitetsOID}";

            lokalitetsNummerList = new List<dbLokalitetsNummer>();
            // An OID of 0 is rejected before any SQL is sent, and the method returns Error.
            if (lokalitetsOID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLokalitetsNumre  {0}  Lokalitet_OID: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9,
                    lokalitetsOID);
                return uniLockDbResult;
            }

            var commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(luoType)} WHERE LokalitetID={lokalitetsOID}";

            uniLockDbResult = ExecuteReaderAndCreateObjects(out List<dbBaseType> resultList, DatabaseType.UserDb,
                luoType, commandText, caller);
            if (uniLockDbResult == UniLockDBResult.OK)
            {
                // Keyed by Slags. Each set holds both the ObjektOid and the ObjektNummer of every
                // entry already kept for that Slags, so the two kinds of id share one pool.
                var seenAddress = new Dictionary<long, HashSet<long>>();
                bool hasError = false;

                foreach (var dbBaseType in resultList)
                {
                    var lokalitetsNummer = (dbLokalitetsNummer)dbBaseType;
                    // Example: in one Slags, a kept row with Oid 5 and Nummer 7 fills the set with
                    // {5, 7}. A later row with Oid 7 and Nummer 9 then matches 7 and is dropped,
                    // even though 7 was seen as a Nummer and not as an Oid.
                    if (!seenAddress.TryGetValue((uint)lokalitetsNummer.Slags, out var address))
                    {
                        address = new HashSet<long>();
                    }

                    if (!address.Contains(lokalitetsNummer.ObjektOid) &&
                        !address.Contains(lokalitetsNummer.ObjektNummer))
                    {
                        // Only the first row for an id, in reader order, reaches the caller's
                        // list. Later duplicates are traced and left out.
                        lokalitetsNummerList.Add(lokalitetsNummer);
                        address.Add(lokalitetsNummer.ObjektOid);
                        address.Add(lokalitetsNummer.ObjektNummer);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError($"DataLayerManager::LoadLokalitetsNumre - Dublet af ObjektID:{lokalitetsNummer.ObjektOid} eller ObjektNummer:{lokalitetsNummer.ObjektNummer}");
                        hasError = true;
                    }

                    // We know that we have a bug that may lead to dublets written into the db
                    // so we remove them here
                    seenAddress[(uint)lokalitetsNummer.Slags] = address;
                }

                // The write-back runs only when a duplicate was seen, so a clean load sends no
                // writes. It passes only the entries that were kept.
                if (hasError)
                {
                    foreach (dbLokalitetsNummer lokalitetsNummer in lokalitetsNummerList)
                    {
                        SaveLokalitetsNumre(lokalitetsNummer);
                    }
                }
            }

            return uniLockDbResult;
        }

        #endregion

        #region Screen Alarm
        /// <summary>
        /// Replaces all screen alarms of a control point: every existing row for controlPointOid is
        /// deleted first, then each alarm in the container is inserted. The delete filter uses
        /// controlPointOid, so the alarms need to carry that same oid to be found again by
        /// LoadScreenAlarms.
        /// </summary>
        public UniLockDBResult SaveScreenAlarms(long controlPointOid, ScreenAlarmContainer alarmContainer)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            DeleteBaseTypeObjects(DatabaseType.UserDb, UniLockObjectType.dbControlPointScreenAlarm, $"ControlPointOid={controlPointOid}");
            foreach (dbControlPointScreenAlarm screenAlarm in alarmContainer.ScreenAlarms)
            {
                // checkExist is false because the delete just before should have removed every row
                // for this control point. This also skips one existence query per alarm.
                result = SaveBaseTypeObject(screenAlarm, false);

                // The first failed insert stops the loop and its result is returned. Alarms
                // inserted before it stay in the table, because this method opens no transaction.
                // An empty container returns OK after the delete.
                if (!result.IsOk)
                {
                    break;
                }
            }

            return result;
        }

        public UniLockDBResult LoadScreenAlarms(long controlPointOid, out ScreenAlarmContainer alarmContainer)
        {
            // The container is always created, so callers get an empty one when the query fails or
            // finds no rows.
            alarmContainer = new ScreenAlarmContainer(16);

            UniLockDBResult result;

            string caller = $"DataLayerManagerType:LoadScreenAlarms Oid={controlPointOid}";

            try
            {
                string commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.dbControlPointScreenAlarm)} WHERE ControlPointOid={controlPointOid}";
                result = ExecuteReaderAndCreateObjects(out var sqlResultList, DatabaseType.UserDb, UniLockObjectType.dbControlPointScreenAlarm, commandText, caller);

                if (result.IsOk)
                {
                    foreach (dbControlPointScreenAlarm screenAlarm in sqlResultList)
                    {
                        // Null entries in the result list are skipped instead of being added to
                        // the container.
                        if (screenAlarm != null)
                        {
                            alarmContainer.AddScreenAlarm(screenAlarm);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes an Error result that carries the exception, so callers do
                // not have to catch it themselves.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadScreenAlarms  Exception  {0}", ex.Message);
            }
            return result;

        }
        #endregion

        #region BaseType functions

        /// <summary>
        /// Saves a BaseType object in the database. Always saves it in the UserDb
        /// Override <paramref name="checkExist"/> by setting it to false if you are absolutely sure the
        /// object does not exist in the database.
        /// </summary>
        /// <param name="baseTypeObj">A BaseType object</param>
        /// <param name="checkExist">If true, we check if baseTypeObj already exists in the database by using unique fields</param>
        public UniLockDBResult SaveBaseTypeObject(dbBaseType baseTypeObj, bool checkExist)
        {
            // A null object returns Error without touching the database.
            UniLockDBResult result = UniLockDBResult.Error;
            string commandText;
            int noOfRows = 0;
            bool objectExist;
            UniLockObjectType objType;
            string caller;

            if (baseTypeObj == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveBaseTypeObject  {0}  BaseTypeObj",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }


            objType = baseTypeObj.ObjectType;
            caller = $"(SaveBaseTypeObject - ObjectType: {objType}";

            if (checkExist)
            {
                // The existence check is done by SpecializedObjectExist for this object type. If
                // that check fails, its non-OK result is returned and nothing is inserted.
                result = SpecializedObjectExist(baseTypeObj, objType, out objectExist);
            }
            else
            {
                objectExist = false;
                result = UniLockDBResult.OK;
            }

            if (result.IsOk)
            {
                if (!objectExist)
                {
                    // The object's monitor is held only while its values are turned into the
                    // INSERT value list. Any code that locks the same object cannot change it
                    // halfway through.
                    lock (baseTypeObj)
                    {
                        commandText = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, baseTypeObj, UpdateOrInsert.Insert)}";
                    }

                    result = ExecuteNonQuery(out noOfRows, DatabaseType.UserDb, commandText, caller);
                }
                else
                {
                    // An existing match is not treated as an update. The caller gets NotUnique and
                    // the row in the database is left as it is.
                    result = UniLockDBResult.NotUnique;
                    SyvotoTrace.Tracer.TraceWarning(
                        "DataLayerManager::SaveBaseTypeObject - BaseTypeObj {0} already exists. Not saved ",
                        baseTypeObj);
                }
            }

            return result;
        }

        /// <summary>
        /// Load a BaseType object from the database. The ObjectType of objectBaseType selects the table,
        /// and the row where oidField equals objectOid is loaded into objectBaseType.
        /// </summary>
        public UniLockDBResult LoadBaseTypeObject(string oidField, long objectOid, ref dbBaseType objectBaseType)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            string caller = $"(LoadBaseTypeObject - oidField: {oidField} objectOid: {objectOid}";

            string tableName = UTDatabase.TableNameFromType(objectBaseType.ObjectType);
            string commandText = $"SELECT * FROM {tableName} WHERE {oidField} = {objectOid}";


            var reader = default(DbDataReader);
            try
            {
                result = ExecuteReader(out reader, DatabaseType.UserDb, commandText, caller);

                if (result == UniLockDBResult.OK && reader.Read())
                {
                    CreateObjectFromRow(out dbBaseType dbBaseTypeResult, reader, objectBaseType.ObjectType);
                    objectBaseType = dbBaseTypeResult;
                }
            }
            finally
            {
                // The reader is closed in the finally block, so it is also closed when
                // CreateObjectFromRow throws.
                CloseReader(reader);
            }

            return result;
        }
        #endregion



        #region Recalc key codes

        /// <summary>
        /// Gets all Noegles in userdb and calculates a new keycode based on data-field. New key-codes received in personNewKeyCode dictionary
        /// Person OID, list with keys
        /// </summary>
        public UniLockDBResult RecalculateAllKeycodes(bool useAllDigits, out Dictionary<long, List<dbNoegle>> personNewKeyCode)
        {
            string tableNameNoegle = UTDatabase.TableNameFromType(UniLockObjectType.dbPerson);
            string tableNameNoegleInfo = UTDatabase.TableNameFromType(UniLockObjectType.dbNoegle);
            string caller = DebugInfo.GetMethodInfo($"UseAllDigits: {useAllDigits}", false, 2);
            DbDataReader reader = null;

            personNewKeyCode = new Dictionary<long, List<dbNoegle>>();
            string commandText = $"SELECT {tableNameNoegle}.OID, {tableNameNoegleInfo}.NoegleData, {tableNameNoegleInfo}.NoegleNummer " +
                $"FROM {tableNameNoegle} " +
                $"INNER JOIN {tableNameNoegleInfo} ON {tableNameNoegle}.OID={tableNameNoegleInfo}.NoegleEjer_OID " +
                $"WHERE LEN({tableNameNoegleInfo}.NoegleData) > 16 AND {tableNameNoegleInfo}.Aktiv = 'true'";
            try
            {
                var db = DatabaseType.UserDb;

                var result = ExecuteReader(out reader, db, commandText, caller);
                if (result == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        // The owner OID is read as Int32, cast to uint and stored as a long
                        // dictionary key.
                        uint personOid = (uint)reader.GetInt32(0);
                        // Only NoegleData, NoegleNummer and the new NoegleKode are filled in.
                        // UpdateKeyCode needs just NoegleNummer and NoegleKode, together with the
                        // owner key.
                        dbNoegle noegleInfo = new dbNoegle();

                        noegleInfo.NoegleData = reader.GetString(1);
                        noegleInfo.NoegleNummer = reader.GetInt32(2);
                        noegleInfo.NoegleKode = ULKeyCodeConversion.CalculateKeyCode(noegleInfo, useAllDigits);

                        if (!personNewKeyCode.TryGetValue(personOid, out List<dbNoegle> noegleList))
                        {
                            noegleList = new List<dbNoegle>();
                        }
                        noegleList.Add(noegleInfo);

                        personNewKeyCode[personOid] = noegleList;

                    }
                }

            }
            finally
            {
                CloseReader(reader);
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Writes each recalculated NoegleKode back to the key row that matches its owner and
        /// NoegleNummer. The UPDATE statements are joined into one command text and sent in
        /// batches.
        /// </summary>
        public void UpdateKeyCode(Dictionary<long, List<dbNoegle>> personNewKeyCode)
        {
            string tableNameNoegleInfo = UTDatabase.TableNameFromType(UniLockObjectType.dbNoegle);
            string caller = nameof(UpdateKeyCode);
            var commandText = new StringBuilder();

            int noOfRecs = 0;
            foreach (var person in personNewKeyCode)
            {
                foreach (dbNoegle noegleInfo in person.Value)
                {
                    commandText.Append($"UPDATE {tableNameNoegleInfo} SET NoegleKode={noegleInfo.NoegleKode} " +
                                       $"WHERE NoegleEjer_OID={person.Key} AND NoegleNummer={noegleInfo.NoegleNummer} ");
                }
                // The counter goes up once per owner, not once per key, so one batch can hold many
                // more than 100 statements when owners have several keys.
                noOfRecs++;
                // Example: for 250 owners a batch is sent after owner 101 and again after owner
                // 202, and the last 48 owners go in the final send below.
                if (noOfRecs > 100)
                {
                    caller = $"RecalculateAllKeycodes - UpdateCount: {noOfRecs}";
                    ExecuteNonQuery(out int result, DatabaseType.UserDb, commandText.ToString(), caller);
                    noOfRecs = 0;
                    // Clearing the builder after each send keeps a statement from being sent
                    // twice.
                    commandText.Length = 0;
                }
            }

            if (noOfRecs > 0)
            {
                ExecuteNonQuery(out _, DatabaseType.UserDb, commandText.ToString(), caller);
            }
        }
        #endregion
        

        #region Logs
        /// <summary>
        /// Finds the oldest log entry time through LogEntryLoaderMinDateTime. On success the result
        /// stays None, not OK, so callers must accept None as success. On failure, date stays
        /// DateTime.MinValue.
        /// </summary>
        public UniLockDBResult OldestLogEntry(out DateTime date)
        {
            var uniLockDBResult = UniLockDBResult.None;

            date = DateTime.MinValue;

            try
            {
                var dbLogMinDateTimeLoader = new LogEntryLoaderMinDateTime(ServerController.ServerComponents.BizLayerFactory.GetDatabaseFactory());

                date = dbLogMinDateTimeLoader.LoadMinDateTime();
            }
            catch (SqlException sqlException)
            {
                uniLockDBResult = UniLockDBResult.Error;
                uniLockDBResult.Exception = sqlException;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::OldestLogEntry  SqlException  {0}  Errors={1}", sqlException.Message, DatabaseConnectionProvider.GetSqlExceptionErrors(sqlException));
            }
            catch (Exception ex)
            {
                uniLockDBResult = UniLockDBResult.Error;
                uniLockDBResult.Exception = ex;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::OldestLogEntry  Exception  {0}  ", ex.Message);
            }

            return uniLockDBResult;
        }


        #region Delete


        /// <summary>
        /// Setting the flag from true to false signals m_LogDbCleanupDone. Setting it to false when
        /// it is already false does not signal again.
        /// </summary>
        public bool LogDbCleanupExecuting
        {
            get => m_LogDbCleanupExecuting;
            set
            {
                bool wasExecuting = m_LogDbCleanupExecuting;
                m_LogDbCleanupExecuting = value;
                if (wasExecuting && !value)
                {
                    m_LogDbCleanupDone.Set();
                }
            }
        }

        /// <summary>
        /// Deletes the old-format log rows that belong to the given new log ids, together with
        /// their cross-reference rows. When the log database was not converted from an earlier
        /// format, nothing is done and OK is returned.
        /// </summary>
        public UniLockDBResult LogDbCleanupDeleteLogEntriesOld(List<long> logIds)
        {
            var uniLockDbResult = UniLockDBResult.OK;
            if (UTDatabase.Instance.IsLogDatabaseConvertedFromEarlierFormat())
            {
                // Both deletes run in one TransactionScope. The early returns leave it without
                // Complete, and disposing a scope that was not completed rolls both deletes back.
                using (TransactionScope transactionScope = TransactionScopeFactory.Get())
                {
                    #region Get the corresponding old log ids
                    string cmd = CreateSelectScript("NewAndOldLogXRef", SqlCompareCondition.In("LogEntryOidNew", logIds).ToString(), string.Empty, "LogEntryOidOld");
                    Func<DbDataReader, List<int>> dataConverter = reader =>
                    {
                        var dataItems = new List<int>();

                        while (reader.Read())
                        {
                            var id = 0;
                            // NULL values and 0 ids are both skipped, so neither one reaches the
                            // delete lists.
                            if (!reader.IsDBNull(0))
                            {
                                id = reader.GetInt32(0);
                            }

                            if (id != default(int))
                            {
                                dataItems.Add(id);
                            }
                        }

                        return dataItems;
                    };

                    // If the lookup fails or finds no old ids, nothing is deleted. The scope is
                    // still completed and OK is returned.
                    if (ExecuteReader(DatabaseType.LogDb, cmd, nameof(LogDbCleanupDeleteLogEntriesOld), dataConverter, out List<int> oldEntryIds).IsOk
                        && oldEntryIds != null && oldEntryIds.Any())
                    {
                        #region Delete from LogEntriesOld and Xref
                        // LogEntriesOld rows are deleted first, then the cross-reference rows that
                        // point to them, both by the same list of old ids.
                        cmd = CreateDeleteScript("LogEntriesOld", SqlCompareCondition.In("ID", oldEntryIds).ToString());
                        if ((uniLockDbResult = ExecuteNonQuery(out _, DatabaseType.LogDb, cmd, nameof(LogDbCleanupDeleteLogEntriesOld))).IsOk == false)
                        {
                            return uniLockDbResult;
                        }
                        cmd = CreateDeleteScript("NewAndOldLogXRef", SqlCompareCondition.In("LogEntryOidOld", oldEntryIds).ToString());
                        if ((uniLockDbResult = ExecuteNonQuery(out _, DatabaseType.LogDb, cmd, nameof(LogDbCleanupDeleteLogEntriesOld))).IsOk == false)
                        {
                            return uniLockDbResult;
                        }
                        #endregion
                    }
                    #endregion

                    transactionScope.Complete();
                }
            }

            return uniLockDbResult;
        }

        #endregion

        #region xRef


        /// <summary>
        /// Load xRefLogs from NewAndOldLogXRef, it will return the last <paramref name="max"/> entries, where the IsConverted property is false
        /// </summary>
        public UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max = 100)
        {
            var uniLockDbResult = UniLockDBResult.Error;

            var reader = default(DbDataReader);
            xRefLogs = new List<NewAndOldXRef>(max);

            try
            {
                var cmdText = $"SELECT top({max}) * FROM NewAndOldLogXRef WHERE IsConverted = 'false' ORDER BY LogEntryOidOld desc";
                // The command text is also passed as the caller string, so traces show the query
                // itself.
                uniLockDbResult = ExecuteReader(out reader, DatabaseType.LogDb, cmdText, cmdText);
                if (uniLockDbResult == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        var xRef = new NewAndOldXRef();
                        // Each column is read only if the reader has it, so a missing column
                        // leaves that property at its default.
                        if (TryGetColumnOrdinal(reader, nameof(xRef.LogEntryOidNew), out int ordinal))
                        {
                            xRef.LogEntryOidNew = reader.GetInt64(ordinal);
                        }
                        if (TryGetColumnOrdinal(reader, nameof(xRef.LogEntryOidOld), out ordinal))
                        {
                            // LogEntryOidOld is read as Int32 and cast to uint.
                            xRef.LogEntryOidOld = (uint)reader.GetInt32(ordinal);
                        }
                        if (TryGetColumnOrdinal(reader, nameof(xRef.IsConverted), out ordinal))
                        {
                            xRef.IsConverted = reader.GetBoolean(ordinal);
                        }

                        xRefLogs.Add(xRef);
                    }
                }
            }
            catch
            {
                uniLockDbResult = UniLockDBResult.Error;
            }
            finally
            {
                CloseReader(reader);
            }
            // The list was created with capacity max, so extra capacity is released when fewer
            // rows came back.
            xRefLogs.TrimExcess();
            return uniLockDbResult;
        }

        /// <summary>
        /// Marks the cross-reference rows as converted by matching their LogEntryOidOld values, not
        /// the new ids.
        /// </summary>
        public UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefs)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            try
            {
                string oidNews = string.Join(", ", xRefs.Select(x => x.LogEntryOidOld));
                string where = $"LogEntryOidOld IN ({oidNews})";

                string commandString = CreateUpdateScript("NewAndOldLogXRef", new Dictionary<string, object> { { "IsConverted", true } }, where);
                result = ExecuteNonQuery(out int rowsEffected, DatabaseType.LogDb, commandString, nameof(SetxRefLogEntryAsConverted));
            }
            catch (Exception ex)
            {
                // Errors are traced with the full exception text, and the exception is attached to
                // the result.
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataManipulatorMssql::SetxRefLogEntryAsConverted  Exception  {0}", ex.ToString());
            }

            return result;
        }
        #endregion

        #endregion

        #region NameRenamer
        /// <summary>
        /// Does not change the database. It counts, for every person, whether the generated search
        /// name is already current, can be applied, or clashes with a name already claimed in this
        /// run. Clashes are returned as pairs of current name and generated name.
        /// </summary>
        public UniLockDBResult ValidateNameRenaming_Persons(out int numTotal, out int numNoNeed, out int numPossible,
            out int numNotPossible,
            out List<KeyValuePair<string, string>> rejectedRenames,
            IPersonSearchNameGenerator personSearchNameGenerator)
        {
            numTotal = 0;
            numNoNeed = 0;
            numPossible = 0;
            numNotPossible = 0;
            rejectedRenames = new List<KeyValuePair<string, string>>();
            
            UniLockDBResult result;
            try
            {
                //-------------------------------------------------
                // Load alle personers StamData
                //-------------------------------------------------
                GenerateMasterDataForAllPersons(out var StamDataOidDic);

                //-------------------------------------------------
                // Load alle personers OID og navn
                //-------------------------------------------------
                GetOIDDictionary(out var personNavnDic, UniLockObjectType.dbPerson);
                numTotal = personNavnDic.Elements.Count;
                
                
                var possibles = new HashSet<string>();
                foreach (var personNavnValue in personNavnDic.Elements)
                {
                    string navn;

                    // A person with no Stamdata keeps their current name as the candidate, so they
                    // count as numNoNeed unless that name clashes.
                    if (StamDataOidDic.TryGetValue(personNavnValue.Key, out var stamdataList))
                    {
                        // ToDictionary throws on a repeated FieldNumber, and the catch below then
                        // turns the whole validation into Error.
                        var dicStamfields = stamdataList.ToDictionary((s) => s.FieldNumber, (s) => s.FieldText);
                        navn = personSearchNameGenerator.GetSearchName(dicStamfields);
                    }
                    else
                    {
                        navn = personNavnValue.Value;
                    }

                    // The clash check comes before the already-correct check. Example: if person
                    // A's new name is "X" and person B then also gets "X", A adds "X" to the set
                    // and B is rejected with the pair (B's current name, "X").
                    if (possibles.Contains(navn))
                    {
                        // Vi kan ikke bruge dette navn, da det er optaget
                        rejectedRenames.Add(new KeyValuePair<string, string>(personNavnValue.Value, navn));
                    }
                    else if (personNavnValue.Value == navn)
                    {
                        // Navnet er allerede korrekt
                        numNoNeed++;
                    }
                    else
                    {
                        possibles.Add(navn);
                    }
                }

                // numPossible counts distinct new names, not persons. numNoNeed and the two counts
                // here together can be fewer than numTotal.
                numPossible = possibles.Count;
                numNotPossible = rejectedRenames.Count;
                result = UniLockDBResult.OK;
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo() + " - Exception  " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Reports the count of persons processed so far and the total, after each sent batch.
        /// </summary>
        public event Action<int, int> RenameProgress;
        public event Action RenameCompleted;
        public event Action RenameFailed;

        /// <summary>
        /// Applies generated search names to the Navn column for every person whose Stamdata gives
        /// a name different from the current one. The UPDATE statements are sent in batches of 500,
        /// and RenameCompleted or RenameFailed is raised at the end.
        /// </summary>
        public UniLockDBResult NameRenaming_Persons(IPersonSearchNameGenerator personSearchNameGenerator)
        {
            var result = UniLockDBResult.OK;

            const ushort frequency = 500;
            var commandText = new StringBuilder();
            ushort noOfRecs = 0;
            string caller = DebugInfo.GetMethodInfo();
            try
            {
                Dictionary<long, List<dbStamdata>> StamDataOidDic;
                dbOIDDictionary personNavnDic;

                //-------------------------------------------------
                // Load alle personers StamData
                //-------------------------------------------------
                GenerateMasterDataForAllPersons(out StamDataOidDic);

                //-------------------------------------------------
                // Load alle personers OID og navn
                //-------------------------------------------------
                GetOIDDictionary(out personNavnDic, UniLockObjectType.dbPerson);
                var personNavnCount = personNavnDic.Elements.Count;
                var personNavnCounter = 0;
                foreach (var personNavnValue in personNavnDic.Elements)
                {
                    // Persons with no Stamdata are skipped here, unlike in the validation, where
                    // their current name is used.
                    if (StamDataOidDic.TryGetValue(personNavnValue.Key, out var stamdataList))
                    {
                        var dicStamfields = stamdataList.ToDictionary((s) => s.FieldNumber, (s) => s.FieldText);
                        string navn = personSearchNameGenerator.GetSearchName(dicStamfields);

                        // Names that are already correct produce no statement and do not count
                        // toward a batch.
                        if (navn != personNavnValue.Value)
                        {
                            // Names go through RemoveIllegalCharacters, and single quotes are then
                            // doubled so the name stays inside its SQL string literal.
                            commandText.Append($"UPDATE {UTDatabase.TableNameFromType(UniLockObjectType.dbPerson)} SET Navn='{navn.RemoveIllegalCharacters().Replace("'", "''")}' WHERE OID={personNavnValue.Key}");
                            noOfRecs++;
                            // Example: with 1200 changed names, batches of 500 and 500 are sent in
                            // the loop and the last 200 are sent after it.
                            if (noOfRecs >= frequency)
                            {
                                if (ExecuteNonQuery(out int rows, DatabaseType.UserDb, commandText.ToString(), caller) != UniLockDBResult.OK)
                                {
                                    result = UniLockDBResult.Error;
                                    // A failed batch stops the loop, but the remaining statements
                                    // are then sent and RenameFailed is raised.
                                    break;
                                }
                                noOfRecs = 0;
                                commandText.Length = 0;
                                // personNavnCounter has not yet counted the current person here,
                                // so the progress value lags the total by one within the loop.
                                RenameProgress?.Invoke(personNavnCounter, personNavnCount);
                            }
                        }
                    }

                    // Every person counts toward progress, whether or not a statement was added
                    // for them.
                    personNavnCounter++;
                }
                // Sends the final partial batch; a failure makes the result Error.
                if (commandText.Length > 0)
                {
                    if (ExecuteNonQuery(out int rows, DatabaseType.UserDb, commandText.ToString(), caller) != UniLockDBResult.OK)
                    {
                        result = UniLockDBResult.Error;
                    }
                    RenameProgress?.Invoke(personNavnCounter, personNavnCount);
                }
                // Exactly one of RenameCompleted or RenameFailed is raised on every path that does
                // not throw.
                if (result.IsOk)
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
                // An exception after some batches have been sent leaves those batches in place. It
                // still raises RenameFailed and returns Error with the exception attached.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError($"{DebugInfo.GetMethodInfo()}  Exception  {ex}");
                RenameFailed?.Invoke();
            }

            return result;
        }



        #endregion

    }
}
