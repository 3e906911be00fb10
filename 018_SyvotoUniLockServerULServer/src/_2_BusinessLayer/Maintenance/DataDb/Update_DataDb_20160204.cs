/*
 * Drops the IPAccessCode column from the ModemOpsaetninger table as this data database update's
 * only step.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20160204 : DataDbUpdate
  {
    public override void Execute()
    {
      SchemaManipulator.DropColumns(this.DatabaseType, "ModemOpsaetninger", "IPAccessCode");
    }
  }
}
