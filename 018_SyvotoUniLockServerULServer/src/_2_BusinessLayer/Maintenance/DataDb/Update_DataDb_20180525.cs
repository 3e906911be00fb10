/*
 * Adds a non-unique, non-clustered index on KPunkt_OID to EffektiveAdgangsRettigheder. The index
 * is created only when none by that name exists, so a second run leaves the table as it is.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180525 : DataDbUpdate

    {
        public override void Execute()
        {
            if (!SchemaManipulator.ExistingIndex(DatabaseType, "EffektiveAdgangsRettigheder", "IX_EffektiveAdgangsRettighederKPunkter"))
            {
                SchemaManipulator.AddIndexes(DatabaseType, "EffektiveAdgangsRettigheder", new IndexSetup("IX_EffektiveAdgangsRettighederKPunkter", ULIndexKeyType.NonUniqueNonClusteredKey, "KPunkt_OID"));
            }
        }
    }
}
