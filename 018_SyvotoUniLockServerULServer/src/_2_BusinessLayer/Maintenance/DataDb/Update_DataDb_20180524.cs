/*
 * Drops IX_EffektiveAdgangsRettigheder from EffektiveAdgangsRettigheder only if it exists, so
 * running against a database that lacks it makes no change.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180524 : DataDbUpdate

    {
        public override void Execute()
        {
             if (SchemaManipulator.ExistingIndex(DatabaseType, "EffektiveAdgangsRettigheder", "IX_EffektiveAdgangsRettigheder"))
            {
                SchemaManipulator.DropIndexes(DatabaseType, "EffektiveAdgangsRettigheder", new string[] { "IX_EffektiveAdgangsRettigheder" });
            }
        }
    }
}
