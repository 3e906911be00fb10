/*
 * Merges four per-source tables into DataExchangeExternalResources, with ResourceType telling the
 * sources apart. The sources are Microsoft Exchange resources, Conventus units, Winkas resources
 * and Active Directory groups. It then rewrites the four data-exchange mapping tables so their
 * PrimaryObject_OID points at the new OIDs. Execute runs in a fixed order: create the new table,
 * load the old resources and all mapping rows into memory, save the resources, rewrite each
 * mapping table from memory, and drop the old tables. Data passes between the steps through out
 * parameters keyed by resource type, by DataExchange OID and by old OID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180615 : DataDbUpdate
    {
        /// <summary>
        /// The merged table; its OID is new and unrelated to the OIDs of the four old tables.
        /// </summary>
        private const String TableDataExchangeExternalResources = "DataExchangeExternalResources";

        private const String TableMsExchangeResources = "MicrosoftExchangeResources";
        private const String TableConventusUnits = "DataExchangeConventusUnits";
        private const String TableWinkasResources = "DataExchangeWinkasResources";
        private const String TableActiveDirectoryGroups = "DataExchangeActiveDirectoryGroups";

        private const String TableDataExchange = "DataExchange";

        /// <summary>
        /// Each of these four tables holds DataExchange_OID and PrimaryObject_OID, and the rewrite
        /// reads both from every row.
        /// </summary>
        private const String TablePrimaryObjects = "DataExchangePrimaryObjects";
        private const String TablePrimaryObjectsPrioritized = "DataExchangePrimaryObjectsPrioritized";
        private const String TableSubObjects = "DataExchangeSubObjects";
        private const String TableSubObjectsPrioritized = "DataExchangeSubObjectsPrioritized";

        private const String ColumnOid = "OID";
        private const String ColumnResourceType = "ResourceType";
        private const String ColumnResourceId = "ResourceID";
        private const String ColumnName = "Navn";
        private const String ColumnCreated = "Oprettet";
        private const String ColumnChanged = "Aendret";
        private const String ColumnPrimaryObjectOid = "PrimaryObject_OID";
        private const String ColumnDataExchangeOid = "DataExchange_OID";

        /// <summary>
        /// The source whose OIDs the mapping rows of an import channel hold, by the channel's
        /// ChannelType. Each source table numbered its OIDs on its own.
        /// </summary>
        private static readonly Dictionary<int, int> ImportChannelResourceTypes = new Dictionary<int, int>
        {
            { (int)ImportChannelType.MsExchangeServer, (int)ExternalResourceType.MicrosoftExchange },
            { (int)ImportChannelType.Conventus, (int)ExternalResourceType.Conventus },
            { (int)ImportChannelType.Winkas, (int)ExternalResourceType.Winkas },
            { (int)ImportChannelType.ActiveDirectory, (int)ExternalResourceType.ActiveDirectory },
        };

        public override void Execute()
        {
            // create.
            CreateExternalResourcesTable();

            // load old data.
            Dictionary<int, IRawBaseTypeObjects> rawExternalResources;
            // Loading comes first because the mapping step compares against the Active Directory
            // rows and the save step needs all four sources in memory.
            LoadExternalResources(out rawExternalResources);
            IRawBaseTypeObjects rawPrimaryObjects, rawPrimaryObjectsPrioritized, rawSubObjects, rawSubObjectsPrioritized;
            Dictionary<long, int> channelResourceTypes;
            // Every mapping row is held in memory here, because SaveExternalResourceMapping
            // empties each table before writing its rows back.
            LoadExternalResourceMapping(rawExternalResources, out channelResourceTypes, out rawPrimaryObjects, out rawPrimaryObjectsPrioritized, out rawSubObjects, out rawSubObjectsPrioritized);

            // save new data.
            Dictionary<int, Dictionary<long, long>> oidsOldNew;
            // Must run before the mapping tables are rewritten, since oidsOldNew is filled only as
            // each resource is saved and given its new OID.
            SaveExternalResources(out oidsOldNew, rawExternalResources);
            // Every mapping table goes through the same channel-to-source lookup and OID
            // translation. Only the primary objects rows also carry the SetupType change made
            // while loading.
            SaveExternalResourceMapping(oidsOldNew, channelResourceTypes, rawPrimaryObjects, TablePrimaryObjects);
            SaveExternalResourceMapping(oidsOldNew, channelResourceTypes, rawPrimaryObjectsPrioritized, TablePrimaryObjectsPrioritized);
            SaveExternalResourceMapping(oidsOldNew, channelResourceTypes, rawSubObjects, TableSubObjects);
            SaveExternalResourceMapping(oidsOldNew, channelResourceTypes, rawSubObjectsPrioritized, TableSubObjectsPrioritized);

            // drop old.
            DropOldTables();
        }

        /// <summary>
        /// Creates the merged table. ResourceID holds the source's own key, which is a GUID for
        /// Exchange and Active Directory and an ID for Conventus and Winkas. NVarCharMax leaves
        /// room for either.
        /// </summary>
        private void CreateExternalResourcesTable()
        {
            var columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOid, ULDataType.Int),
                new ColumnSetup(ColumnResourceType, ULDataType.Int),
                new ColumnSetup(ColumnResourceId, ULDataType.NVarCharMax),
                new ColumnSetup(ColumnName, ULDataType.NVarChar(50), true),
                new ColumnSetup(ColumnCreated, ULDataType.DateTime, true),
                new ColumnSetup(ColumnChanged, ULDataType.DateTime, true)
            };
            // OID alone is the key, so rows from different sources must receive distinct OIDs when
            // saved.
            var pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeExternalResources), ColumnOid);

            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeExternalResources, columnSetups, pkSetup);
        }

        /// <summary>
        /// Loads the rows of the four old tables and keys them by ExternalResourceType. That key
        /// later becomes each new row's ResourceType and selects its map in oidsOldNew.
        /// </summary>
        private void LoadExternalResources(out Dictionary<int, IRawBaseTypeObjects> rawExternalResources)
        {
            IRawBaseTypeObjects rawMsResources;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawMsResources, (uint)DataAccessFunction.MsExchangeResourceDataAccess, DatabaseType, TableMsExchangeResources, null, ColumnOid);

            IRawBaseTypeObjects rawConventusUnits;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawConventusUnits, (uint)DataAccessFunction.ConventusUnitDataAccess, DatabaseType, TableConventusUnits, null, ColumnOid);

            IRawBaseTypeObjects rawWinkasResources;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawWinkasResources, (uint)DataAccessFunction.WinkasResourceDataAccess, DatabaseType, TableWinkasResources, null, ColumnOid);

            IRawBaseTypeObjects rawActiveDirectoryGroups;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawActiveDirectoryGroups, (uint)DataAccessFunction.ActiveDirectoryGroupsDataAccess, DatabaseType, TableActiveDirectoryGroups, null, ColumnOid);

            // Each of the four ExternalResourceType values gets an entry here, which
            // SaveExternalResourceMapping depends on when it indexes oidsOldNew.
            rawExternalResources = new Dictionary<int, IRawBaseTypeObjects>
            {
                { (int)ExternalResourceType.MicrosoftExchange, rawMsResources },
                { (int)ExternalResourceType.Conventus, rawConventusUnits },
                { (int)ExternalResourceType.Winkas, rawWinkasResources },
                { (int)ExternalResourceType.ActiveDirectory, rawActiveDirectoryGroups },
            };
        }


        /// <summary>
        /// channelResourceTypes gives, per import channel OID, the source its mapping rows point
        /// into. Mapping rows of Active Directory channels whose PrimaryObject_OID matches an
        /// Active Directory group OID get SetupType set to Synchronization before they are saved
        /// again.
        /// </summary>
        private void LoadExternalResourceMapping(Dictionary<int, IRawBaseTypeObjects> rawExternalResources, out Dictionary<long, int> channelResourceTypes, out IRawBaseTypeObjects rawPrimaryObjects, out IRawBaseTypeObjects rawPrimaryObjectsPrioritized, out IRawBaseTypeObjects rawSubObjects, out IRawBaseTypeObjects rawSubObjectsPrioritized)
        {
            IRawBaseTypeObjects rawDataExchanges;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawDataExchanges, 48u, DatabaseType, TableDataExchange, null, null);
            channelResourceTypes = new Dictionary<long, int>();
            // Only Import exchanges get an entry. Mapping rows of other exchanges find no channel
            // type later and are written back with their PrimaryObject_OID unchanged.
            foreach (var rawDataExchange in rawDataExchanges.Where(r => Convert.ToInt32(r["ExchangeType"]) == (int)DataExchangeType.Import))
            {
                int resourceType;
                // Channel types missing from ImportChannelResourceTypes also get no entry. For
                // example, an Import row with OID 7 and ChannelType Conventus yields
                // channelResourceTypes[7] = Conventus.
                if (ImportChannelResourceTypes.TryGetValue(Convert.ToInt32(rawDataExchange["ChannelType"]), out resourceType))
                {
                    channelResourceTypes[Convert.ToInt64(rawDataExchange[ColumnOid])] = resourceType;
                }
            }

            // create search type object on mapping tables.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawPrimaryObjects, (uint)DataAccessFunction.DataExchangePrimaryObjectsDataAccess, DatabaseType, TablePrimaryObjects, null, null);
            // Rows are changed in place. The new SetupType reaches the database only when
            // SaveExternalResourceMapping writes this same object back.
            foreach (var rawPrimaryObject in rawPrimaryObjects)
            {
                // OIDs in the separate source tables can overlap, so only rows of Active Directory
                // channels are compared against the Active Directory OIDs.
                int channelResourceType;
                // Both conditions must hold. The row's channel must be an Active Directory import,
                // and its PrimaryObject_OID must equal the old OID of some Active Directory group
                // row.
                var isAdGroup = channelResourceTypes.TryGetValue(Convert.ToInt64(rawPrimaryObject[ColumnDataExchangeOid]), out channelResourceType) && channelResourceType == (int)ExternalResourceType.ActiveDirectory
                    && rawExternalResources.Any(ers => ers.Key == (int)ExternalResourceType.ActiveDirectory && ers.Value.Any(er => object.Equals(er[ColumnOid], rawPrimaryObject[ColumnPrimaryObjectOid])));
                // Only the primary objects table gets this change; the prioritized and sub-object
                // rows loaded below are written back unmodified apart from the OID translation.
                if (isAdGroup)
                {
                    ((IDictionary<string, object>)rawPrimaryObject)["SetupType"] = (int)DataExchangeSetupType.Synchronization;
                }
            }
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawPrimaryObjectsPrioritized, (uint)DataAccessFunction.DataExchangePrimaryObjectsPrioritizedDataAccess, DatabaseType, TablePrimaryObjectsPrioritized, null, null);
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawSubObjects, (uint)DataAccessFunction.DataExchangeSubObjectsDataAccess, DatabaseType, TableSubObjects, null, null);
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawSubObjectsPrioritized, (uint)DataAccessFunction.DataExchangeSubObjectsPrioritizedDataAccess, DatabaseType, TableSubObjectsPrioritized, null, null);
        }

        /// <summary>
        /// New OIDs are read back from each saved object into the map of its source (the resource
        /// type); if either OID does not parse as a long, that pair is left out of the map.
        /// </summary>
        private void SaveExternalResources(out Dictionary<int, Dictionary<long, long>> oidsOldNew, Dictionary<int, IRawBaseTypeObjects> rawExternalResources)
        {
            List<string> columns;
            // The new object is built over the new table's full column list. Columns not assigned
            // below, such as OID, start without a value from the old row.
            RawDataLayerWrapped.GetSchema(out columns, DatabaseType, TableDataExchangeExternalResources);

            // Each source gets its own map, even when it has no rows, so every resource type in
            // channelResourceTypes finds a map when looked up.
            oidsOldNew = new Dictionary<int, Dictionary<long, long>>();
            foreach (var kvp in rawExternalResources)
            {
                oidsOldNew[kvp.Key] = new Dictionary<long, long>();
                foreach (var rawExternalResource in kvp.Value)
                {
                    // OID is not copied from the old row; it is read back from newResource after
                    // the save below.
                    var newResource = new RawBaseTypeObject((uint)DataAccessFunction.MsExchangeResourceDataAccess, columns)
                    {
                        [ColumnName] = rawExternalResource[ColumnName],
                        [ColumnCreated] = rawExternalResource[ColumnCreated],
                        [ColumnChanged] = rawExternalResource[ColumnChanged],
                        [ColumnResourceType] = kvp.Key,
                    };

                    // Exchange resources and Active Directory groups keep their GUID as
                    // ResourceID, while Conventus units and Winkas resources keep their ID.
                    switch (kvp.Key)
                    {
                        case (int)ExternalResourceType.MicrosoftExchange:   // drop through.
                        case (int)ExternalResourceType.ActiveDirectory:     // drop through.
                            newResource[ColumnResourceId] = rawExternalResource["GUID"];
                            break;
                        case (int)ExternalResourceType.Conventus:           // drop through.
                        case (int)ExternalResourceType.Winkas:              // drop through.
                            newResource[ColumnResourceId] = rawExternalResource["ID"];
                            break;
                    }
                    // The rows are saved one at a time, and the OID read right after this belongs
                    // to this row.
                    RawDataLayerWrapped.SaveBaseTypeObject(newResource, DatabaseType, TableDataExchangeExternalResources);
                    long oidOld;
                    long oidNew;
                    // For example, an Active Directory group with old OID 12 that is saved as OID
                    // 57 gives oidsOldNew[ActiveDirectory][12] = 57.
                    if (long.TryParse(rawExternalResource[ColumnOid].ToString(), out oidOld) && long.TryParse(newResource[ColumnOid].ToString(), out oidNew))
                    {
                        // Two sources can share an old OID, so each source has its own map.
                        oidsOldNew[kvp.Key][oidOld] = oidNew;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the mapping table and writes every row back; a row of an external resource
        /// channel gets its PrimaryObject_OID translated to the new OID through the map of the
        /// channel's source, a row of any other channel, or one whose old OID has no new OID, is
        /// written back as it was.
        /// </summary>
        private void SaveExternalResourceMapping(Dictionary<int, Dictionary<long, long>> oidsOldNew, Dictionary<long, int> channelResourceTypes, IRawBaseTypeObjects rawObjects, string tableName)
        {
            // The table is emptied before every loaded row is saved again, so the rows go back
            // with their translated values instead of sitting beside the originals.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, tableName, string.Empty);

            foreach (var rawObject in rawObjects)
            {
                long oidOld;
                int resourceType;
                long oidNew;
                // All three lookups must succeed. For example, a row with DataExchange_OID 7 (a
                // Conventus channel) and PrimaryObject_OID 3, where oidsOldNew[Conventus][3] = 20,
                // is saved with 20. The indexer cannot miss, because the values in
                // channelResourceTypes are the four keys of oidsOldNew.
                if (channelResourceTypes.TryGetValue(Convert.ToInt64(rawObject[ColumnDataExchangeOid]), out resourceType) && long.TryParse(rawObject[ColumnPrimaryObjectOid].ToString(), out oidOld)
                    && oidsOldNew[resourceType].TryGetValue(oidOld, out oidNew))
                {
                    ((IDictionary<string, object>)rawObject)[ColumnPrimaryObjectOid] = oidNew;
                }
                // Every loaded row is saved again, whether or not it was translated.
                RawDataLayerWrapped.SaveBaseTypeObject(rawObject, DatabaseType, tableName);
            }
        }

        /// <summary>
        /// Runs last, after the merged table and all mapping tables hold the new data, because the
        /// old rows live only in memory from here on.
        /// </summary>
        private void DropOldTables()
        {
            SchemaManipulator.DropTable(DatabaseType, TableMsExchangeResources);
            SchemaManipulator.DropTable(DatabaseType, TableConventusUnits);
            SchemaManipulator.DropTable(DatabaseType, TableWinkasResources);
            SchemaManipulator.DropTable(DatabaseType, TableActiveDirectoryGroups);
        }
    }
}
