/*
 * Adds one non-unique index on the Periode_OID column of the TidstabelUndtagelser table, using the
 * default index name for that table and column.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170420 : DataDbUpdate
    {
        public override void Execute()
        {
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName("TidstabelUndtagelser", "Periode_OID"),
                ULIndexKeyType.NonUnique, "Periode_OID");
            SchemaManipulator.AddIndexes(DatabaseType, "TidstabelUndtagelser", new[] { index });
        }
    }
}
