/*
 * Loads and saves data-exchange configuration (channels, items, primary objects and sub objects,
 * each with a plain and a prioritized form) in the speedDB database, plus helpers for timetables,
 * location connections and group access-right validity periods. Loaders run one SELECT through
 * ExecuteReaderAndCreateObjects, type-check each returned object and group child rows into
 * dictionaries keyed by DataExchangeOid. Savers first run DeleteBaseTypeObjects for the object
 * type, then insert each object, stamping every child with the OID of the channel used as its
 * dictionary key. Generic helpers hold the shared logic, and the wrappers only supply the object
 * type and the ORDER BY clause.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

using Syvoto.General.Management;
using Syvoto.SharedLibrary.ACE;
using Syvoto.SharedLibrary.Encryption;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Device;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Logging;
using Syvoto.UniLock.Common.Types.DataContracts.Pagination;
using Syvoto.UniLock.Common.Types.DataContracts.Enums.Environment;
using Syvoto.UniLock.Common.Types.DataContracts.Sorting;
using Syvoto.UniLock.Common.Types.DataContracts.Statistic;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.MasterData;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.DataManipulatorSer;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        /// <summary>
        /// Runs the caller's SQL and adds the first column of each row to the set. Because the
        /// target is a HashSet, repeated OIDs collapse into one entry. NULL values are skipped. The
        /// column is read as a 32-bit int and widened to long.
        /// </summary>
        private UniLockDBResult AddTimetablesToUsedList(string sql, HashSet<long> timetableOIDList)
        {
            UniLockDBResult runRes;
            string traceEx = "AddTimetablesToUsedList";
            #region Read
            DbDataReader reader = null;
            try
            {
                // A non-OK result leaves the set untouched and is returned as is.
                runRes = ExecuteReader(out reader, DatabaseType.speedDB, sql, traceEx);
                if (runRes == UniLockDBResult.OK)
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            timetableOIDList.Add(reader.GetInt32(0));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from reading or converting becomes Error instead of propagating.
                // OIDs added before the failure stay in the set.
                runRes = UniLockDBResult.Error;
            }
            finally
            {
                #region Clear memory
                if (reader != null)
                {
                    reader.Dispose();
                }
                #endregion
            }
            #endregion
            return runRes;
        }
        /// <summary>
        /// Deletes this location's timetable-period rows whose ObjektID is not in the set. Example:
        /// kpunktOID 7 and the set {3, 5} give "DELETE FROM &lt;table&gt; WHERE LokalitetID=7 AND
        /// Slags=&lt;subtype&gt; AND ObjektID!=3", then SQL_AND, then "ObjektID!=5".
        /// </summary>
        private void DeleteUnusedTimeTables(Int64 kpunktOID, HashSet<long> timetableOIDList)
        {
            List<long> timetableOIDListArray = timetableOIDList.ToList();
            // With an empty set no statement is built, so nothing is deleted rather than every
            // period row of the location.
            if (timetableOIDList.Count > 0)
            {
                StringBuilder sql = new StringBuilder();
                #region Sql
                sql.AppendFormat("DELETE FROM {0} WHERE LokalitetID={1} AND Slags={2} AND ",
                                 UTDatabase.TableNameFromType(UniLockObjectType.eLokalitetsObjekt, false),
                                 kpunktOID,
                                 (byte)UniLockSubType10.eTimeTablePeriode);
                int i = 0;
                while (i < timetableOIDListArray.Count)
                {
                    sql.AppendFormat("ObjektID!={0}", timetableOIDListArray[i]);
                    #region Next
                    i++;
                    // SQL_AND goes only between conditions, so the statement never ends with a
                    // dangling AND.
                    if (i < timetableOIDList.Count)
                    {
                        sql.Append(SQL_AND);
                    }
                    #endregion
                }

                #endregion
                object retObj;
                // The statement runs through ExecuteScalar, and both its result and its return
                // status are ignored.
                ExecuteScalar(out retObj, DatabaseType.speedDB, sql.ToString());
            }
        }
        /// <summary>
        /// Only the first object of the result is used. When the query returns no rows, the result
        /// stays OK and connection is the freshly constructed default object.
        /// </summary>
        private UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, string sql, string traceExInfo)
        {
            connection = new dbLokalitetsForbindelse();
            List<dbBaseType> resCol;
            UniLockDBResult runRes = ExecuteReaderAndCreateObjects(out resCol, DatabaseType.speedDB, UniLockObjectType.eLokalitetsForbindelse,
                                                                   sql, traceExInfo);
            if (runRes == UniLockDBResult.OK)
            {
                if (resCol.Count > 0)
                {

                    dbBaseType tmpRes = resCol[0];
                    // An object of another type is traced and turns the result into Error, while
                    // connection keeps its default instance.
                    if (tmpRes is dbLokalitetsForbindelse)
                    {
                        connection = tmpRes as dbLokalitetsForbindelse;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadLokalitetsForbindelse  {0}  {1}",
                                      ULServerStringResources.DataLayerManagerType_Trace9, tmpRes.ToString());
                        runRes = UniLockDBResult.Error;
                    }
                }
            }
            return runRes;
        }
        /// <summary>
        /// Fills the dictionary with OID-to-name pairs for every timetable, after a fixed entry
        /// with key 1 for the default "always" text. An existing dictionary is added to, not
        /// cleared.
        /// </summary>
        private void InitializeTimetableArray(ref Dictionary<long, string> timetables)
        {
            DbDataReader reader = null;
            string sql = string.Format("SELECT OID,Navn FROM {0}",
                                       UTDatabase.TableNameFromType(UniLockObjectType.eTimeTable, false));
            try
            {
                // The ExecuteReader status is not checked, so the reader is used directly after
                // this call.
                ExecuteReader(out reader, DatabaseType.speedDB, sql, "InitializeTimetableArray");
                if (timetables == null)
                {
                    timetables = new Dictionary<long, string>();
                }
                if (timetables != null)
                {
                    // Dictionary.Add throws on an existing key. That happens if key 1 is already
                    // present, or if a table row has OID 1 or repeats an OID, and the finally
                    // block still closes the reader.
                    timetables.Add(1, UnilockResources.DEFAULT_TEXT_ALWAYS);

                    while (reader.Read())
                    {
                        long oid = reader.GetInt32(0);
                        string name = reader.GetString(1);
                        timetables.Add(oid, name);
                    }
                }
            }
            finally
            {
                CloseReader(reader);
            }
        }
        /// <summary>
        /// Maps a unique person field to its master-data field number. When the conversion has no
        /// mapping, it returns 255 as the "no field" value.
        /// </summary>
        private byte UniqueFieldToStamdataField(PersonUniqueField uniqueField)
        {
            StamdataFieldNumber? fieldNo = UniLockTypeConversion.UniqueFieldToMasterDataField(uniqueField);
            return fieldNo == null ? (byte)255 : (byte)fieldNo.Value;
        }

        /// <summary>
        /// Validates the record, inserts it as a new row and, only for a record whose Period_OID is
        /// 0, also saves its exception elements under the person's OID. A null argument throws
        /// while the trace text is built, before any check.
        /// </summary>
        public UniLockDBResult SaveGroupAccessRightValidityPeriod(dbGroupAccessRightValidityPeriods groupAccessRightValidityPeriods)
        {
            var runRes = UniLockDBResult.Error;
            var type = UniLockObjectType.eGroupAccessRightValidityPeriods;
            var traceEx = string.Format("SaveGroupAccessRightValidityPeriod - Person_OID/Priority: {0}/{1}",
                                            groupAccessRightValidityPeriods.Person_OID, groupAccessRightValidityPeriods.Priority);
            var tableName = UTDatabase.TableNameFromType(type, false);

            // Person_OID, PersonGroup_OID and Priority are checked in that order. The first one
            // that fails is traced and returns Error before any SQL runs.
            if (groupAccessRightValidityPeriods.Person_OID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGroupAccessRightValidityPeriod  Illigal Person_OID: {0}",
                                              groupAccessRightValidityPeriods.Person_OID);
                return runRes;
            }
            if (groupAccessRightValidityPeriods.PersonGroup_OID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGroupAccessRightValidityPeriod  Illigal PersonGroup_OID: {0}",
                                              groupAccessRightValidityPeriods.PersonGroup_OID);
                return runRes;
            }
            if (groupAccessRightValidityPeriods.Priority < 1)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGroupAccessRightValidityPeriod  Illigal Priority: {0}",
                                              groupAccessRightValidityPeriods.Priority);
                return runRes;
            }
            var sql = string.Format("INSERT INTO {0} {1}", tableName, ValuelistFromType(type, groupAccessRightValidityPeriods, UpdateOrInsert.INSERT));
            int rowsOk;
            runRes = ExecuteNonQuery(out rowsOk, DatabaseType.speedDB, sql, traceEx);
            if (runRes.IsOk)
            {
                // Exception elements are saved only after a successful insert. SaveExceptionList's
                // outcome does not affect the returned result.
                if (groupAccessRightValidityPeriods.Period_OID == 0)
                {
                    SaveExceptionList(groupAccessRightValidityPeriods.ExceptionContainer.Elements, groupAccessRightValidityPeriods.Person_OID);
                }
            }
            return runRes;

        }

        /// <summary>
        /// Selects all channels whose ExchangeType equals the given value. No matching rows gives
        /// OK and an empty list.
        /// </summary>
        private UniLockDBResult LoadDataExchangeChannels(out List<dbDataExchange> dataExchangeChannels, DataExchangeType exchangeType)
        {
            var res = UniLockDBResult.Error;
            var objType = UniLockObjectType.eDataExchange;
            dataExchangeChannels = new List<dbDataExchange>();
            var traceEx = "LoadDataExchangeChannels";
            var where = SqlCompareCondition.Equals("ExchangeType", exchangeType);
            var sql = CreateSelectScript(objType, where.ToString());

            List<dbBaseType> objectCol;
            res = ExecuteReaderAndCreateObjects(out objectCol, DatabaseType.speedDB, objType, sql, traceEx);
            if (res.IsOk)
            {
                foreach (var baseObj in objectCol)
                {
                    // Each returned object must be a dbDataExchange. Any other object is traced
                    // and sets Error.
                    if (baseObj is dbDataExchange)
                    {
                        dataExchangeChannels.Add(baseObj as dbDataExchange);
                        res = UniLockDBResult.OK;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExportChannels  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, baseObj.ToString());
                        res = UniLockDBResult.Error;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Groups all data-exchange items into lists keyed by DataExchangeOid, with each list in
        /// PrimaryObject_OID then ItemOrder order.
        /// </summary>
        private UniLockDBResult LoadDataExchangeItems(out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems)
        {
            var res = UniLockDBResult.Error;
            var objType = UniLockObjectType.eDataExchangeItem;
            dataExchangeItems = new Dictionary<long, List<dbDataExchangeItem>>();
            List<dbDataExchangeItem> items = null;
            long currentParent = 0;
            var traceEx = "LoadDataExchangeItems";
            // The grouping below depends on this ORDER BY. Rows for one channel must be adjacent,
            // or a second group with the same key would make Dictionary.Add throw.
            var sql = string.Format("SELECT * FROM {0} Order by DataExchange_OID, PrimaryObject_OID, ItemOrder",
                                    UTDatabase.TableNameFromType(objType, false));

            List<dbBaseType> objectCol;
            res = ExecuteReaderAndCreateObjects(out objectCol, DatabaseType.speedDB, objType, sql, traceEx);
            // An empty result skips the loop and returns the query's own status, normally OK with
            // an empty dictionary.
            if (res.IsOk && objectCol.Any())
            {
                foreach (var baseObj in objectCol)
                {
                    if (baseObj is dbDataExchangeItem)
                    {
                        var item = baseObj as dbDataExchangeItem;
                        // A new list starts whenever the parent OID changes. Example: parents 4,
                        // 4, 9 give {4: [a, b], 9: [c]}.
                        if (item.DataExchangeOid != currentParent)
                        {
                            currentParent = item.DataExchangeOid;
                            items = new List<dbDataExchangeItem>();
                            dataExchangeItems.Add(currentParent, items);
                        }
                        // currentParent starts at 0 and items starts null, so leading rows whose
                        // DataExchangeOid is 0 never open a list and the null-conditional Add
                        // drops them.
                        items?.Add(item);
                        res = UniLockDBResult.OK;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExportItems  {0}  {1}",
                                                      ULServerStringResources.DataLayerManagerType_Trace9, objectCol[0].ToString());
                        res = UniLockDBResult.Error;
                        // A wrongly typed object stops the loop with Error, and groups built up to
                        // that point remain in the out dictionary.
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Plain primary objects are grouped per channel in PrimaryObject_OID order.
        /// </summary>
        private UniLockDBResult LoadDataExchangePrimaryObject(out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects)
        {
            var type = UniLockObjectType.eDataExchangePrimaryObject;
            var sql = string.Format("SELECT * FROM {0} ORDER BY DataExchange_OID, PrimaryObject_OID", UTDatabase.TableNameFromType(type, false));
            return LoadDataExchangePrimaryObjects(type, sql, out primaryObjects);
        }
        /// <summary>
        /// Prioritized primary objects are grouped per channel in PrimaryObject_Priority order, so
        /// list position follows priority.
        /// </summary>
        private UniLockDBResult LoadDataExchangePrimaryObjectsPrioritized(out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized)
        {
            var type = UniLockObjectType.eDataExchangePrimaryObjectPrioritized;
            var sql = string.Format("SELECT * FROM {0} ORDER BY DataExchange_OID, PrimaryObject_Priority", UTDatabase.TableNameFromType(type, false));
            return LoadDataExchangePrimaryObjects(type, sql, out primaryObjectsPrioritized);
        }
        /// <summary>
        /// Shared grouping for both primary-object types. It relies on the caller's SQL ordering
        /// rows by DataExchange_OID first, because the list only changes when the parent OID
        /// changes.
        /// </summary>
        private UniLockDBResult LoadDataExchangePrimaryObjects<TPrimaryObject>(UniLockObjectType objectType, string sql, out Dictionary<long, List<TPrimaryObject>> primaryObjects)
            where TPrimaryObject : dbDataExchangePrimaryObject
        {
            var res = UniLockDBResult.Error;

            primaryObjects = new Dictionary<long, List<TPrimaryObject>>();
            List<TPrimaryObject> items = null;
            var traceEx = "LoadDataExchangePrimaryObjects<TPrimaryObject>";

            List<dbBaseType> objectCol;
            res = ExecuteReaderAndCreateObjects(out objectCol, DatabaseType.speedDB, objectType, sql, traceEx);
            long currentParent = 0;
            if (res.IsOk && objectCol.Any())
            {
                foreach (var baseObj in objectCol)
                {
                    if (baseObj is TPrimaryObject)
                    {
                        var item = baseObj as TPrimaryObject;
                        // Same run-based grouping as the items loader. Leading rows with parent 0
                        // are dropped while items is still null.
                        if (item.DataExchangeOid != currentParent)
                        {
                            currentParent = item.DataExchangeOid;
                            items = new List<TPrimaryObject>();
                            primaryObjects.Add(currentParent, items);
                        }
                        items?.Add(item);
                        res = UniLockDBResult.OK;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExchangePrimaryObjects<TPrimaryObject>  {0}  {1}",
                                                      ULServerStringResources.DataLayerManagerType_Trace9, objectCol[0].ToString());
                        res = UniLockDBResult.Error;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Sub objects are ordered per channel, then by primary object, then by sub-object OID.
        /// </summary>
        private UniLockDBResult LoadDataExchangeSubObjects(out Dictionary<long, List<dbDataExchangeSubObject>> subObjects)
        {
            var type = UniLockObjectType.eDataExchangeSubObject;
            var sql = string.Format("SELECT * FROM {0} ORDER BY DataExchange_OID, PrimaryObject_OID, SubObject_OID", UTDatabase.TableNameFromType(type, false));
            return LoadDataExchangeSubObjects(type, sql, out subObjects);
        }
        /// <summary>
        /// The prioritized variant orders by SubObject_Priority instead of the OID within each
        /// primary object.
        /// </summary>
        private UniLockDBResult LoadDataExchangeSubObjectsPrioritized(out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized)
        {
            var type = UniLockObjectType.eDataExchangeSubObjectPrioritized;
            var sql = string.Format("SELECT * FROM {0} ORDER BY DataExchange_OID, PrimaryObject_OID, SubObject_Priority", UTDatabase.TableNameFromType(type, false));
            return LoadDataExchangeSubObjects(type, sql, out subObjectsPrioritized);
        }
        /// <summary>
        /// Unlike the primary-object loader, grouping here looks up the key for every row. Rows
        /// need not be adjacent per channel, and parent 0 gets a list like any other key. Each list
        /// keeps the query order.
        /// </summary>
        private UniLockDBResult LoadDataExchangeSubObjects<TSubObject>(UniLockObjectType objectType, string sql, out Dictionary<long, List<TSubObject>> subObjects)
            where TSubObject : dbDataExchangeSubObject
        {
            var res = UniLockDBResult.Error;

            subObjects = new Dictionary<long, List<TSubObject>>();
            var traceEx = "LoadDataExchangeSubObjects<TSubObject>";

            List<dbBaseType> objectCol;
            res = ExecuteReaderAndCreateObjects(out objectCol, DatabaseType.speedDB, objectType, sql, traceEx);
            if (res.IsOk && objectCol.Any())
            {
                foreach (var baseObj in objectCol)
                {
                    if (baseObj is TSubObject)
                    {
                        var item = baseObj as TSubObject;
                        if (!subObjects.ContainsKey(item.DataExchangeOid))
                        {
                            subObjects[item.DataExchangeOid] = new List<TSubObject>();
                        }
                        subObjects[item.DataExchangeOid].Add(item);
                        res = UniLockDBResult.OK;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExchangeSubObjects<TSubObject>  {0}  {1}",
                                                      ULServerStringResources.DataLayerManagerType_Trace9, objectCol[0].ToString());
                        res = UniLockDBResult.Error;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs DeleteBaseTypeObjects for the channel type, then inserts every channel in order. A
        /// null list returns Error before the delete. An empty list returns the delete's result.
        /// </summary>
        private UniLockDBResult SaveDataExchangeChannels(List<dbDataExchange> dataExchangeChannels)
        {
            var res = UniLockDBResult.Error;
            var objType = UniLockObjectType.eDataExchange;
            var traceEx = "SaveDataExchangeChannel";

            if (dataExchangeChannels == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeChannel  {0}  DataExport", ULServerStringResources.DataLayerManagerType_Trace5);
                return res;
            }
            res = DeleteBaseTypeObjects(objType, string.Empty, 0);
            if (res.IsOk)
            {
                foreach (var dataExchange in dataExchangeChannels)
                {
                    long oid = dataExchange.OID;
                    // A channel with OID 0 gets the next OID from GetNextOid, and the OID is
                    // written back onto the object so later saves of its children can take it from
                    // the dictionary keys.
                    if (oid == 0 && GetNextOid(out oid, objType).IsOk)
                    {
                        dataExchange.OID = oid;
                    }
                    // If no positive OID is available, the loop stops with Error. Channels
                    // inserted before that point remain.
                    if (oid > 0)
                    {
                        var sql = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(objType, false), ValuelistFromType(objType, dataExchange));
                        int rowsAffected;
                        res = ExecuteNonQuery(out rowsAffected, DatabaseType.speedDB, sql, traceEx);
                        // The first failed insert ends the loop, and its result is returned.
                        if (!res.IsOk)
                        {
                            break;
                        }
                    }
                    else
                    {
                        res = UniLockDBResult.Error;
                        break;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// After DeleteBaseTypeObjects, inserts every item with its DataExchangeOid overwritten by
        /// the OID of its key channel. If the keys are the objects passed to
        /// SaveDataExchangeChannels, saving channels first lets new channels carry their assigned
        /// OID here.
        /// </summary>
        private UniLockDBResult SaveDataExchangeItems(Dictionary<dbDataExchange, List<dbDataExchangeItem>> dataExchangeItems)
        {
            var type = UniLockObjectType.eDataExchangeItem;
            var traceEx = "SaveDataExchangeItems";
            if (dataExchangeItems == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeItems  {0}  DataExchangeItems", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }
            var res = DeleteBaseTypeObjects(type, string.Empty, 0);
            if (res.IsOk)
            {
                int rowsOk;
                foreach (var dataExchange in dataExchangeItems)
                {
                    if (dataExchange.Value.Any())
                    {
                        foreach (var item in dataExchange.Value)
                        {
                            item.DataExchangeOid = dataExchange.Key.OID;
                            var sql = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(type, false), ValuelistFromType(type, item));
                            res = ExecuteNonQuery(out rowsOk, DatabaseType.speedDB, sql, traceEx);
                            if (!res.IsOk)
                            {
                                // The first failing insert returns its result immediately, so
                                // later items are not written.
                                return res;
                            }
                        }
                    }
                }
            }
            return UniLockDBResult.OK;
        }
        /// <summary>
        /// Saves plain primary objects through the shared generic saver.
        /// </summary>
        private UniLockDBResult SaveDataExchangePrimaryObjects(Dictionary<dbDataExchange, List<dbDataExchangePrimaryObject>> primaryObjects)
        {
            return SaveDataExchangePrimaryObjects(UniLockObjectType.eDataExchangePrimaryObject, primaryObjects);
        }
        /// <summary>
        /// Saves prioritized primary objects through the same saver under their own object type.
        /// </summary>
        private UniLockDBResult SaveDataExchangePrimaryObjectsPrioritized(Dictionary<dbDataExchange, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized)
        {
            return SaveDataExchangePrimaryObjects(UniLockObjectType.eDataExchangePrimaryObjectPrioritized, primaryObjectsPrioritized);
        }
        /// <summary>
        /// Runs DeleteBaseTypeObjects for the given type, then inserts each primary object after
        /// setting its DataExchangeOid from the key channel's OID. A null dictionary returns Error.
        /// An empty one returns the delete's result.
        /// </summary>
        private UniLockDBResult SaveDataExchangePrimaryObjects<TPrimaryObject>(UniLockObjectType objectType, Dictionary<dbDataExchange, List<TPrimaryObject>> primaryObjects)
            where TPrimaryObject : dbDataExchangePrimaryObject
        {
            var traceEx = "SaveDataExchangePrimaryObjects<TPrimaryObject>";
            if (primaryObjects == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangePrimaryObjects<TPrimaryObject>  {0}  primaryObjects", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }
            var res = DeleteBaseTypeObjects(objectType, string.Empty, 0);
            if (res.IsOk)
            {
                foreach (var primaryObject in primaryObjects)
                {
                    if (primaryObject.Value.Any())
                    {
                        foreach (var primaryObj in primaryObject.Value)
                        {
                            primaryObj.DataExchangeOid = primaryObject.Key.OID;
                            var sql = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(objectType, false), ValuelistFromType(objectType, primaryObj));
                            int rowsOk;
                            res = ExecuteNonQuery(out rowsOk, DatabaseType.speedDB, sql, traceEx);
                            if (!res.IsOk)
                            {
                                return res;
                            }
                        }
                    }
                }
            }
            // Returns the delete's failure, or the status of the last insert when all inserts
            // succeeded.
            return res;
        }

        /// <summary>
        /// Saves plain sub objects by passing their object type to the generic overload.
        /// </summary>
        private UniLockDBResult SaveDataExchangeSubObjects(Dictionary<dbDataExchange, List<dbDataExchangeSubObject>> subObjects)
        {
            return SaveDataExchangeSubObjects(UniLockObjectType.eDataExchangeSubObject, subObjects);
        }
        /// <summary>
        /// Saves prioritized sub objects the same way under the prioritized object type.
        /// </summary>
        private UniLockDBResult SaveDataExchangeSubObjectsPrioritized(Dictionary<dbDataExchange, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized)
        {
            return SaveDataExchangeSubObjects(UniLockObjectType.eDataExchangeSubObjectPrioritized, subObjectsPrioritized);
        }
    }
}
