/*
 * Creates a PrintSetup table and a PrintSetupItems child table that holds its ordered items. A
 * non-unique index on PcName, OperatorOid and WindowNumber covers PrintSetup. Items are keyed by
 * the owning OID, an ItemId and an ItemOrder, and they point back to PrintSetup through a foreign
 * key. PrintSetup has to be created first because the child table's foreign key refers to it.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20160510 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columnSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null),
                new ColumnSetup("PcName", ULDataType.NVarChar(50), false, false, null),
                new ColumnSetup("OperatorOid", ULDataType.Int, false, false, null),
                new ColumnSetup("WindowNumber", ULDataType.Int, true, false, null),
            };
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("PrintSetup"), "OID");
            SchemaManipulator.CreateTable(DatabaseType, "PrintSetup", columnSetups, primaryKey);
            // The index is non-unique, so several PrintSetup rows may share the same PcName,
            // OperatorOid and WindowNumber combination.
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName("PrintSetup", "POW"), ULIndexKeyType.NonUnique, new[]
                {
                    "PcName",
                    "OperatorOid",
                    "WindowNumber"
                });
            SchemaManipulator.AddIndexes(DatabaseType, "PrintSetup", index);
            
            // ItemOrder is the only column whose fifth argument is not null; it passes the string
            // "0". TextValue uses the shorter three-argument form with NVarCharMax.
            columnSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null),
                new ColumnSetup("ItemId", ULDataType.Int, false, false, null),
                new ColumnSetup("ItemOrder", ULDataType.Int, false, false, "0"),
                new ColumnSetup("Description", ULDataType.NVarChar(50), true, false, null),
                new ColumnSetup("ValidFields", ULDataType.Int, false, false, null),
                new ColumnSetup("BoolValue", ULDataType.Bit, true, false, null),
                new ColumnSetup("NumberValue", ULDataType.Int, true, false, null),
                new ColumnSetup("TextValue", ULDataType.NVarCharMax, true),
            };
            // Including ItemOrder in the key lets one PrintSetup OID hold the same ItemId several
            // times, as long as each entry has a different order number.
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("PrintSetupItems"), new List<string>
            {
                "OID",
                "ItemId",
                "ItemOrder",
            });
            // This foreign key goes straight into CreateTable rather than into a later
            // AddForeignKeys call. It names only the local OID column and the PrintSetup table,
            // with no referenced column.
            ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.NoAction,
                ForeignKeySetup.GetDefaultName("PrintSetupItems", "PrintSetup"),
                "OID", "PrintSetup");
            SchemaManipulator.CreateTable(DatabaseType, "PrintSetupItems", columnSetups, primaryKey, foreignKey);
        }
    }
}
