/*
 * Widens the Username and Password columns of PollerUserAccount to NVARCHAR(250) with two ALTER
 * statements, run in order.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190520 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, @"ALTER TABLE [PollerUserAccount] ALTER COLUMN [Username] NVARCHAR(250)");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, @"ALTER TABLE [PollerUserAccount] ALTER COLUMN [Password] NVARCHAR(250)");
        }
    }
}
