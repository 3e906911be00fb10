/*
 * Replaces the Lister table with a Gateway_OID column on KPunkter. First, Lister rows are deleted
 * when their Element_OID has no KPunkter row or their ListeID has no Gateways row. Then, only when
 * the column is missing, it is added, filled from Lister, altered, indexed and tied to
 * Gateways.OID by a foreign key, and Lister is dropped.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190617 : DataDbUpdate
    {
        public override void Execute()
        {
            string query = "DELETE FROM Lister WHERE NOT EXISTS (SELECT OID FROM KPunkter WHERE KPunkter.OID = Lister.Element_OID)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            // After both deletes, every remaining ListeID matches a Gateways OID, so the copied
            // values satisfy the foreign key added below.
            query = "DELETE FROM Lister WHERE NOT EXISTS (SELECT OID FROM Gateways WHERE Gateways.OID = Lister.ListeID )";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            if (!SchemaManipulator.ExistingColumn(DatabaseType, "KPunkter", "Gateway_OID"))
            {
                //Access point
                var colSetup = new ColumnSetup("Gateway_OID", ULDataType.Int, true);
                SchemaManipulator.AddColumns(DatabaseType, "KPunkter", colSetup);

                // A KPunkter row with no Lister row is not updated and gets no value. When one
                // element has several Lister rows, SQL Server uses one of them in no defined
                // order.
                query = "update KPunkter set Gateway_OID = list.ListeID from (select * from Lister) list where KPunkter.OID = list.Element_OID";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

                var colAlter = new ColumnAlter("Gateway_OID", false);
                SchemaManipulator.AlterColumns(DatabaseType, "KPunkter", colAlter);

                var index = new IndexSetup(IndexSetup.GetDefaultName("KPunkter", "Gateway_OID", false), ULIndexKeyType.Normal, "Gateway_OID", null, false);
                SchemaManipulator.AddIndexes(DatabaseType, "KPunkter", index);

                var fk = new ForeignKeySetup(ULForeignKeyAction.DoNothing, ULForeignKeyAction.DoNothing, ForeignKeySetup.GetDefaultName("KPunkter", "Gateways"), "Gateway_OID", "Gateways", "OID");
                SchemaManipulator.AddForeignKeys(DatabaseType, "KPunkter", fk);

                SchemaManipulator.DropTable(DatabaseType, "Lister");
            }
        }
    }
}
