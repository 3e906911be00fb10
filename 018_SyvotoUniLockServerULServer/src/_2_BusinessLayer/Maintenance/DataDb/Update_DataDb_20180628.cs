/*
 * Adds a non-unique, non-clustered index on ExceptionList.Identification, the column added by
 * Update_DataDb_20180606, under the default index name.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180628 : DataDbUpdate

    {
        public override void Execute()
        {
            SchemaManipulator.AddIndexes(DatabaseType, "ExceptionList", new IndexSetup(IndexSetup.GetDefaultName("ExceptionList", false), ULIndexKeyType.NonUniqueNonClusteredKey, "Identification"));
        }
    }
}
