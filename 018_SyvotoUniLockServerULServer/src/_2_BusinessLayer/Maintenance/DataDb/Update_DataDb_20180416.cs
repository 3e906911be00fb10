/*
 * Replaces the GeneralElement column NummerValue with a non-null BigInt NumberValue defaulting to
 * 0, carrying each row's old value across. The rows are loaded into memory and deleted. The old
 * column is then dropped and the new one added. Each row is then rebuilt against the new schema
 * and saved. All of this runs only while NumberValue is absent, which also keeps it from repeating
 * after success.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180416 : DataDbUpdate
  {

    public override void Execute()
    {
      if (!SchemaManipulator.ExistingColumn(DatabaseType, "GeneralElement", "NumberValue"))
      {
        IRawBaseTypeObjects rettigheder;


        RawDataLayerWrapped.LoadBaseTypeObjects(out rettigheder, 54, DatabaseType, "GeneralElement");

        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "GeneralElement", string.Empty);

        SchemaManipulator.DropColumns(DatabaseType, "GeneralElement", "NummerValue");
        SchemaManipulator.AddColumns(
          DatabaseType,
          "GeneralElement",
          new ColumnSetup("NumberValue", ULDataType.BigInt, false, false, "0"));

        List<string> schema;
        RawDataLayerWrapped.GetSchema(out schema, DatabaseType, "GeneralElement");
        
        foreach (var rettighed in rettigheder)
        {
          RawBaseTypeObject newRettigheder = new RawBaseTypeObject(54, schema);
          foreach (var kvp in rettighed)
          {
            // The old key is renamed on copy, and every other key is copied as is; for example, a
            // row with NummerValue 12 is saved with NumberValue 12.
            if (kvp.Key == "NummerValue")
            {
              newRettigheder["NumberValue"] = kvp.Value;
            }
            else
            {
              newRettigheder[kvp.Key] = kvp.Value;
            }
          }
          
          RawDataLayerWrapped.SaveBaseTypeObject(newRettigheder, DatabaseType, "GeneralElement");
        }
      }
    }
  }
}
