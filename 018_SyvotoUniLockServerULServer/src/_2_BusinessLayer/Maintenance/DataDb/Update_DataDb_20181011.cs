using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181011 : DataDbUpdate
    {
        public override void Execute()
        {
            // For each owner and control point pair of one Type (person or group right) only the
            // row with the highest OID is kept. This must run before the split into new tables,
            // whose primary keys forbid duplicate pairs; person and group rights go to different
            // tables, so a person and a group sharing an OID keep both rights.
            string query = $@"DELETE FROM [AdgangsRettigheder] WHERE OID NOT IN (SELECT MAX(OID) FROM [AdgangsRettigheder] GROUP BY [PersonGruppe_OID], [KPunkt_OID], [Type])";
            
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);
        }
    }
}
