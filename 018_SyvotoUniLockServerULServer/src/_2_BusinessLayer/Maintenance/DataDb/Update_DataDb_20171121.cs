/*
 * Adds a nullable Area_OID column to AlarmSetup and links it by foreign key to Area.OID; when the
 * column already exists nothing is done, so running the step again leaves the schema unchanged.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20171121 : DataDbUpdate
  {
    public override void Execute()
    {
      if (!SchemaManipulator.ExistingColumn(DatabaseType, "AlarmSetup", "Area_OID"))
      {
        var newColumn = new ColumnSetup("Area_OID", ULDataType.Int, true);
        SchemaManipulator.AddColumns(DatabaseType, "AlarmSetup", newColumn);

        // The foreign key is added after the column because it names Area_OID as its source
        // column.
        var newFKSetup = new ForeignKeySetup(ULForeignKeyAction.SetDefault, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("AlarmSetup", "Area"), "Area_OID", "Area", "OID");
        SchemaManipulator.AddForeignKeys(DatabaseType, "AlarmSetup", newFKSetup);
      }
    }
  }
}
