/*
 * Adds an integer SetupType column to the four DataExchange link tables and makes it part of each
 * table's primary key, while keeping the rows those tables already hold. Each table is first read
 * into memory and emptied. Its schema is then changed, and every saved row is written back through
 * the new column list with SetupType filled in. The value comes from one check: a row whose
 * PrimaryObject_OID matches an OID loaded from DataExchangeConventusUnits gets 2, any other row
 * gets 1. All four tables go through the same drop-key, add-column, add-key, re-link sequence and
 * share one column definition list.
 */
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Runs as one DataDbUpdate step and reaches the database only through the inherited
    /// RawDataLayerWrapped, SchemaManipulator and DatabaseType members.
    /// </summary>
    internal class Update_DataDb_20171103 : DataDbUpdate
    {
        /// <summary>
        /// Reads must come before the deletes, and the deletes before the schema changes, because
        /// the in-memory lists are the only copy of the rows written back at the end; a failure
        /// after the deletes and before the loops finish leaves the tables without those rows.
        /// </summary>
        public override void Execute()
        {
            // These rows are never deleted or changed here; they serve only as the lookup set that
            // decides SetupType for every reinserted row below.
            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangeItemsOids, 109, DatabaseType, "DataExchangeConventusUnits", null, null);

            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangePrimaryObjects, 324, DatabaseType, "DataExchangePrimaryObjects", null, null);
            // Emptying each table before its new column is added means the new primary key, which
            // includes SetupType, is not built over rows that have no SetupType value yet.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangePrimaryObjects", string.Empty, 0);

            // The same load-then-delete pair repeats for the prioritized, sub and prioritized sub
            // tables; each load passes the number that the matching reinsert loop later hands to
            // RawBaseTypeObject.
            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangePrimaryObjectsPrioritized, 326, DatabaseType, "DataExchangePrimaryObjectsPrioritized", null, null);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangePrimaryObjectsPrioritized", string.Empty, 0);

            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangeSubObjects, 329, DatabaseType, "DataExchangeSubObjects", null, null);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangeSubObjects", string.Empty, 0);

            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangeSubObjectsPrioritized, 327, DatabaseType, "DataExchangeSubObjectsPrioritized", null, null);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangeSubObjectsPrioritized", string.Empty, 0);

            // This one definition list goes to AddColumns for all four tables, so changing the
            // column name or type here changes it in every table this update touches.
            var columnSetup = new System.Collections.Generic.List<Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup>
                {
                    new Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup("SetupType", Common.CommonClassLib.Db.SchemaManipulation.ULDataType.Int)
                };

            //New column contains in primary key from now on!
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangePrimaryObjects");
            // The foreign key to DataExchange is dropped by its default name and recreated further
            // down under that same name, this time with Cascade for both actions.
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangePrimaryObjects",
                new[]{
                    Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjects", "DataExchange"),
                });

            SchemaManipulator.AddColumns(DatabaseType, "DataExchangePrimaryObjects", columnSetup);

            // New key order for this table is exchange, then SetupType, then primary object, so
            // one exchange can hold the same primary object once per SetupType value.
            var primaryKeySetup2 = new Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup(
                Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName("DataExchangePrimaryObjects"),
                new[] { "DataExchange_OID", "SetupType", "PrimaryObject_OID" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangePrimaryObjects", primaryKeySetup2);

            //New relation
            var foreignKeySetup2 = new Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup(
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjects", "DataExchange"),
                "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangePrimaryObjects", foreignKeySetup2);



            //New column contains in primary key from now on!
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangePrimaryObjectsPrioritized");
            // Same sequence as for DataExchangePrimaryObjects: primary key and DataExchange link
            // are dropped before SetupType is added, then both are rebuilt.
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangePrimaryObjectsPrioritized",
                new[]{
                    Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjectsPrioritized", "DataExchange"),
                });

            SchemaManipulator.AddColumns(DatabaseType, "DataExchangePrimaryObjectsPrioritized", columnSetup);

            primaryKeySetup2 = new Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup(
                Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName("DataExchangePrimaryObjectsPrioritized"),
                new[] { "DataExchange_OID", "SetupType", "PrimaryObject_Priority"});
            // This key uses PrimaryObject_Priority instead of PrimaryObject_OID, so with SetupType
            // added each priority slot within an exchange can be taken once per SetupType.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangePrimaryObjectsPrioritized", primaryKeySetup2);

            //New relation
            foreignKeySetup2 = new Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup(
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjectsPrioritized", "DataExchange"),
                "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangePrimaryObjectsPrioritized", foreignKeySetup2);



            //New column contains in primary key from now on!
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeSubObjects");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeSubObjects",
                new[]
                {
                    Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangeSubObjects", "DataExchange"),
                });

            SchemaManipulator.AddColumns(DatabaseType, "DataExchangeSubObjects", columnSetup);

            primaryKeySetup2 = new Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup(
                Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName("DataExchangeSubObjects"),
                new[] { "DataExchange_OID", "SetupType", "PrimaryObject_OID", "SubObject_OID" });
            // The sub-object key keeps both object OIDs, giving four key columns with SetupType in
            // second place as in the other tables.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangeSubObjects", primaryKeySetup2);

            //New relation
            foreignKeySetup2 = new Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup(
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangeSubObjects", "DataExchange"),
                "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeSubObjects", foreignKeySetup2);



            //New column contains in primary key from now on!
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeSubObjectsPrioritized");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeSubObjectsPrioritized",
                new[]
                {
                    Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangeSubObjectsPrioritized", "DataExchange"),
                });

            SchemaManipulator.AddColumns(DatabaseType, "DataExchangeSubObjectsPrioritized", columnSetup);

            primaryKeySetup2 = new Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup(
                Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup.GetDefaultName("DataExchangeSubObjectsPrioritized"),
                new[] { "DataExchange_OID", "SetupType", "PrimaryObject_OID", "SubObject_Priority" });
            // Here PrimaryObject_OID plus SubObject_Priority identify the slot, so within one
            // exchange, SetupType and primary object each sub priority can be used once.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangeSubObjectsPrioritized", primaryKeySetup2);

            //New relation
            foreignKeySetup2 = new Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup(
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ULForeignKeyAction.Cascade,
                Common.CommonClassLib.Db.SchemaManipulation.ForeignKeySetup.GetDefaultName("DataExchangeSubObjectsPrioritized", "DataExchange"),
                "DataExchange_OID", "DataExchange", "OID");

            // After this call all four tables have the new column, the new key and the cascading
            // link; only then are the saved rows written back.
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeSubObjectsPrioritized", foreignKeySetup2);



            // The column list is read only now, after the schema changes, so it includes SetupType
            // and each rebuilt row matches the new table layout.
            RawDataLayerWrapped.GetSchema(out var dataExchangePrimaryObjectsColumnList, DatabaseType, "DataExchangePrimaryObjects");
            foreach (var rdepo in rawDataExchangePrimaryObjects)
            {
                // Only the listed columns are copied from the saved row; the number passed matches
                // the one used when this table was loaded.
                var rawDataExchangePrimaryObject = new Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance.RawBaseTypeObject(324, dataExchangePrimaryObjectsColumnList) {
                    ["DataExchange_OID"] = rdepo["DataExchange_OID"],
                    ["PrimaryObject_OID"] = rdepo["PrimaryObject_OID"]
                };
                // object.Equals compares type and value, so an OID matches only when both sides
                // come back as the same boxed type. Example: with lookup OIDs 5 and 8, a row with
                // PrimaryObject_OID 8 gets SetupType 2 and one with 3 gets 1. The lookup is a
                // linear scan, repeated for every row.
                if (rawDataExchangeItemsOids.Any(u => Equals(u["OID"], rdepo["PrimaryObject_OID"])))
                {
                    rawDataExchangePrimaryObject["SetupType"] = 2;
                }
                else
                {
                    rawDataExchangePrimaryObject["SetupType"] = 1;
                }

                // Rows are saved one at a time into the now empty table.
                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangePrimaryObject, DatabaseType, "DataExchangePrimaryObjects");
            }

            //Copy data to new structure
            RawDataLayerWrapped.GetSchema(out var dataExchangePrimaryObjectsPrioritizedColumnList, DatabaseType, "DataExchangePrimaryObjectsPrioritized");
            foreach (var rdepop in rawDataExchangePrimaryObjectsPrioritized)
            {
                var rawDataExchangePrimaryObjectPrioritized = new Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance.RawBaseTypeObject(326, dataExchangePrimaryObjectsPrioritizedColumnList) {
                    ["DataExchange_OID"] = rdepop["DataExchange_OID"],
                    ["PrimaryObject_Priority"] = rdepop["PrimaryObject_Priority"],
                    ["PrimaryObject_OID"] = rdepop["PrimaryObject_OID"]
                };
                if (rawDataExchangeItemsOids.Any(u => Equals(u["OID"], rdepop["PrimaryObject_OID"])))
                {
                    rawDataExchangePrimaryObjectPrioritized["SetupType"] = 2;
                }
                else
                {
                    rawDataExchangePrimaryObjectPrioritized["SetupType"] = 1;
                }

                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangePrimaryObjectPrioritized, DatabaseType, "DataExchangePrimaryObjectsPrioritized");
            }

            //Copy data to new structure
            RawDataLayerWrapped.GetSchema(out var dataExchangeSubObjectsColumnList, DatabaseType, "DataExchangeSubObjects");
            foreach (var rdeso in rawDataExchangeSubObjects)
            {
                // Sub-object rows carry SubObject_OID over as well as the exchange and primary
                // object.
                var rawDataExchangeSubObject = new Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance.RawBaseTypeObject(329, dataExchangeSubObjectsColumnList) {
                    ["DataExchange_OID"] = rdeso["DataExchange_OID"],
                    ["PrimaryObject_OID"] = rdeso["PrimaryObject_OID"],
                    ["SubObject_OID"] = rdeso["SubObject_OID"]
                };
                // The decision still tests PrimaryObject_OID, not SubObject_OID, so a sub-object
                // row gets the same SetupType as the rows of its primary object.
                if (rawDataExchangeItemsOids.Any(u => Equals(u["OID"], rdeso["PrimaryObject_OID"])))
                {
                    rawDataExchangeSubObject["SetupType"] = 2;
                }
                else
                {
                    rawDataExchangeSubObject["SetupType"] = 1;
                }

                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeSubObject, DatabaseType, "DataExchangeSubObjects");
            }

            //Copy data to new structure
            RawDataLayerWrapped.GetSchema(out var dataExchangeSubObjectsPrioritizedColumnList, DatabaseType, "DataExchangeSubObjectsPrioritized");
            foreach (var rdesop in rawDataExchangeSubObjectsPrioritized)
            {
                // Both SubObject_Priority and SubObject_OID are carried over, along with the
                // exchange and primary object.
                var rawDataExchangeSubObjectPrioritized = new Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance.RawBaseTypeObject(327, dataExchangeSubObjectsPrioritizedColumnList) {
                    ["DataExchange_OID"] = rdesop["DataExchange_OID"],
                    ["PrimaryObject_OID"] = rdesop["PrimaryObject_OID"],
                    ["SubObject_Priority"] = rdesop["SubObject_Priority"],
                    ["SubObject_OID"] = rdesop["SubObject_OID"]
                };
                if (rawDataExchangeItemsOids.Any(u => Equals(u["OID"], rdesop["PrimaryObject_OID"])))
                {
                    rawDataExchangeSubObjectPrioritized["SetupType"] = 2;
                }
                else
                {
                    rawDataExchangeSubObjectPrioritized["SetupType"] = 1;
                }

                // This is the last of the four reinserts; once it finishes, every row read at the
                // start has been written back with a SetupType of 1 or 2.
                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeSubObjectPrioritized, DatabaseType, "DataExchangeSubObjectsPrioritized");
            }
        }
    }
}
