/*
 * Drops the foreign key FK_Security_V2_Lokaliteter from the Security_V2 table as this data
 * database update's only step.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20160216 : DataDbUpdate
  {
    public override void Execute()
    {
      SchemaManipulator.DropForeignKeys(
        this.DatabaseType, 
        "Security_V2", "FK_Security_V2_Lokaliteter");
    }
  }
}
