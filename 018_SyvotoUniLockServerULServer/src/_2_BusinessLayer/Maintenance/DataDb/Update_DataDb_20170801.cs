/*
 * Renames DataExchangeItems.OID to DataExchange_OID and rebuilds the table's keys around the new
 * name. The steps must run in order: the primary key and the foreign key are dropped first,
 * because both use the column. Then the column is renamed, and both keys are recreated on
 * DataExchange_OID.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170801 : DataDbUpdate
    {
        public override void Execute()
        {
            //Drop/rename/create primary- and foreignkeys in table DataExchangeItems to be consistent with our core table naming (DataExchange_OID instead of OID)
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeItems");
            // The foreign key is found by its default name, so this works only if it was created
            // under that same generated name.
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeItems",
                ForeignKeySetup.GetDefaultName("DataExchangeItems", "DataExchange"));
            // The column is renamed only after the constraints that use it have been dropped.
            SchemaManipulator.RenameColumns(DatabaseType, "DataExchangeItems",
                new ColumnRenaming("OID", "DataExchange_OID"));

            // The recreated primary key spans three columns: ItemID, DataExchange_OID and
            // ItemOrder.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeItems"),
                new List<string> {"ItemID", "DataExchange_OID", "ItemOrder"});
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangeItems", primaryKeySetup);
            // The positional arguments are, in order: delete action, update action, name, local
            // column, referenced table, and the list of referenced columns. The key reuses the
            // same default name as the one just dropped.
            ForeignKeySetup foreignKeySetup = new ForeignKeySetup(
                ULForeignKeyAction.CascadeDelete,
                ULForeignKeyAction.CascadeDelete,
                ForeignKeySetup.GetDefaultName(
                    "DataExchangeItems", "DataExchange"),
                "DataExchange_OID", "DataExchange", new List<string> {"OID"});
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeItems", foreignKeySetup);
        }
    }
}
