/*
 * Reads and writes the data-exchange item, primary-object and sub-object tables of the UniLock
 * database, and finds the data exchanges that reference a given object. The plain and prioritized
 * variants differ only in table and sort order, and each pair shares one generic worker. Load
 * methods run a SELECT through ExecuteReaderAndCreateObjects and group the created objects into
 * lists keyed by DataExchangeOid. Save methods call DeleteBaseTypeObjects for the table and then
 * insert one row per item. GetSqlDataExchangesUsingObject builds the query whose OID, ChannelType
 * and ChannelNumber columns ReadDataExchangeUsingObject reads, so the two are meant to be used
 * together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        #region DataExchange

        /// <summary>
        /// Groups items by DataExchangeOid by starting a new list each time the key changes. This
        /// only works because the query sorts by DataExchange_OID first; unsorted rows would repeat
        /// a key, and Dictionary.Add would throw.
        /// </summary>
        private UniLockDBResult LoadDataExchangeItems(out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems)
        {
            dataExchangeItems = new Dictionary<long, List<dbDataExchangeItem>>();
            List<dbDataExchangeItem> resources = null;
            // Within one DataExchangeOid the list keeps this order, so items of one primary object
            // sit together, ordered by ItemOrder.
            string sql = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.DataExchangeItem)} Order by DataExchange_OID, PrimaryObject_OID, ItemOrder";

            List<dbBaseType> dataSourcesGeneral;
            UniLockDBResult result = ExecuteReaderAndCreateObjects(out dataSourcesGeneral, DatabaseType.UniLock, UniLockObjectType.DataExchangeItem, sql, "LoadDataExchangeItems");
            // Starting at 0 means a first row whose DataExchangeOid is 0 does not open a list, and
            // resources stays null. Such rows are skipped by the null check below.
            long formerPrimaryOID = 0;

            if (result.IsOk && dataSourcesGeneral.Any())
            {
                foreach (var item in dataSourcesGeneral)
                {
                    if (item is dbDataExchangeItem)
                    {
                        dbDataExchangeItem resource = item as dbDataExchangeItem;

                        // Example: rows with DataExchangeOid 5, 5, 7 give two entries, key 5 with
                        // two items and key 7 with one.
                        if (resource.DataExchangeOid != formerPrimaryOID)
                        {
                            formerPrimaryOID = resource.DataExchangeOid;
                            resources = new List<dbDataExchangeItem>();
                            dataExchangeItems.Add(formerPrimaryOID, resources);
                        }

                        if (resources != null) resources.Add(resource);
                        // This only restates success for each matching row. With an empty or
                        // failed read, the reader's own result is returned unchanged.
                        result = UniLockDBResult.OK;

                        continue;
                    }

                    // The first object that is not a dbDataExchangeItem stops the loop with Error.
                    // Groups built up to that point stay in the out dictionary.
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExportItems  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, dataSourcesGeneral[0].ToString());
                    result = UniLockDBResult.Error;
                    break;
                }
            }
            return result;
        }

        private UniLockDBResult LoadDataExchangePrimaryResources(out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryResources)
        {
            UniLockObjectType objecType = UniLockObjectType.DataExchangePrimaryObject;
            // Sorting by DataExchange_OID first is what the consecutive grouping in the generic
            // loader depends on.
            string sql = $"SELECT * FROM {UTDatabase.TableNameFromType(objecType)} ORDER BY DataExchange_OID, PrimaryObject_OID";

            return LoadDataExchangePrimaryResources(objecType, sql, out primaryResources);
        }

        private UniLockDBResult LoadDataExchangePrimaryResourcesPrioritized(out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryResourcesPrioritized)
        {
            UniLockObjectType objecType = UniLockObjectType.DataExchangePrimaryObjectPrioritized;
            // Each list ends up ordered by PrimaryObject_Priority within its DataExchangeOid.
            string sql = $"SELECT * FROM {UTDatabase.TableNameFromType(objecType)} ORDER BY DataExchange_OID, PrimaryObject_Priority";

            return LoadDataExchangePrimaryResources(objecType, sql, out primaryResourcesPrioritized);
        }

        /// <summary>
        /// Uses the same grouping scheme as LoadDataExchangeItems: a new list opens whenever
        /// DataExchangeOid differs from the previous row. The query must therefore be sorted by
        /// DataExchange_OID first, and rows with DataExchangeOid 0 before any other key are
        /// dropped. The constraint lets one body serve both dbDataExchangePrimaryObject and its
        /// prioritized subtype.
        /// </summary>
        private UniLockDBResult LoadDataExchangePrimaryResources<TPrimaryResources>(UniLockObjectType objectType, string sql, out Dictionary<long, List<TPrimaryResources>> primaryResources) where TPrimaryResources : dbDataExchangePrimaryObject
        {
            primaryResources = new Dictionary<long, List<TPrimaryResources>>();
            List<TPrimaryResources> resources = null;
            // nameof on a type parameter yields its parameter name, so both variants trace under
            // the same label.
            string funName = nameof(LoadDataExchangePrimaryResources) + "<" + nameof(TPrimaryResources) + ">";

            List<dbBaseType> dataSourcesGeneral;
            UniLockDBResult result = ExecuteReaderAndCreateObjects(out dataSourcesGeneral, DatabaseType.UniLock, objectType, sql, funName);
            long formerPrimaryOID = 0;

            if (result.IsOk && dataSourcesGeneral.Any())
            {
                foreach (var item in dataSourcesGeneral)
                {
                    if (item is TPrimaryResources)
                    {
                        var resource = item as TPrimaryResources;

                        // The type test above already ensures resource is not null, so this
                        // compares the key with the previous row's key.
                        if (resource?.DataExchangeOid != formerPrimaryOID)
                        {
                            formerPrimaryOID = resource.DataExchangeOid;
                            resources = new List<TPrimaryResources>();
                            primaryResources.Add(formerPrimaryOID, resources);
                        }

                        if (resources != null) resources.Add(resource);
                        result = UniLockDBResult.OK;

                        continue;
                    }

                    // Any object of another type ends the loop with Error, leaving the groups
                    // built so far in the dictionary.
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExchangePrimaryObjects<TPrimaryObject>  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, dataSourcesGeneral[0].ToString());
                    result = UniLockDBResult.Error;
                    break;
                }
            }
            return result;
        }

        private UniLockDBResult LoadDataExchangeSubObjects(out Dictionary<long, List<dbDataExchangeSubObject>> subObjects)
        {
            UniLockObjectType objecType = UniLockObjectType.DataExchangeSubObject;
            // Within each DataExchangeOid the sub-objects come out ordered by primary object and
            // then SubObject_OID.
            string sql = $"SELECT * FROM {UTDatabase.TableNameFromType(objecType)} ORDER BY DataExchange_OID, PrimaryObject_OID, SubObject_OID";

            return LoadDataExchangeSubObjects(objecType, sql, out subObjects);
        }

        private UniLockDBResult LoadDataExchangeSubObjectsPrioritized(out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized)
        {
            UniLockObjectType objecType = UniLockObjectType.DataExchangeSubObjectPrioritized;
            // Same grouping as the plain variant, but sub-objects of one primary object are
            // ordered by SubObject_Priority.
            string sql = $"SELECT * FROM {UTDatabase.TableNameFromType(objecType)} ORDER BY DataExchange_OID, PrimaryObject_OID, SubObject_Priority";

            return LoadDataExchangeSubObjects(objecType, sql, out subObjectsPrioritized);
        }

        /// <summary>
        /// Unlike the other loaders, this looks keys up instead of tracking the previous row.
        /// Grouping therefore does not depend on sort order, and DataExchangeOid 0 gets its own
        /// list. List order still follows the query's ORDER BY.
        /// </summary>
        private UniLockDBResult LoadDataExchangeSubObjects<TSubObject>(UniLockObjectType objectType, string sql, out Dictionary<long, List<TSubObject>> subObjects) where TSubObject : dbDataExchangeSubObject
        {
            subObjects = new Dictionary<long, List<TSubObject>>();

            string funName = nameof(LoadDataExchangeSubObjects) + "<" + nameof(TSubObject) + ">";
            List<dbBaseType> dataSourcesGeneral;

            UniLockDBResult result = ExecuteReaderAndCreateObjects(out dataSourcesGeneral, DatabaseType.UniLock, objectType, sql, funName);

            if (result.IsOk && dataSourcesGeneral.Any())
            {
                foreach (var item in dataSourcesGeneral)
                {
                    // The "as" cast yields null for any other type, which falls through to the
                    // error branch and stops the loop.
                    var resource = item as TSubObject;
                    if (resource != null)
                    {
                        if (!subObjects.ContainsKey(resource.DataExchangeOid)) subObjects[resource.DataExchangeOid] = new List<TSubObject>();

                        subObjects[resource.DataExchangeOid].Add(resource);
                        result = UniLockDBResult.OK;

                        continue;
                    }

                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDataExchangeSubObjects<TSubObject>  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, dataSourcesGeneral[0].ToString());
                    result = UniLockDBResult.Error;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// A null list is rejected before anything is deleted, so existing rows stay untouched in
        /// that case.
        /// </summary>
        private UniLockDBResult SaveDataExchangeItems(List<dbDataExchangeItem> dataExchangeItems)
        {
            UniLockObjectType objectType = UniLockObjectType.DataExchangeItem;
            string funname = "SaveDataExchangeItems";

            if (dataExchangeItems == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeItems  {0}  DataExchangeItems", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            int count;
            // The delete runs before any insert. If it fails, nothing is inserted and its result
            // is returned.
            UniLockDBResult result = DeleteBaseTypeObjects(objectType, string.Empty, 0);

            if (result.IsOk)
            {
                foreach (var item in dataExchangeItems)
                {
                    // One INSERT per item; ValuelistFromType supplies the column and value part
                    // for this object type.
                    string sql = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, item, UpdateOrInsert.Insert)}";
                    result = ExecuteNonQuery(out count, DatabaseType.UniLock, sql, funname);
                    // Stops at the first failed insert, so later items are not written. With an
                    // empty list the delete result is returned.
                    if (!result.IsOk) return result;
                }
            }
            // Returns the failed delete or insert result, or OK when every step succeeded.
            return result;
        }

        private UniLockDBResult SaveDataExchangePrimaryResources(List<dbDataExchangePrimaryObject> primaryResources)
        {
            // Both wrappers pick the table through the object type and share the generic save
            // below.
            return SaveDataExchangePrimaryResources(UniLockObjectType.DataExchangePrimaryObject, primaryResources);
        }

        private UniLockDBResult SaveDataExchangePrimaryResourcesPrioritized(List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized)
        {
            return SaveDataExchangePrimaryResources(UniLockObjectType.DataExchangePrimaryObjectPrioritized, primaryResourcesPrioritized);
        }

        /// <summary>
        /// Shared save for both primary-object tables. The rules are the same as for
        /// SaveDataExchangeItems: delete all rows, insert one by one, stop at the first failed
        /// insert, and return the error when the delete fails.
        /// </summary>
        private UniLockDBResult SaveDataExchangePrimaryResources<TPrimaryResources>(UniLockObjectType objectType, List<TPrimaryResources> primaryResources) where TPrimaryResources : dbDataExchangePrimaryObject
        {
            // Traces under the type parameter's name, the same for both primary variants.
            string funName = nameof(SaveDataExchangePrimaryResources) + "<" + nameof(TPrimaryResources) + ">";

            if (primaryResources == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangePrimaryObjects<TPrimaryObject>  {0}  primaryObjects", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            int count;
            // The null check above comes first, so a null list never reaches this delete.
            UniLockDBResult result = DeleteBaseTypeObjects(objectType, string.Empty, 0);

            if (result.IsOk)
            {
                foreach (var item in primaryResources)
                {
                    string sql = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, item, UpdateOrInsert.Insert)}";
                    result = ExecuteNonQuery(out count, DatabaseType.UniLock, sql, funName);
                    if (!result.IsOk) return result;
                }
            }
            return result;
        }

        private UniLockDBResult SaveDataExchangeSubObjects(List<dbDataExchangeSubObject> subObjects)
        {
            // Plain and prioritized sub-objects go through the same generic save and differ only
            // in the target table.
            return SaveDataExchangeSubObjects(UniLockObjectType.DataExchangeSubObject, subObjects);
        }

        private UniLockDBResult SaveDataExchangeSubObjectsPrioritized(List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized)
        {
            return SaveDataExchangeSubObjects(UniLockObjectType.DataExchangeSubObjectPrioritized, subObjectsPrioritized);
        }

        /// <summary>
        /// Follows the same order as the other saves: reject null, delete, then insert each item
        /// and return at the first failure. An empty list leaves only the delete's result.
        /// </summary>
        private UniLockDBResult SaveDataExchangeSubObjects<TSubObject>(UniLockObjectType objectType, List<TSubObject> subObjects) where TSubObject : dbDataExchangeSubObject
        {
            string funName = nameof(SaveDataExchangeSubObjects) + "<" + nameof(TSubObject) + ">";

            if (subObjects == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeSubObjects<TSubObject>  {0}  subObjects", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            int count;
            UniLockDBResult result = DeleteBaseTypeObjects(objectType, string.Empty, 0);

            if (result.IsOk)
            {
                foreach (var item in subObjects)
                {
                    string sql = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, item, UpdateOrInsert.Insert)}";
                    result = ExecuteNonQuery(out count, DatabaseType.UniLock, sql, funName);
                    if (!result.IsOk) return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a query that returns each data exchange of the given type joined through
        /// secondaryTable's DataExchange_OID column. Each entry of secondaryConditions adds an
        /// equality test on that column of the secondary table.
        /// </summary>
        private string GetSqlDataExchangesUsingObject(DataExchangeType exchangeType, UniLockObjectType secondaryTable, Dictionary<string, object> secondaryConditions)
        {
            string table = UTDatabase.TableNameFromType(UniLockObjectType.DataExchange);
            string secondary = UTDatabase.TableNameFromType(secondaryTable);

            // The exchange-type test always comes first. An empty secondaryConditions dictionary
            // leaves it as the only filter.
            ISqlLogicCondition sqlCondition = new SqlLogicCondition(SqlCompareCondition.Equals(table, "ExchangeType", exchangeType));
            // Conditions are joined with AND. For example, two entries require both column values
            // to match in the same secondary row.
            foreach (var entry in secondaryConditions) sqlCondition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals(secondary, entry.Key, entry.Value));

            // DISTINCT collapses the repeated rows the join yields when several secondary rows
            // point at one exchange. These three column names are the ones
            // ReadDataExchangeUsingObject looks up.
            return $"SELECT DISTINCT {table}.OID,{table}.ChannelType,{table}.ChannelNumber FROM {table}" +
                   $" INNER JOIN {secondary} ON {table}.OID={secondary}.DataExchange_OID" +
                   $" WHERE {sqlCondition}" +
                   $" ORDER BY {table}.ChannelNumber";
        }

        /// <summary>
        /// Runs the query from GetSqlDataExchangesUsingObject and adds one entry per found exchange
        /// to the caller's dbOIDDictionary. The entry pairs the OID with the channel name from its
        /// driver info. oid itself only appears in the tracing text.
        /// </summary>
        private UniLockDBResult ReadDataExchangeUsingObject(long oid, DataExchangeType exchangeType, string sql, ref dbOIDDictionary usedByDataExchange)
        {
            DbDataReader dr = null;

            try
            {
                string tracingInfo = $"(ReadDataExchangeUsingObject - OID: {oid}";
                var result = ExecuteReader(out dr, DatabaseType.UniLock, sql, tracingInfo);

                if (result.IsOk)
                {
                    while (dr.Read())
                    {
                        // Defaults stay in place when a column is missing. A row without a usable
                        // OID is then skipped below.
                        uint foundOID = 0;
                        int channelType = 0;
                        var channelNo = DataExchangeChannelNumber.None;

                        int ordinal;
                        // The OID is read as a 32-bit integer and then cast to uint.
                        if (TryGetColumnOrdinal(dr, "OID", out ordinal)) foundOID = (uint)dr.GetInt32(ordinal);
                        if (TryGetColumnOrdinal(dr, "ChannelType", out ordinal)) channelType = dr.GetInt32(ordinal);
                        if (TryGetColumnOrdinal(dr, "ChannelNumber", out ordinal)) channelNo = (DataExchangeChannelNumber)dr.GetInt32(ordinal);

                        if (foundOID != 0)
                        {
                            // The driver info is chosen by the exchange type passed in and the
                            // row's ChannelType. Its complete name depends on the row's
                            // ChannelNumber.
                            IExchangeDriverInfo exchangeInfo = ExchangeDriverInfoFactory.Get(exchangeType, channelType);
                            usedByDataExchange.Elements.Add(foundOID, exchangeInfo.GetCompleteName(channelNo));
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // An exception during the read or the name lookup becomes an Error result carrying
                // the exception. Entries added before it stay in usedByDataExchange.
                var result = UniLockDBResult.Error;
                result.Exception = ex;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::ReadDataExchangeUsingObject  Exception  {0}", ex.Message);
                return result;
            }
            finally
            {
                // Runs on every path, including after an exception or a failed ExecuteReader, so
                // the reader is always handed to CloseReader.
                CloseReader(dr);
            }
        }

        #endregion
    }
}
