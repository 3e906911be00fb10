/*
 * Adds two export tables. DataExport is keyed on OID. DataExportItems has rows tied to a
 * DataExport row through a foreign key on OID. Execute reuses the columns and pk locals for both
 * tables, so each list is rebuilt before its own CreateTable call.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20120821 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("ChannelActive", ULDataType.Bit, false, false, null, null),
                new ColumnSetup("ExportType", ULDataType.Int, false, false, null, null),
                new ColumnSetup("OutputFormat", ULDataType.Int, true, false, null, null),
                new ColumnSetup("Destination", ULDataType.NVarChar(100), true, false, null, null)
            };

            // DataExport must exist before the foreign key on DataExportItems below can refer to
            // it.
            PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExport"), "OID");
            SchemaManipulator.CreateTable(DatabaseType, "DataExport", columns, pk);

            columns = new List<ColumnSetup>
            {
                new ColumnSetup("ItemID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("Description", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("ValidFields", ULDataType.Int, false, false, null, null),
                new ColumnSetup("TextValue", ULDataType.NVarCharMax, true, false, null, null),
                new ColumnSetup("NumberValue", ULDataType.Int, true, false, null, null),
                new ColumnSetup("BoolValue", ULDataType.Bit, true, false, null, null),
                new ColumnSetup("DateTimeValue", ULDataType.DateTime, true, false, null, null )
            };


            // The key spans ItemID and OID, so item numbers only have to be distinct within one
            // export. For example, (1, 5) and (1, 6) can both exist, while a second (1, 5) is a
            // duplicate.
            pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExportItems"), new List<string>() {"ItemID", "OID" });
            // Links DataExportItems.OID to DataExport, with Cascade passed for both foreign-key
            // actions.
            ForeignKeySetup fk = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, "FK_DataExportItems", "OID", "DataExport");
            SchemaManipulator.CreateTable(DatabaseType, "DataExportItems", columns, pk, fk);
        }
    }
}
