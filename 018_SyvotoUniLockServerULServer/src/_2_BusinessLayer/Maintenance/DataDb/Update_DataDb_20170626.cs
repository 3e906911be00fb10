/*
 * Creates three new tables in the data database through SchemaManipulator, targeting the
 * DatabaseType inherited from DataDbUpdate. The first two tables link rows to a DataExchange
 * record, and each gets a foreign key on DataExchange_OID to DataExchange.OID. That key is added
 * only after its table has been created, because the constraint needs the table and column to
 * exist. The third table, DataExchangeConventusUnits, is keyed on its own OID and gets no foreign
 * key. The local setup variables are reused for each table, since each setup is applied before it
 * is replaced.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170626 : DataDbUpdate
    {
        public override void Execute()
        {
            // All three columns pass false for the third argument, as key columns need. The unit
            // OID is outside the key, so within one exchange each priority holds exactly one unit
            // row.
            List<ColumnSetup> columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup("DataExchange_OID", ULDataType.Int, false),
                new ColumnSetup("ConventusUnit_Priority", ULDataType.Int, false),
                new ColumnSetup("ConventusUnit_OID", ULDataType.Int, false)
            };
            // The composite key is exchange plus priority. For example, exchange 5 can have
            // priorities 1 and 2, but a second row with exchange 5 and priority 1 is rejected.
            PrimaryKeySetup primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName("DataExchangeConventusSetups"), new List<string>
                {
                    "DataExchange_OID",
                    "ConventusUnit_Priority"
                });
            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeConventusSetups", columnSetups,
                primaryKeySetup);

            // Both the delete action and the update action are given CascadeDelete. Rows here are
            // then removed together with their DataExchange row.
            ForeignKeySetup foreignKeySetup = new ForeignKeySetup(
                deleteAction: ULForeignKeyAction.CascadeDelete,
                updateAction: ULForeignKeyAction.CascadeDelete,
                name: ForeignKeySetup.GetDefaultName(
                    "DataExchangeConventusSetups", "DataExchange"),
                columnName: "DataExchange_OID", referencedTableName: "DataExchange", referencedTableColumnName: "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeConventusSetups", foreignKeySetup);

            // Reassigning is safe here, because the first table and its foreign key have already
            // been applied.
            columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup("DataExchange_OID", ULDataType.Int, false),
                new ColumnSetup("ConventusUnit_OID", ULDataType.Int, false),
                new ColumnSetup("PersonGroup_Priority", ULDataType.Int, false),
                new ColumnSetup("PersonGroup_OID", ULDataType.Int, false)
            };
            // The key includes the unit OID, so group priorities are counted separately for each
            // unit within an exchange. For example, units 3 and 4 of one exchange can both have a
            // priority 1.
            primaryKeySetup = new PrimaryKeySetup(
                PrimaryKeySetup.GetDefaultName("DataExchangeConventusPersonGroups"), new List<string>
                {
                    "DataExchange_OID",
                    "ConventusUnit_OID",
                    "PersonGroup_Priority"
                });
            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeConventusPersonGroups", columnSetups,
                primaryKeySetup);

            foreignKeySetup = new ForeignKeySetup(
                deleteAction: ULForeignKeyAction.CascadeDelete,
                updateAction: ULForeignKeyAction.CascadeDelete,
                name: ForeignKeySetup.GetDefaultName(
                    "DataExchangeConventusPersonGroups", "DataExchange"),
                columnName: "DataExchange_OID", referencedTableName: "DataExchange", referencedTableColumnName: "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeConventusPersonGroups", foreignKeySetup);

            // OID is the only column given an explicit false. The others use the constructor
            // without that argument.
            columnSetups = new List<ColumnSetup>
            {
                new ColumnSetup("OID", ULDataType.Int, false),
                new ColumnSetup("Navn", ULDataType.NVarChar(50)),
                new ColumnSetup("ID", ULDataType.Int),
                new ColumnSetup("Oprettet", ULDataType.DateTime),
                new ColumnSetup("Aendret", ULDataType.DateTime)
            };
            // This overload takes a single column name instead of a list.
            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeConventusUnits"),
                "OID");
            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeConventusUnits", columnSetups,
                primaryKeySetup);
        }
    }
}
