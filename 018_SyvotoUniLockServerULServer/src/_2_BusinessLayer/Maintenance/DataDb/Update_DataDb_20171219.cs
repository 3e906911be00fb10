/*
 * Adds a nullable Bit column MaximumStayTimeInAreaView to the Area table if it is not already
 * present, so a second run changes nothing.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20171219 : DataDbUpdate
  {
    public override void Execute()
    {
      if (!SchemaManipulator.ExistingColumn(DatabaseType, "Area", "MaximumStayTimeInAreaView"))
      {
        SchemaManipulator.AddColumns(DatabaseType, "Area"
          , new ColumnSetup("MaximumStayTimeInAreaView", ULDataType.Bit, true));
      }
    }
  }
}
