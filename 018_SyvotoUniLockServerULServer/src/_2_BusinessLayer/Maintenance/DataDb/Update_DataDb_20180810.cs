/*
 * Deletes every AdgangsRettigheder row whose PersonGruppe_OID is 0, in a single SQL statement and
 * whatever the row's Type.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180810 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "DELETE FROM AdgangsRettigheder WHERE PersonGruppe_OID = 0");
        }
    }
}
