/*
 * Changes the schema for per-window operator settings. It drops VinduesPositioner and gives
 * ProgramOpsaetning a primary key on OID. It then creates OperatorSettings with a primary key on
 * Id, a unique index over (ProgramConfigurationOID, WindowNumber, InstanceId) and a foreign key to
 * ProgramOpsaetning.OID. Last, it calls the inherited CreateUserSettingsElementsTable six times,
 * once for each element value type. The steps run in the order the schema needs: the referenced
 * key, then the table, then its constraints.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180507 : DataDbUpdate

    {
        public override void Execute()
        {   //Dropping table.
            SchemaManipulator.DropTable(DatabaseType, "VinduesPositioner");

            // Create primary key.
            var program = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("ProgramOpsaetning"), new List<string> { "OID" });
            // A foreign key may only reference columns with a primary key or unique constraint, so
            // this must run before the foreign key is added further down.
            SchemaManipulator.AddPrimaryKey(DatabaseType, "ProgramOpsaetning", program);

            // Create table
            var columnsUserSettings = new List<ColumnSetup>
            {
                new ColumnSetup("Id",ULDataType.BigInt,false,true,null,null),
                new ColumnSetup("ProgramConfigurationOID",ULDataType.Int,false,false,null,null),
                new ColumnSetup("WindowNumber",ULDataType.BigInt,false,false,null,null),
                new ColumnSetup("InstanceId",ULDataType.BigInt,true,false,null,null),
            };

            SchemaManipulator.CreateTable(DatabaseType, "OperatorSettings", columnsUserSettings);
            // Create primary key.
            var ps1 = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorSettings"), new List<string> { "Id" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorSettings", ps1);

            // Create unique index.
            var ixcs2 = new IndexSetup(IndexSetup.GetDefaultName("OperatorSettings", false), ULIndexKeyType.UniqueNonClusteredKey, new List<string> { "ProgramConfigurationOID", "WindowNumber", "InstanceId" }, null, false);
            // With this index, a configuration can hold only one settings row for each window
            // number and instance id.
            SchemaManipulator.AddIndexes(DatabaseType, "OperatorSettings", ixcs2);

            // Create foreign keys.
            var fks1 = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorSettings", "ProgramOpsaetning"), "ProgramConfigurationOID", "ProgramOpsaetning", "OID");

            // Both actions are Cascade, so deleting or renumbering a ProgramOpsaetning row carries
            // through to its OperatorSettings rows.
            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorSettings", fks1);

            // The Oid and Long element tables share the BigInt value type and differ only by name.
            CreateUserSettingsElementsTable(ULDataType.BigInt, "OperatorSettingsOidElements");
            CreateUserSettingsElementsTable(ULDataType.BigInt, "OperatorSettingsLongElements");
            CreateUserSettingsElementsTable(ULDataType.Float, "OperatorSettingsDoubleElements");
            CreateUserSettingsElementsTable(ULDataType.NVarChar(4000), "OperatorSettingsStringElements");
            CreateUserSettingsElementsTable(ULDataType.Bit, "OperatorSettingsBoolElements");
            CreateUserSettingsElementsTable(ULDataType.DateTime, "OperatorSettingsDatetimeElements");
        }
    }
}
