/*
 * Drops the index PK_EffektiveAdgangsRettigheder from EffektiveAdgangsRettigheder. It checks first
 * that the index exists, so a database without it passes through unchanged.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180523 : DataDbUpdate

    {
        public override void Execute()
        {
           if (SchemaManipulator.ExistingIndex(DatabaseType, "EffektiveAdgangsRettigheder", "PK_EffektiveAdgangsRettigheder"))
            {
                SchemaManipulator.DropIndexes(DatabaseType, "EffektiveAdgangsRettigheder", new string[] { "PK_EffektiveAdgangsRettigheder" });
            }
        }
    }
}
