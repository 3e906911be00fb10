/*
 * Adds a non-unique Person_OID index to EffektiveAdgangsRettigheder and another to Stamdata. Each
 * index takes the default name for its table and column; no columns or data change.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20161220 : DataDbUpdate
    {
        public override void Execute()
        {
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName("EffektiveAdgangsRettigheder", "Person_OID"),
                ULIndexKeyType.NonUnique, "Person_OID");
            SchemaManipulator.AddIndexes(DatabaseType, "EffektiveAdgangsRettigheder", new[] { index });
            index = new IndexSetup(IndexSetup.GetDefaultName("Stamdata", "Person_OID"), ULIndexKeyType.NonUnique,
                "Person_OID");
            SchemaManipulator.AddIndexes(DatabaseType, "Stamdata", new[] { index });
        }
    }
}
