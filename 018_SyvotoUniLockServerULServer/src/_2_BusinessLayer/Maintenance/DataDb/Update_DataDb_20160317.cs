/*
 * Adds two tables to the data database. The first is a link table keyed by three integer OID
 * columns, with the first column referencing the DataExchange table. The second is a resources
 * table with an OID key plus Navn, Oprettet, Aendret and GUID columns. Execute runs each step
 * through SchemaManipulator, passing the DatabaseType it inherits from DataDbUpdate.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20160317 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columnSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("DataExchange_OID", ULDataType.Int, false, false, null),
                new ColumnSetup("MicrosoftExchangeResource_OID", ULDataType.Int, false, false, null),
                new ColumnSetup("SharedExceptionPeriod_OID", ULDataType.Int, false, false, null),
                new ColumnSetup("PreTime", ULDataType.DateTime, true, false, null),
                new ColumnSetup("PostTime", ULDataType.DateTime, true, false, null),
            };
            // The composite key makes each combination of DataExchange_OID,
            // MicrosoftExchangeResource_OID and SharedExceptionPeriod_OID unique, so the same
            // exchange and resource pair can appear again only with a different
            // SharedExceptionPeriod_OID.
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeMicrosoftExchangeSetups"), new List<string>
            {
                "DataExchange_OID",
                "MicrosoftExchangeResource_OID",
                "SharedExceptionPeriod_OID",
            });
            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeMicrosoftExchangeSetups", columnSetups, primaryKey);

            // The foreign key is added after CreateTable because the table must exist first.
            // Update and delete actions are both NoAction, so changes to DataExchange rows are not
            // carried into this table. Only DataExchange_OID gets a constraint here; the other two
            // OID columns are not tied to any table.
            ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.NoAction,
                ForeignKeySetup.GetDefaultName("DataExchangeMicrosoftExchangeSetups", "DataExchange"),
                "DataExchange_OID", "DataExchange", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "DataExchangeMicrosoftExchangeSetups", new[] { foreignKey });

            columnSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null),
                new ColumnSetup("Navn", ULDataType.NVarChar(50), true, false, null),
                new ColumnSetup("Oprettet", ULDataType.DateTime, true, false, null),
                new ColumnSetup("Aendret", ULDataType.DateTime, true, false, null),
                new ColumnSetup("GUID", ULDataType.NVarChar(50), true, false, null),
            };
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("MicrosoftExchangeResources"), "OID");
            SchemaManipulator.CreateTable(DatabaseType, "MicrosoftExchangeResources", columnSetups, primaryKey);
        }
    }
}
