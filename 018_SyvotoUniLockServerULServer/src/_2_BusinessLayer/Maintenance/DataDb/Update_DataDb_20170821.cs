/*
 * Restructures the data exchange tables in one pass. It creates a sub-object link table, turns the
 * Microsoft Exchange setup table into a generic primary-object table, and renames the two
 * Conventus tables and their columns into prioritized forms. Each existing table goes through the
 * same order: drop its primary key and DataExchange foreign key, rename it, then add both back.
 * Only the Microsoft Exchange rows are read out and written back, because that table loses columns
 * whose values move into the new sub-object table.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20170821 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("DataExchange_OID", ULDataType.Int),
                new ColumnSetup("PrimaryObject_OID", ULDataType.Int),
                new ColumnSetup("SubObject_OID", ULDataType.Int)
            };
            // The key spans all three columns, so one primary object in one data exchange can link
            // to many sub-objects, but each link appears once.
            var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeSubObjects"), new List<string> { "DataExchange_OID", "PrimaryObject_OID", "SubObject_OID" });

            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeSubObjects", columns, primaryKey);

            var foreignKey = new ForeignKeySetup(ULForeignKeyAction.CASCADE, ULForeignKeyAction.CASCADE, ForeignKeySetup.GetDefaultName("DataExchangeSubObjects", "DataExchange"), "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeSubObjects", foreignKey);

            // Change MicrosoftExchangeSetup columns
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects rawMicrosoftExchangeSetups, 324, DatabaseType, "DataExchangeMicrosoftExchangeSetups");
            // The rows were loaded into memory just above, still keyed by the old column names.
            // The loop near the end writes their values back in the new shape after those columns
            // are gone from the database.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangeMicrosoftExchangeSetups", string.Empty);

            // Both keys are dropped before the rename because their names come from GetDefaultName
            // with the old table name. They are recreated afterwards under names built from the
            // new table name.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeMicrosoftExchangeSetups");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeMicrosoftExchangeSetups", ForeignKeySetup.GetDefaultName("DataExchangeMicrosoftExchangeSetups", "DataExchange"));

            SchemaManipulator.RenameTable(DatabaseType, "DataExchangeMicrosoftExchangeSetups", "DataExchangePrimaryObjects");
            SchemaManipulator.RenameColumns(DatabaseType, "DataExchangePrimaryObjects", new ColumnRenaming("MicrosoftExchangeResource_OID", "PrimaryObject_OID"));

            // After this drop, SharedExceptionPeriod_OID values exist only in the in-memory rows,
            // which carry them into DataExchangeSubObjects as SubObject_OID.
            SchemaManipulator.DropColumns(DatabaseType, "DataExchangePrimaryObjects", new[] { "SharedExceptionPeriod_OID", "PreTime", "PostTime" });

            // Re-add primary keys and foreign keys
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangePrimaryObjects"), new List<string> { "DataExchange_OID", "PrimaryObject_OID" });
            // The key now has two columns, so old rows that share a DataExchange_OID and resource
            // OID must collapse into one row. The loop below handles that.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangePrimaryObjects", primaryKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.CASCADE, ULForeignKeyAction.CASCADE, ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjects", "DataExchange"), "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangePrimaryObjects", foreignKey);

            // Look at inserting relevant data
            RawDataLayerWrapped.GetSchema(out List<string> primaryObjectColumns, DatabaseType, "DataExchangePrimaryObjects");
            RawDataLayerWrapped.GetSchema(out List<string> subObjectColumns, DatabaseType, "DataExchangeSubObjects");

            // Holds the primary-object rows saved so far in this run. It is searched so that the
            // same DataExchange_OID and PrimaryObject_OID pair is never inserted twice.
            IRawBaseTypeObjects subObjects = new RawBaseTypeObjects();

            foreach (var rmes in rawMicrosoftExchangeSetups)
            {
                // Static Equals compares through the values' own Equals, so equal OIDs match even
                // when they are separate objects. Example: old rows (exchange 1, resource 10,
                // period 5) and (1, 10, 6) give one primary row (1, 10) and two sub rows, (1, 10,
                // 5) and (1, 10, 6).
                var primaryObject = subObjects.FirstOrDefault(p => Equals(p["DataExchange_OID"], rmes["DataExchange_OID"]) && Equals(p["PrimaryObject_OID"], rmes["MicrosoftExchangeResource_OID"]));
                if (primaryObject == null)
                {
                    primaryObject = new RawBaseTypeObject(324, primaryObjectColumns)
                    {
                        ["DataExchange_OID"] = rmes["DataExchange_OID"],
                        ["PrimaryObject_OID"] = rmes["MicrosoftExchangeResource_OID"]
                    };
                    RawDataLayerWrapped.SaveBaseTypeObject(ref primaryObject, DatabaseType, "DataExchangePrimaryObjects");
                    subObjects.Add(primaryObject);
                }
                // One sub-object row is written for every old row, including rows whose pair
                // already exists.
                IRawBaseTypeObject so = new RawBaseTypeObject(329, subObjectColumns)
                {
                    ["DataExchange_OID"] = rmes["DataExchange_OID"],
                    ["PrimaryObject_OID"] = rmes["MicrosoftExchangeResource_OID"],
                    ["SubObject_OID"] = rmes["SharedExceptionPeriod_OID"]
                };
                RawDataLayerWrapped.SaveBaseTypeObject(ref so, DatabaseType, "DataExchangeSubObjects");
            }

            // Change ConventusPersonGroups columns

            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeConventusPersonGroups");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeConventusPersonGroups", ForeignKeySetup.GetDefaultName("DataExchangeConventusPersonGroups", "DataExchange"));

            // The Conventus tables keep all their columns and only change names, so their rows
            // stay in place and are not loaded or reinserted.
            SchemaManipulator.RenameTable(DatabaseType, "DataExchangeConventusPersonGroups", "DataExchangeSubObjectsPrioritized");
            SchemaManipulator.RenameColumns(DatabaseType, "DataExchangeSubObjectsPrioritized",
                new[] {
                    new ColumnRenaming("ConventusUnit_OID", "PrimaryObject_OID"),
                    new ColumnRenaming("PersonGroup_Priority", "SubObject_Priority"),
                    new ColumnRenaming("PersonGroup_OID", "SubObject_OID")
                });

            // Re-add primary keys and foreign keys
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeSubObjectsPrioritized"), new List<string> { "DataExchange_OID", "PrimaryObject_OID", "SubObject_Priority" });
            // Priority, not SubObject_OID, is part of this key, so within one data exchange and
            // primary object each priority value may occur only once.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangeSubObjectsPrioritized", primaryKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.CASCADE, ULForeignKeyAction.CASCADE, ForeignKeySetup.GetDefaultName("DataExchangeSubObjectsPrioritized", "DataExchange"), "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeSubObjectsPrioritized", foreignKey);


            // Change ConventusSetups columns

            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeConventusSetups");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeConventusSetups", ForeignKeySetup.GetDefaultName("DataExchangeConventusSetups", "DataExchange"));

            SchemaManipulator.RenameTable(DatabaseType, "DataExchangeConventusSetups", "DataExchangePrimaryObjectsPrioritized");
            SchemaManipulator.RenameColumns(DatabaseType, "DataExchangePrimaryObjectsPrioritized",
                new[] {
                    new ColumnRenaming("ConventusUnit_Priority", "PrimaryObject_Priority"),
                    new ColumnRenaming("ConventusUnit_OID","PrimaryObject_OID")
                });

            // Re-add primary keys and foreign keys
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangePrimaryObjectsPrioritized"), new List<string> { "DataExchange_OID", "PrimaryObject_Priority" });
            // PrimaryObject_OID is left out of this key, so each PrimaryObject_Priority value
            // occurs only once per data exchange.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangePrimaryObjectsPrioritized", primaryKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.CASCADE, ULForeignKeyAction.CASCADE, ForeignKeySetup.GetDefaultName("DataExchangePrimaryObjectsPrioritized", "DataExchange"), "DataExchange_OID", "DataExchange", "OID");

            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangePrimaryObjectsPrioritized", foreignKey);
        }
    }
}
