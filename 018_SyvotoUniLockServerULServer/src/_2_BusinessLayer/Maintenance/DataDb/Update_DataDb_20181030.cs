/*
 * Changes the OperatorCreator column of Personer to BIGINT through a raw ALTER TABLE statement run
 * by SchemaManipulator.ExecuteNonQuery.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181030 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE Personer ALTER COLUMN OperatorCreator BIGINT;");
        }
    }
}
