/*
 * Moves the poller status fields out of MachineInfo into a new PollerStatus table. The table is
 * created first, and then each MachineInfo row's five status values are copied into a new
 * PollerStatus row. Only after that are the five columns dropped from MachineInfo, and this order
 * is what keeps their values from being lost. No existence check guards the creation.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180420 : DataDbUpdate
  {
    public override void Execute()
    {
      List<ColumnSetup> columns = new List<ColumnSetup>()
      {
        new ColumnSetup("LastStartedMachineName", ULDataType.NVarChar(50), true),
        new ColumnSetup("CurrentMachineName",     ULDataType.NVarChar(50), true),
        new ColumnSetup("StatusNumber",           ULDataType.TinyInt, true),
        new ColumnSetup("PollingActive",          ULDataType.Bit, true),
        new ColumnSetup("UserPollingActive",      ULDataType.Bit, true),
      };


      // The table is created without a primary key, through the overload that takes only columns.
      SchemaManipulator.CreateTable(DatabaseType, "PollerStatus", columns);
      IRawBaseTypeObjects infos;
      RawDataLayerWrapped.LoadBaseTypeObjects(out infos, 53, DatabaseType, "MachineInfo");

      List<string> schema;
      // The schema is read after creation so the rebuilt objects match PollerStatus's columns.
      RawDataLayerWrapped.GetSchema(out schema, DatabaseType, "PollerStatus");
      foreach (var info in infos)
      {
        RawBaseTypeObject obj = new RawBaseTypeObject(338, schema)
        {          
          ["LastStartedMachineName"] = info["LastStartedMachineName"],
          ["CurrentMachineName"]     = info["CurrentMachineName"],
          ["StatusNumber"]           = info["StatusNumber"],
          ["PollingActive"]          = info["PollingActive"],
          ["UserPollingActive"]      = info["UserPollingActive"],
        };

        RawDataLayerWrapped.SaveBaseTypeObject(obj, DatabaseType, "PollerStatus");
      }

      string[] columnsToRemove = new string[]
      {
        "LastStartedMachineName",
        "CurrentMachineName",
        "StatusNumber",
        "PollingActive",
        "UserPollingActive",
      };

      // The drop must follow the loop, which copies these columns' values out of the loaded
      // MachineInfo rows.
      SchemaManipulator.DropColumns(DatabaseType, "MachineInfo", columnsToRemove);
    }
  }
}
