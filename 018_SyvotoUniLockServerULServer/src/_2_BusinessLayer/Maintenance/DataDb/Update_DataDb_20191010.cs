/*
 * Renames the operator group stored as '<Administrators>' to 'Administratoer' with one SQL
 * statement, touching only rows whose GroupType is 1.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20191010 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "UPDATE OperatorGroups SET Name = 'Administratoer' WHERE Name = '<Administrators>' AND GroupType = 1");
        }
    }
}
