/*
 * Adds a non-null BigInt InstanceId column with default 0 to VinduesListe and VinduesPositioner,
 * each behind its own column-existence check. For each table the rows are loaded into memory and
 * deleted, and then the column is added. Each row is then rebuilt against the schema read after
 * the change and saved with InstanceId set to 0. VinduesPositioner also gets its primary key
 * rebuilt to include InstanceId. The constructor hands the base class a five-minute span, where
 * the other updates declare no constructor.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20171122 : DataDbUpdate
  {
    public Update_DataDb_20171122()
      : base(TimeSpan.FromMinutes(5))
    { }

    public override void Execute()
    {
      if (!SchemaManipulator.ExistingColumn(DatabaseType, "VinduesListe", "InstanceId"))
      {
        IRawBaseTypeObjects vinduesListeObjects;
        // The rows are read before the delete below, so this in-memory copy is what gets written
        // back; 51 is the type number used both here and when rebuilding the rows.
        RawDataLayerWrapped.LoadBaseTypeObjects(out vinduesListeObjects, 51, DatabaseType, "VinduesListe");
        
        // The rows are removed before the schema change and restored from vinduesListeObjects once
        // the column exists.
        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "VinduesListe", string.Empty);

        SchemaManipulator.AddColumns(DatabaseType, "VinduesListe"
          , new ColumnSetup("InstanceId", ULDataType.BigInt, false, false, "0"));

        List<string> schema;
        // The schema is read after AddColumns so it includes InstanceId and the rebuilt rows match
        // the new layout.
        RawDataLayerWrapped.GetSchema(out schema, DatabaseType, "VinduesListe");

        foreach (var obj in vinduesListeObjects)
        {
          RawBaseTypeObject newObj = new RawBaseTypeObject(51, schema);
          foreach (var kvp in obj)
          {
            newObj[kvp.Key] = kvp.Value;
          }
          // Set explicitly because the loaded rows predate the column and have no InstanceId value
          // to copy.
          newObj["InstanceId"] = 0;
          RawDataLayerWrapped.SaveBaseTypeObject(newObj, DatabaseType, "VinduesListe");
        }
      }

      if (!SchemaManipulator.ExistingColumn(DatabaseType, "VinduesPositioner", "InstanceId"))
      {
        IRawBaseTypeObjects vinduesPositionerObjects;
        RawDataLayerWrapped.LoadBaseTypeObjects(out vinduesPositionerObjects, 52, DatabaseType, "VinduesPositioner");

        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "VinduesPositioner", string.Empty);

        SchemaManipulator.AddColumns(DatabaseType, "VinduesPositioner"
          , new ColumnSetup("InstanceId", ULDataType.BigInt, false, false, "0"));

        // The old key is dropped first, and the new key spans ProgramOpsaetnings_OID,
        // VinduesNummer, SubVinduesNummer and InstanceId.
        SchemaManipulator.DropPrimaryKey(DatabaseType, "VinduesPositioner");
        SchemaManipulator.AddPrimaryKey(DatabaseType, "VinduesPositioner"
          , new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("VinduesPositioner"), new List<string> { "ProgramOpsaetnings_OID", "VinduesNummer", "SubVinduesNummer","InstanceId" }));

        List<string> schema;
        RawDataLayerWrapped.GetSchema(out schema, DatabaseType, "VinduesPositioner");
        foreach (var obj in vinduesPositionerObjects)
        {
          RawBaseTypeObject newObj = new RawBaseTypeObject(52, schema);
          foreach (var kvp in obj)
          {
            newObj[kvp.Key] = kvp.Value;
          }
          newObj["InstanceId"] = 0;
          RawDataLayerWrapped.SaveBaseTypeObject(newObj, DatabaseType, "VinduesPositioner");
        }
      }

    }
  }
}
