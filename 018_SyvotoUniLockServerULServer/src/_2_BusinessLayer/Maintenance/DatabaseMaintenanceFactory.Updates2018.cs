/*
 * Holds schema and data steps used by database maintenance. One step creates a user-settings
 * elements table keyed by operator settings id, object name and value name. Another step adds a
 * unique GUID column to a table when that column is missing. The remaining steps merge four
 * per-source external resource tables into one: create the new table, load the old rows, save them
 * into the new table while recording old-to-new oids, rewrite the primary object rows to the new
 * oids, and drop the old tables. That order is required, because each step uses the output of the
 * one before and the drop destroys the source rows.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal partial class DatabaseMaintenanceFactory : DatabaseMaintenanceBase, IDatabaseMaintenanceFactory
    {
        #region Methods

        #region Common

        /// <summary>
        /// Loads the user settings maintenance scripts.
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dataType"></param>
        /// <param name="tableName"></param>
        private void CreateUserSettingsElementsTable(DatabaseType dbType, ULDataType dataType, string tableName)
        {
            // The Value column takes its type from the caller, so the same method creates element
            // tables that differ only in the type of value they store.
            var columns = new List<ColumnSetup>
            {
                new ColumnSetup("OperatorSettingsId", ULDataType.BigInt, false),
                new ColumnSetup("ObjectName", ULDataType.NVarChar(50), false),
                new ColumnSetup("ValueName", ULDataType.NVarChar(50), false),
                new ColumnSetup("Value", dataType, false)
            };

            SchemaManipulator.CreateTable(dbType, tableName, columns);
            // The primary key is the triple of settings id, object name and value name, so each
            // value name can occur only once per object and per operator settings row.
            var PK = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(tableName), new List<string> { "OperatorSettingsId", "ObjectName", "ValueName" });
            SchemaManipulator.AddPrimaryKey(dbType, tableName, PK);
            // Cascade on both delete and update means that removing or re-keying an
            // OperatorSettings row removes or re-keys its element rows as well. The table must
            // already exist, which is why this comes after CreateTable.
            var FK = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName(tableName, "OperatorSettings"), "OperatorSettingsId", "OperatorSettings", "Id");
            SchemaManipulator.AddForeignKeys(dbType, tableName, FK);
        }

        #endregion Common

        #region 20180615

        /// <summary>
        /// create DataExchangeExternalResources table
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="columnOid"></param>
        /// <param name="columnResourceType"></param>
        /// <param name="columnResourceId"></param>
        /// <param name="columnName"></param>
        /// <param name="columnCreated"></param>
        /// <param name="columnChanged"></param>
        /// <param name="tableDataExchangeExternalResources"></param>
        private void MaintainDataDB_20180615_CreateExternalResourcesTable(DatabaseType dbType, string columnOid, string columnResourceType, string columnResourceId, string columnName, string columnCreated, string columnChanged, string tableDataExchangeExternalResources)
        {
            // The Oid column is a non-null int and becomes the key of the merged table. ResourceId
            // is unlimited text so that it can hold both GUID strings and numeric ids.
            var columns = new List<ColumnSetup>
            {
                new ColumnSetup(columnOid, ULDataType.Int, false),
                new ColumnSetup(columnResourceType, ULDataType.Int, false),
                new ColumnSetup(columnResourceId, ULDataType.NVarCharMax, false),
                new ColumnSetup(columnName, ULDataType.NVarChar(50), true),
                new ColumnSetup(columnCreated, ULDataType.DateTime, true),
                new ColumnSetup(columnChanged, ULDataType.DateTime, true)
            };
            var PK = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(tableDataExchangeExternalResources), columnOid);
            SchemaManipulator.CreateTable(dbType, tableDataExchangeExternalResources, columns, PK);
        }

        /// <summary>
        /// load old external resources
        /// </summary>
        /// <param name="rawExternalResources"></param>
        /// <param name="dbType"></param>
        /// <param name="tableDataExchangeMsExchangeResources"></param>
        /// <param name="tableDataExchangeConventusUnits"></param>
        /// <param name="tableDataExchangeWinkasResources"></param>
        /// <param name="tableDataExchangeActiveDirectoryGroups"></param>
        /// <param name="columnOid"></param>
        private void MaintainDataDB_20180615_LoadExternalResources(out Dictionary<int, IRawBaseTypeObjects> rawExternalResources, DatabaseType dbType, string tableDataExchangeMsExchangeResources, string tableDataExchangeConventusUnits, string tableDataExchangeWinkasResources, string tableDataExchangeActiveDirectoryGroups, string columnOid)
        {
            // Each old table is loaded under its own object type, with columnOid passed as the oid
            // column, so the four results keep their source apart.
            IRawBaseTypeObjects exchange;
            RawDataLayerWrapped.LoadBaseTypeObjects(out exchange, (uint)ObjectType.ExternalObjects_Exchange, dbType, tableDataExchangeMsExchangeResources, null, columnOid);
            IRawBaseTypeObjects virkstedsId;
            RawDataLayerWrapped.LoadBaseTypeObjects(out virkstedsId, (uint)ObjectType.ExternalObjects_Conventus_VirkstedsId, dbType, tableDataExchangeConventusUnits, null, columnOid);
            IRawBaseTypeObjects winkas;
            RawDataLayerWrapped.LoadBaseTypeObjects(out winkas, (uint)ObjectType.ExternalObjects_WinkasSchoolId, dbType, tableDataExchangeWinkasResources, null, columnOid);
            IRawBaseTypeObjects adGroup;
            RawDataLayerWrapped.LoadBaseTypeObjects(out adGroup, (uint)ObjectType.ExternalObjects_ActiveDirectory, dbType, tableDataExchangeActiveDirectoryGroups, null, columnOid);

            // The keys are ExternalObjectType values cast to int. SaveExternalResources writes
            // them into the resource type column and switches on them to choose the id column.
            rawExternalResources = new Dictionary<int, IRawBaseTypeObjects>
            {
                {(int)ExternalObjectType.MsExchange , exchange},
                {(int)ExternalObjectType.ConventusVirkstedsId, virkstedsId},
                {(int)ExternalObjectType.WinkasSchoolId, winkas},
                {(int)ExternalObjectType.ActiveDirectory, adGroup }
            };
        }

        /// <summary>
        /// save new external resources and return a dictionary of old and new ids
        /// </summary>
        /// <param name="oidsOldNew"></param>
        /// <param name="dbType"></param>
        /// <param name="rawExternalResources"></param>
        /// <param name="tableDataExchangeExternalResources"></param>
        /// <param name="columnName"></param>
        /// <param name="columnCreated"></param>
        /// <param name="columnChanged"></param>
        /// <param name="columnResourceType"></param>
        /// <param name="columnResourceId"></param>
        /// <param name="columnOid"></param>
        private void MaintainDataDB_20180615_SaveExternalResources(out Dictionary<long, long> oidsOldNew, DatabaseType dbType, Dictionary<int, IRawBaseTypeObjects> rawExternalResources, string tableDataExchangeExternalResources, string columnName, string columnCreated, string columnChanged, string columnResourceType, string columnResourceId, string columnOid)
        {
            List<string> schema;
            // The schema of the new table is read once so that every new raw object is created
            // with that table's columns.
            RawDataLayerWrapped.GetSchema(out schema, dbType, tableDataExchangeExternalResources);

            oidsOldNew = new Dictionary<long, long>();
            foreach (KeyValuePair<int, IRawBaseTypeObjects> items in rawExternalResources)
            {
                foreach (IRawBaseTypeObject item in items.Value)
                {
                    // default(uint) is 0, so the object type is just ExternalObjects.
                    IRawBaseTypeObject newObj = new RawBaseTypeObject(default(uint) + (uint)ObjectType.ExternalObjects, schema);
                    var newValues = (IDictionary<string, object>)newObj;
                    newValues[columnName] = item[columnName];
                    newValues[columnCreated] = item[columnCreated];
                    newValues[columnChanged] = item[columnChanged];
                    newValues[columnResourceType] = items.Key;
                    // Exchange and Active Directory rows take their resource id from the GUID
                    // column, while Conventus and Winkas rows take it from the ID column. Any
                    // other key leaves ResourceId unset, but the four keys from
                    // LoadExternalResources all have a case.
                    switch (items.Key)
                    {
                        case (int)ExternalObjectType.MsExchange:
                        case (int)ExternalObjectType.ActiveDirectory:
                            newValues[columnResourceId] = item["GUID"];
                            break;

                        case (int)ExternalObjectType.ConventusVirkstedsId:
                        case (int)ExternalObjectType.WinkasSchoolId:
                            newValues[columnResourceId] = item["ID"];
                            break;

                        default:
                            break;
                    }
                    RawDataLayerWrapped.SaveBaseTypeObject(newObj, dbType, tableDataExchangeExternalResources);
                    // The new oid is read from newObj after the save. If either the old or the new
                    // oid does not parse as a long, no pair is recorded for that row.
                    if (long.TryParse(item[columnOid].ToString(), out long oldOid) && long.TryParse(newObj[columnOid].ToString(), out long newOid))
                    {
                        // Old oids from different source tables share one map, so equal values
                        // overwrite each other. If Exchange oid 5 becomes 12 and Winkas oid 5
                        // later becomes 17, the map holds 5 to 17.
                        oidsOldNew[oldOid] = newOid;
                    }
                }
            }
        }

        /// <summary>
        /// save the data exchange primary objects with the new external oids
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="oidsOldNew"></param>
        /// <param name="rawDataExchangePrimaryObjects"></param>
        /// <param name="tableDataExchangePrimaryObjects"></param>
        /// <param name="columnPrimaryObjectOid"></param>
        private void MaintainDataDB_20180615_SaveObjects(DatabaseType dbType, Dictionary<long, long> oidsOldNew, IRawBaseTypeObjects rawDataExchangePrimaryObjects, string tableDataExchangePrimaryObjects, string columnPrimaryObjectOid)
        {
            // The rows written back below come only from rawDataExchangePrimaryObjects, so that
            // collection must be loaded before this method runs.
            RawDataLayerWrapped.DeleteBaseTypeObjects(dbType, tableDataExchangePrimaryObjects, string.Empty);
            foreach (IRawBaseTypeObject item in rawDataExchangePrimaryObjects)
            {
                // For example, a row whose external oid is 5, with the map holding 5 to 17, is
                // saved with 17 in that column.
                if (long.TryParse(item[columnPrimaryObjectOid].ToString(), out long oldExternalOid) && oidsOldNew.TryGetValue(oldExternalOid, out long newExternalOid))
                {
                    ((IDictionary<string, object>)item)[columnPrimaryObjectOid] = newExternalOid;
                }
                // Rows whose oid does not parse or has no mapping, for example one whose resource
                // row could not be parsed, are saved back unchanged.
                RawDataLayerWrapped.SaveBaseTypeObject(item, dbType, tableDataExchangePrimaryObjects);
            }
        }

        /// <summary>
        /// drop all old tables
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="tableDataExchangeMsExchangeResources"></param>
        /// <param name="tableDataExchangeConventusUnits"></param>
        /// <param name="tableDataExchangeWinkasResources"></param>
        /// <param name="tableDataExchangeActiveDirectoryGroups"></param>
        private void MaintainDataDB_20180615_DropOldTables(DatabaseType dbType, string tableDataExchangeMsExchangeResources, string tableDataExchangeConventusUnits, string tableDataExchangeWinkasResources, string tableDataExchangeActiveDirectoryGroups)
        {
            // Dropping the tables removes the only copy of the old rows, so this must run after
            // the resources have been loaded and saved into the merged table.
            SchemaManipulator.DropTable(dbType, tableDataExchangeMsExchangeResources);
            SchemaManipulator.DropTable(dbType, tableDataExchangeConventusUnits);
            SchemaManipulator.DropTable(dbType, tableDataExchangeWinkasResources);
            SchemaManipulator.DropTable(dbType, tableDataExchangeActiveDirectoryGroups);
        }

        /// <summary>
        /// Add Guid unique identifier to table if not exist
        /// </summary>
        /// <param name="objectType">The object type</param>
        /// <param name="dbtype">Database Type</param>
        /// <param name="tableName">Table Name in Database</param>
        /// <param name="columnName">ColumnName to add GUID field</param>
        private void MaintainDataDB_AddGuidUniqueIdentifierToTable(uint objectType, DatabaseType dbtype, string tableName, string columnName = "Guid")
        {
            // The existence check makes the step repeatable: a table that already has the column
            // is left untouched.
            if (!SchemaManipulator.ExistingColumn(dbtype, tableName, columnName))
            {
                // The column is non-null and defaults to NEWID(), so each row gets its own value.
                // The unique index added next depends on that.
                SchemaManipulator.AddColumns(dbtype, tableName, new ColumnSetup(columnName, ULDataType.UniqueIdentifier, false, defaultValue: "NEWID()"));
                var guidIndex = new IndexSetup(IndexSetup.GetDefaultName(tableName, columnName, false), ULIndexKeyType.Unique, new List<string> { columnName }, null, false);
                SchemaManipulator.AddIndexes(dbtype, tableName, guidIndex);
            }
        }

        #endregion 20180615

        #endregion Methods
    }
}
