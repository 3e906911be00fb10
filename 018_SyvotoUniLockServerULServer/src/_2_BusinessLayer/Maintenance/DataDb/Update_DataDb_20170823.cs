/*
 * Adds the DataExchangeWinkasResources table, with an integer OID key column and four further
 * columns: Navn, ID, Oprettet and Aendret.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20170823 : DataDbUpdate
    {
        public override void Execute()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID",ULDataType.Int),
                new ColumnSetup("Navn",ULDataType.NVarChar(50), true),
                new ColumnSetup("ID",ULDataType.Int, true),
                new ColumnSetup("Oprettet",ULDataType.DateTime, true),
                new ColumnSetup("Aendret",ULDataType.DateTime, true),
            };
            // OID alone forms the primary key and is the only column without the third true
            // argument. The key is named by GetDefaultName from the table name.
            var primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeWinkasResources"), "OID");

            SchemaManipulator.CreateTable(DatabaseType, "DataExchangeWinkasResources", columns, primaryKey);
        }
    }
}
