/*
 * Rebuilds the primary key of DataExchangeItems so it includes a new PrimaryObject_OID column. It
 * drops the existing primary key and the foreign key to DataExchange, adds the BIGINT column, then
 * adds the four-column key and restores the cascading foreign key under the same default name.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180802 : DataDbUpdate
    {
        public override void Execute()
        {
            // drop.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExchangeItems");
            SchemaManipulator.DropForeignKeys(DatabaseType, "DataExchangeItems", new[] { ForeignKeySetup.GetDefaultName("DataExchangeItems", "DataExchange") });

            // create.
            ColumnSetup columnPrimaryObjectSetup = new ColumnSetup("PrimaryObject_OID", ULDataType.BigInt, false, false, $"{(long)0}");
            // The default of 0 gives every existing row a value, which the column needs before it
            // can join the primary key. Existing items whose other three key columns repeat would
            // break the new key.
            SchemaManipulator.AddColumns(DatabaseType, "DataExchangeItems", columnPrimaryObjectSetup);
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeItems"), new List<String> { "ItemID", "DataExchange_OID", "PrimaryObject_OID", "ItemOrder" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExchangeItems", primaryKeySetup);
            // The foreign key is added back with Cascade on both actions, referencing
            // DataExchange.OID.
            var foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("DataExchangeItems", "DataExchange"), "DataExchange_OID", "DataExchange", new List<string> { "OID" });
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeItems", foreignKeySetup);
        }
    }
}
