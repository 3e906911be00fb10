using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Change migration script for the DataDb database to store SIA channel settings.
    /// 
    /// This script creates the table DataExchangeResources to hold resource information used by any channel 
    /// (so far here only used by SIA channels).
    /// 
    /// This scripts copies the SIA encryption keys and account numbers from the DataExchanteItems table into
    /// a DataExchangeResresource object and adds a bridge object linking the SIA channel settings to the new resource.
    /// The original SIA items in the DataExchangeItems table are deleted and replaced by an item referencing the resource.
    /// </summary>
    class Update_DataDb_20190624 : DataDbUpdate
    {
        /// <summary>
        /// Names the existing channel table; the bridge table's cascading foreign key points at its
        /// OID column.
        /// </summary>
        private const string TableDataExchange = "DataExchange";
        private const string TableDataExchangeItems = "DataExchangeItems";
        //-
        private const string TableDataExchangeResources = "DataExchangeResources";
        private const string TableDataExchangeResourcesStringElements = "DataExchangeResourceStringElements";
        private const string TableDataExchangeResourcesLongElements = "DataExchangeResourceLongElements";
        private const string TableDataExchangeResourceBridge = "DataExchangeResourceBridge";
        //-
        private const string ColumnOid = "OID";
        /// <summary>
        /// Primary key of the resource tables. The bridge and element tables use it as their
        /// foreign-key target.
        /// </summary>
        private const string ColumnGuid = "Guid";
        private const string ColumnDataExchangeOid = "DataExchange_OID";
        /// <summary>
        /// Name of the foreign-key column to a resource that the bridge, long-element and
        /// string-element tables all share.
        /// </summary>
        private const string ColumnDataExchangeResourceGuid = "DataExchangeResource_GUID";
        //-
        private const string ColumnName = "Name";
        private const string ColumnDescription = "Description";
        private const string ColumnResourceType = "ResourceType";
        //-
        private const string ColumnElementType = "Type";
        //-
        private const string ColumnDataItemID = "ItemID";
        /// <summary>
        /// Position of an element within one resource. Together with the resource Guid it forms the
        /// element tables' primary key, so each position holds at most one value per resource.
        /// </summary>
        private const string ColumnNumber = "Number";
        private const string ColumnValue = "Value";
        //-
        private const string ColumnNumberValue = "NumberValue";
        private const string ColumnTextValue = "TextValue";


        /// <summary>
        /// Order matters here. The resource table must exist before the bridge and element tables,
        /// whose foreign keys point at it. All four tables must exist before the data is moved,
        /// because UpdateAndSaveDataExchangeSia reads their schemas.
        /// </summary>
        public override void Execute()
        {
            CreateDataExchangeResourcesTable();
            CreateDataExchangeResourceBridgeTable();

            DataExchangeResourceLongElementsTable();
            CreateDataExchangeResourceStringElementsTable();

            IRawBaseTypeObjects rawDataExchangeSiaChannels, rawDataExchangeItemSiaAccountNumbers, rawDataExchangeItemSiaEncryptionKeys;
            // Loads the old items and deletes them before anything new is written. The new item
            // with ID 70 is therefore added only after the old ID 70 rows are gone, and the two
            // never exist side by side.
            LoadAndDeleteDataExchangeSia(out rawDataExchangeSiaChannels,
                                         out rawDataExchangeItemSiaAccountNumbers,
                                         out rawDataExchangeItemSiaEncryptionKeys);
            UpdateAndSaveDataExchangeSia(rawDataExchangeSiaChannels, rawDataExchangeItemSiaAccountNumbers, rawDataExchangeItemSiaEncryptionKeys);
        }

        #region Data Exchange Resources
        /// <summary>
        /// If not there create the table. 
        /// </summary>
        private void CreateDataExchangeResourcesTable()
        {
            // schema setup
            List<ColumnSetup> columns = new List<ColumnSetup> { // required fields
                                        new ColumnSetup(ColumnGuid          , ULDataType.UniqueIdentifier, false, false, "NEWID()"),
                                        new ColumnSetup(ColumnResourceType  , ULDataType.Int ),
                                        new ColumnSetup(ColumnName          , ULDataType.NVarCharMax), 
                                     };

            // The resource is keyed by Guid, and the database fills it with NEWID() when no value
            // is given.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeResources), new List<string> { ColumnGuid });

            // execute create
            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeResources, columns, primaryKeySetup);
        }

        /// <summary>
        /// If not there create the table. 
        /// </summary>
        private void CreateDataExchangeResourceBridgeTable()
        {
            // schema setup
            List<ColumnSetup> columns = new List<ColumnSetup> { // required fields
                                        new ColumnSetup(ColumnDataExchangeOid       , ULDataType.Int),
                                        new ColumnSetup(ColumnDataExchangeResourceGuid, ULDataType.UniqueIdentifier)
                                     };
            // The composite key allows a channel to link to several resources, but it rejects a
            // duplicate link between the same pair.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeResourceBridge), new List<string> { ColumnDataExchangeOid, ColumnDataExchangeResourceGuid });

            // Deleting a channel removes its links. Deleting a resource is not cascaded, but
            // changing its Guid is.
            List<ForeignKeySetup> foreignKeySetup = new List<ForeignKeySetup>() {
                                        new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade,
                                                            ForeignKeySetup.GetDefaultName(TableDataExchangeResourceBridge, TableDataExchange),
                                                            ColumnDataExchangeOid,
                                                            TableDataExchange,
                                                            ColumnOid),
                                        new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.Cascade,
                                                            ForeignKeySetup.GetDefaultName(TableDataExchangeResourceBridge, TableDataExchangeResources),
                                                            ColumnDataExchangeResourceGuid,
                                                            TableDataExchangeResources,
                                                            ColumnGuid),
                                     };

            // execute create
            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeResourceBridge, columns, primaryKeySetup, foreignKeySetup);
            // the foreign key must also have an index on...
            SchemaManipulator.AddIndexes(DatabaseType, TableDataExchangeResourceBridge, new IndexSetup(IndexSetup.GetDefaultName(TableDataExchangeResourceBridge, false), ULIndexKeyType.Standard, ColumnDataExchangeResourceGuid, null, false));
        }
        #endregion

        #region Data Exchange Resources Storage
        #region Long element
        /// <summary>
        /// If not there create the table. 
        /// (Special case: ElementType LongLong is the only one using this table)
        /// </summary>
        private void DataExchangeResourceLongElementsTable()
        {
            // schema setup
            List<ColumnSetup> columns = new List<ColumnSetup> {
                                        new ColumnSetup(ColumnDataExchangeResourceGuid, ULDataType.UniqueIdentifier),
                                        new ColumnSetup(ColumnNumber                  , ULDataType.Int),
                                        new ColumnSetup(ColumnElementType             , ULDataType.Int), // usually ElementTypeLongLong
                                        new ColumnSetup(ColumnValue                   , ULDataType.BigInt, true),   // always valid for this table: LongLong
                                     };

            // Allows one long value per element number per resource. Rows are removed when their
            // resource is deleted.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeResourcesLongElements), new List<string> { ColumnDataExchangeResourceGuid, ColumnNumber });

            ForeignKeySetup foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade,
                                                                  ForeignKeySetup.GetDefaultName(TableDataExchangeResourcesLongElements, TableDataExchangeResources),
                                                                  ColumnDataExchangeResourceGuid,
                                                                  TableDataExchangeResources,
                                                                  new List<string> { ColumnGuid }); 

            // execute create
            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeResourcesLongElements, columns, primaryKeySetup, foreignKeySetup);
        }
        #endregion

        #region String element
        /// <summary>
        /// If not there create the table. 
        /// (Special case: ElementType string is the only one using this table)
        /// </summary>
        private void CreateDataExchangeResourceStringElementsTable()
        {
            // schema setup
            List<ColumnSetup> columns = new List<ColumnSetup> {  // required fields
                                        new ColumnSetup(ColumnDataExchangeResourceGuid, ULDataType.UniqueIdentifier),
                                        new ColumnSetup(ColumnNumber                  , ULDataType.Int),
                                        new ColumnSetup(ColumnElementType             , ULDataType.Int), // usually ElementTypeString
                                        new ColumnSetup(ColumnValue                   , ULDataType.NVarCharMax, true),   // always valid for this table: string
                                     };

            // Same key rule as the long-element table: one string value per element number per
            // resource.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableDataExchangeResourcesStringElements), new List<string> { ColumnDataExchangeResourceGuid, ColumnNumber });

            ForeignKeySetup foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade,
                                                                  ForeignKeySetup.GetDefaultName(TableDataExchangeResourcesStringElements, TableDataExchangeResources),
                                                                  ColumnDataExchangeResourceGuid,
                                                                  TableDataExchangeResources,
                                                                  new List<string> { ColumnGuid });

            // execute create
            SchemaManipulator.CreateTable(DatabaseType, TableDataExchangeResourcesStringElements, columns, primaryKeySetup, foreignKeySetup);
        }
        #endregion
        #endregion


        #region Channel SIA Export
        /// <summary>
        /// Load SIA channel settings and remove them from the DataExchanteItems table.
        /// </summary>
        /// <param name="rawDataExchangeSiaChannels"></param>
        /// <param name="rawDataExchangeItemSiaAccountNumbers"></param>
        /// <param name="rawDataExchangeItemSiaEncryptionKeys"></param>
        private void LoadAndDeleteDataExchangeSia(out IRawBaseTypeObjects rawDataExchangeSiaChannels,
                                                  out IRawBaseTypeObjects rawDataExchangeItemSiaAccountNumbers,
                                                  out IRawBaseTypeObjects rawDataExchangeItemSiaEncryptionKeys)
        {
            // load sia channel #8 data exchange channels
            var condition = SqlCondition.Get(SqlCompareCondition.Equals("ExchangeType", 1), false)
                                        .And(SqlCompareCondition.Equals("ChannelType", 8), false).Condition;

            // The condition limits the load to channels with ExchangeType 1 and ChannelType 8.
            RawDataLayerWrapped.LoadBaseTypeObjects(
                out rawDataExchangeSiaChannels,
                48u,
                DatabaseType,
                TableDataExchange,
                condition.ToString());

            // load all data items for these channels
            List<object> identifiers = rawDataExchangeSiaChannels.Select(c => c[ColumnOid]).ToList();
            // With no matching channels the item queries are skipped. An IN clause over an empty
            // list would not form valid SQL.
            if (identifiers.Any())
            {
                // IDs 70 and 71 are the two old SIA channel settings in the data exchange item table...
                // they are deleted and their values moved to a data exchange resource object.
                // Item 70 holds the account number (primary customer id), item 71 the encryption key.
                condition = SqlCondition.Get(SqlCompareCondition.In(ColumnDataExchangeOid, identifiers), false)
                                        .And(SqlCompareCondition.Equals(ColumnDataItemID, 70), false).Condition;

                // Each load runs before the delete that uses the same condition, so the values are
                // captured before their rows are removed.
                RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawDataExchangeItemSiaAccountNumbers,
                    91u,
                    DatabaseType,
                    TableDataExchangeItems,
                    condition.ToString());

                RawDataLayerWrapped.DeleteBaseTypeObjects(
                    DatabaseType,
                    TableDataExchangeItems,
                    condition.ToString());

                //---

                condition = SqlCondition.Get(SqlCompareCondition.In(ColumnDataExchangeOid, identifiers), false)
                                        .And(SqlCompareCondition.Equals(ColumnDataItemID, 71), false).Condition;

                // The condition is rebuilt for item ID 71. Item 70 is the ID the new
                // resource-reference item reuses further down.
                RawDataLayerWrapped.LoadBaseTypeObjects(
                    out rawDataExchangeItemSiaEncryptionKeys,
                    91u,
                    DatabaseType,
                    TableDataExchangeItems,
                    condition.ToString());

                RawDataLayerWrapped.DeleteBaseTypeObjects(
                    DatabaseType,
                    TableDataExchangeItems,
                    condition.ToString());
            }
            else
            {
                // Empty collections keep the later FirstOrDefault lookups valid when there are no
                // channels.
                rawDataExchangeItemSiaAccountNumbers = new RawBaseTypeObjects();
                rawDataExchangeItemSiaEncryptionKeys = new RawBaseTypeObjects();
            }
        }

        /// <summary>
        /// For each SIA channel create a new data exchange resource and save.
        /// </summary>
        private void UpdateAndSaveDataExchangeSia(IRawBaseTypeObjects rawDataExchangeSiaChannels,
                                                  IRawBaseTypeObjects rawDataExchangeItemSiaAccountNumbers,
                                                  IRawBaseTypeObjects rawDataExchangeItemSiaEncryptionKeys)
        {
            // Each new row is built from the live column list of its target table, so any column
            // not set below keeps that column's default handling.
            List<string> orgColumnsDataExchangeItems;
            RawDataLayerWrapped.GetSchema(out orgColumnsDataExchangeItems, DatabaseType, TableDataExchangeItems);
            List<string> orgColumnsDataExchangeResourceBridge;
            RawDataLayerWrapped.GetSchema(out orgColumnsDataExchangeResourceBridge, DatabaseType, TableDataExchangeResourceBridge);
            List<string> orgColumnsDataExchangeResources;
            RawDataLayerWrapped.GetSchema(out orgColumnsDataExchangeResources, DatabaseType, TableDataExchangeResources);
            List<string> orgColumnsDataExchangeResourcesLongElements;
            RawDataLayerWrapped.GetSchema(out orgColumnsDataExchangeResourcesLongElements, DatabaseType, TableDataExchangeResourcesLongElements);
            List<string> orgColumnsDataExchangeResourcesStringElements;
            RawDataLayerWrapped.GetSchema(out orgColumnsDataExchangeResourcesStringElements, DatabaseType, TableDataExchangeResourcesStringElements);

            // Every channel gets its own new resource, even when it had no account number or
            // encryption key. The resource item and the bridge link are therefore always written.
            foreach (var rawDataExchangeSiaChannel in rawDataExchangeSiaChannels)
            {
                // create a new empty data exchange resource that saves this sia channel
                IRawBaseTypeObject rawDataExchangeResource = new RawBaseTypeObject(103u, orgColumnsDataExchangeResources)
                {
                    [ColumnGuid] = Guid.NewGuid(),
                    [ColumnResourceType] = 1,
                    [ColumnName] = "Standard",
                };
                // Passed by ref, so the saved object replaces the local one before its Guid is
                // used as a foreign key below.
                RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeResource, DatabaseType, TableDataExchangeResources);

                // create string and long elements

                // find optional account number (can be empty)
                var accountKey = rawDataExchangeItemSiaAccountNumbers.FirstOrDefault(r => Equals(r[ColumnDataExchangeOid], rawDataExchangeSiaChannel[ColumnOid]));
                // A channel without an item 70 row gets no long element; only the resource itself
                // is written for it.
                if (accountKey != null)
                {
                    // Element type 1 goes into the long table and type 2 into the string table.
                    // Both use Number 0, which is allowed because they sit in different tables
                    // with separate keys.
                    IRawBaseTypeObject rawDataExchangeResourceLong = new RawBaseTypeObject(103u, orgColumnsDataExchangeResourcesLongElements)
                    {
                        [ColumnDataExchangeResourceGuid] = rawDataExchangeResource[ColumnGuid],
                        [ColumnNumber] = 0,  // currently always 0, in the future extensions might be more or differently nummbered.
                        [ColumnElementType] = 1, // 1 ... ElementTypeLongLong
                        [ColumnValue] = accountKey[ColumnNumberValue],
                    };
                    // store values
                    RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeResourceLong, DatabaseType, TableDataExchangeResourcesLongElements);
                }


                // find encryption key
                var encryptionKey = rawDataExchangeItemSiaEncryptionKeys.FirstOrDefault(r => Equals(r[ColumnDataExchangeOid], rawDataExchangeSiaChannel[ColumnOid]));
                // A channel without an item 71 row gets no string element.
                if (encryptionKey != null)
                {
                    IRawBaseTypeObject rawDataExchangeResourceLongString = new RawBaseTypeObject(103u, orgColumnsDataExchangeResourcesStringElements)
                    {
                        [ColumnDataExchangeResourceGuid] = rawDataExchangeResource[ColumnGuid],
                        [ColumnNumber] = 0,  // currently always 0, in the future extensions might be more or differently nummbered.
                        [ColumnElementType] = 2, // 2 ... ElementTypeString
                        [ColumnValue] = encryptionKey[ColumnTextValue],
                    };
                    // store values
                    RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeResourceLongString, DatabaseType, TableDataExchangeResourcesStringElements);
                }


                // save the resource reference in the data exchange item table,
                // external systems access it with the item id 70
                IRawBaseTypeObject rawDataExchangeItemSiaAccountNumber = new RawBaseTypeObject(91u, orgColumnsDataExchangeItems)
                {
                    [ColumnDataExchangeOid] = rawDataExchangeSiaChannel[ColumnOid],
                    ["ItemOrder"] = 0,
                    [ColumnDataItemID] = 70,
                    [ColumnDescription] = "SiaExport Primary customer id",
                    ["ValidFields"] = 1,
                    [ColumnTextValue] = rawDataExchangeResource[ColumnGuid],
                    ["PrimaryObject_OID"] = 0
                };
                // ItemID 70 now holds the resource Guid as text in TextValue rather than the account
                // number itself. Item 71 is not recreated.
                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeItemSiaAccountNumber, DatabaseType, TableDataExchangeItems);

                // link the resource
                IRawBaseTypeObject rawDataExchangeResourceBridge = new RawBaseTypeObject(103u, orgColumnsDataExchangeResourceBridge)
                {
                    [ColumnDataExchangeOid] = rawDataExchangeSiaChannel[ColumnOid],
                    [ColumnDataExchangeResourceGuid] = rawDataExchangeResource[ColumnGuid]
                };
                // The bridge row must be saved after the resource row, since its foreign key
                // requires the resource to exist already.
                RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeResourceBridge, DatabaseType, TableDataExchangeResourceBridge);
            }
        }
        #endregion
    }
}
