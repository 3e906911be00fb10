/*
 * Renames GeneralElement rows whose Description is WebAPISetupSpecificPort to
 * WebAPISetupStartServer with one UPDATE. Other rows are untouched.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190528 : DataDbUpdate
    {
        public override void Execute()
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, $@"Update GeneralElement Set Description = 'WebAPISetupStartServer' where Description = 'WebAPISetupSpecificPort'");
        }
    }
}
