using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Merges the four per-source external resource tables into DataExchangeExternalResources and
    /// rewrites the PrimaryObject_OID references in the four mapping tables to the new OIDs.
    /// </summary>
    class Update_DataDb_20180615 : DataDbUpdate
    {
        private const String TableDataExchangeExternalResources = "DataExchangeExternalResources";

        private const String TableMsExchangeResources = "MicrosoftExchangeResources";
        private const String TableConventusUnits = "DataExchangeConventusUnits";
        private const String TableWinkasResources = "DataExchangeWinkasResources";
        private const String TableActiveDirectoryGroups = "DataExchangeActiveDirectoryGroups";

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

        /// <summary>
        /// The order matters: everything is loaded before anything is saved, and the old tables are
        /// dropped only after every mapping table has been rewritten.
        /// </summary>
        public override void Execute()
        {
            // create.
            CreateExternalResourcesTable();

            // load old data.
            Dictionary<int, IRawBaseTypeObjects> rawExternalResources;
            LoadExternalResources(out rawExternalResources);
            IRawBaseTypeObjects rawPrimaryObjects, rawPrimaryObjectsPrioritized, rawSubObjects, rawSubObjectsPrioritized;
            // The mapping tables are read here, before SaveExternalResourceMapping deletes their
            // rows, so every row can be written back.
            LoadExternalResourceMapping(rawExternalResources, out rawPrimaryObjects, out rawPrimaryObjectsPrioritized, out rawSubObjects, out rawSubObjectsPrioritized);

            // save new data.
            Dictionary<long, long> oidsOldNew;
            // oidsOldNew must be filled before any mapping table is saved, because those saves
            // translate old OIDs through it.
            SaveExternalResources(out oidsOldNew, rawExternalResources);
            SaveExternalResourceMapping(oidsOldNew, rawPrimaryObjects, TablePrimaryObjects);
            SaveExternalResourceMapping(oidsOldNew, rawPrimaryObjectsPrioritized, TablePrimaryObjectsPrioritized);
            SaveExternalResourceMapping(oidsOldNew, rawSubObjects, TableSubObjects);
            SaveExternalResourceMapping(oidsOldNew, rawSubObjectsPrioritized, TableSubObjectsPrioritized);

            // drop old.
            DropOldTables();
        }

        private void CreateExternalResourcesTable()
        {
            // OID, ResourceType and ResourceID are not nullable; Navn is limited to 50 characters.
            var columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOid, ULDataType.Int),
                new ColumnSetup(ColumnResourceType, ULDataType.Int),
                new ColumnSetup(ColumnResourceId, ULDataType.NVarCharMax),
                new ColumnSetup(ColumnName, ULDataType.NVarChar(50), true),
                new ColumnSetup(ColumnCreated, ULDataType.DateTime, true),
                new ColumnSetup(ColumnChanged, ULDataType.DateTime, true)
            };
            var pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeExternalResources), ColumnOid);

            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeExternalResources, columnSetups, pkSetup);
        }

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

            // The ResourceType integer stored for each row comes from the dictionary key, so a
            // source's key decides its type in the merged table.
            rawExternalResources = new Dictionary<int, IRawBaseTypeObjects>
            {
                { (int)ExternalResourceType.MicrosoftExchange, rawMsResources },
                { (int)ExternalResourceType.Conventus, rawConventusUnits },
                { (int)ExternalResourceType.Winkas, rawWinkasResources },
                { (int)ExternalResourceType.ActiveDirectory, rawActiveDirectoryGroups },
            };
        }


        /// <summary>
        /// Mapping rows whose PrimaryObject_OID matches an Active Directory group OID get SetupType
        /// set to ActiveDirectory before they are saved again.
        /// </summary>
        private void LoadExternalResourceMapping(Dictionary<int, IRawBaseTypeObjects> rawExternalResources,  out IRawBaseTypeObjects rawPrimaryObjects, out IRawBaseTypeObjects rawPrimaryObjectsPrioritized, out IRawBaseTypeObjects rawSubObjects, out IRawBaseTypeObjects rawSubObjectsPrioritized)
        {
            // create search type object on mapping tables.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawPrimaryObjects, (uint)DataAccessFunction.DataExchangePrimaryObjectsDataAccess, DatabaseType, TablePrimaryObjects, null, null);
            foreach (var rawPrimaryObject in rawPrimaryObjects)
            {
                // This compares only against Active Directory OIDs; OIDs in the separate source
                // tables can overlap, so a row from another source with the same OID is also
                // marked.
                var isAdGroup = rawExternalResources.Any(ers => ers.Key == (int)ExternalResourceType.ActiveDirectory && ers.Value.Any(er => object.Equals(er[ColumnOid], rawPrimaryObject[ColumnPrimaryObjectOid])));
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
        /// New OIDs are read back from each saved object; if either OID does not parse as a long,
        /// that pair is left out of the map.
        /// </summary>
        private void SaveExternalResources(out Dictionary<long, long> oidsOldNew, Dictionary<int, IRawBaseTypeObjects> rawExternalResources)
        {
            List<string> columns;
            RawDataLayerWrapped.GetSchema(out columns, DatabaseType, TableDataExchangeExternalResources);

            oidsOldNew = new Dictionary<long, long>();
            foreach (var kvp in rawExternalResources)
            {
                foreach (var rawExternalResource in kvp.Value)
                {
                    var newResource = new RawBaseTypeObject((uint)DataAccessFunction.MsExchangeResourceDataAccess, columns)
                    {
                        [ColumnName] = rawExternalResource[ColumnName],
                        [ColumnCreated] = rawExternalResource[ColumnCreated],
                        [ColumnChanged] = rawExternalResource[ColumnChanged],
                        [ColumnResourceType] = kvp.Key,
                    };

                    // Exchange and Active Directory rows take their resource id from GUID, while
                    // Conventus and Winkas rows take it from ID.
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
                    RawDataLayerWrapped.SaveBaseTypeObject(newResource, DatabaseType, TableDataExchangeExternalResources);
                    long oidOld;
                    long oidNew;
                    if (long.TryParse(rawExternalResource[ColumnOid].ToString(), out oidOld) && long.TryParse(newResource[ColumnOid].ToString(), out oidNew))
                    {
                        // When two sources share an old OID, the later one overwrites the earlier
                        // one here, so mappings resolve to the resource saved last.
                        oidsOldNew[oidOld] = oidNew;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the mapping table and writes every row back with its PrimaryObject_OID
        /// translated to the new OID.
        /// </summary>
        private void SaveExternalResourceMapping(Dictionary<long, long> oidsOldNew, IRawBaseTypeObjects rawObjects, string tableName)
        {
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, tableName, string.Empty);

            foreach (var rawObject in rawObjects)
            {
                long oidOld;
                // If an old OID parses but has no entry in oidsOldNew, the dictionary lookup
                // throws KeyNotFoundException.
                if (long.TryParse(rawObject[ColumnPrimaryObjectOid].ToString(), out oidOld))
                {
                    ((IDictionary<string, object>)rawObject)[ColumnPrimaryObjectOid] = oidsOldNew[oidOld];
                }
                RawDataLayerWrapped.SaveBaseTypeObject(rawObject, DatabaseType, tableName);
            }
        }

        private void DropOldTables()
        {
            SchemaManipulator.DropTable(DatabaseType, TableMsExchangeResources);
            SchemaManipulator.DropTable(DatabaseType, TableConventusUnits);
            SchemaManipulator.DropTable(DatabaseType, TableWinkasResources);
            SchemaManipulator.DropTable(DatabaseType, TableActiveDirectoryGroups);
        }
    }
}
