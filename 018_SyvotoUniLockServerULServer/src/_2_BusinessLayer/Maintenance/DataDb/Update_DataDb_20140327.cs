/*
 * Adds an ItemOrder column to DataExportItems and rebuilds the primary key over ItemID, OID and
 * ItemOrder. The same ItemID and OID pair may then occur several times, as long as ItemOrder
 * differs.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;
using PrimaryKeySetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Dataeksportens items får et rækkefølgenummer. Derefter kommer primærnøglen til at bestå af tre felter
    /// </summary>
    internal class Update_DataDb_20140327 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // ItemOrder is created with false flags and a default of "0", so existing rows receive
            // 0 and the column holds a value before it joins the key.
            ColumnSetup colSetup = new ColumnSetup("ItemOrder", ULDataType.Int, false, false, "0");
            SchemaManipulator.AddColumns(DatabaseType, "DataExportItems", colSetup);

            // The old key must be dropped before the new one is added, because a table can carry
            // only one primary key.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "DataExportItems");

            // The key name comes from GetDefaultName, the same call used for the other tables, so
            // it matches the default name for DataExportItems.
            PrimaryKeySetup pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExportItems"), new List<string>() { "ItemID", "OID", "ItemOrder" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "DataExportItems", pkSetup);
        }
    }
}
