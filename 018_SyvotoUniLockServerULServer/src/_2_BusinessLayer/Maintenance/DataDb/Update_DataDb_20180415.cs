/*
 * Creates the AreaMonitoringState table with one row per Person_OID, Area_OID and EventGroup, as
 * fixed by its composite primary key. Each row holds the event time, an optional stay expiry, an
 * optional cause name and OID, the event type, and the passback flags. The table is created only
 * when ExistingTable reports it missing, so a rerun does nothing.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180415 : DataDbUpdate
  {

    public override void Execute()
    {

      List<ColumnSetup> columns = new List<ColumnSetup>()
      {
        new ColumnSetup("Person_OID", ULDataType.Int),
        new ColumnSetup("Area_OID", ULDataType.Int),
        new ColumnSetup("EventTime", ULDataType.DateTime),
        new ColumnSetup("StayExpirationTime", ULDataType.DateTime, true),
        new ColumnSetup("EventCauseName", ULDataType.NVarChar(50), true),
        new ColumnSetup("EventCause_OID", ULDataType.Int, true),
        new ColumnSetup("EventType", ULDataType.Int),
        new ColumnSetup("EventGroup", ULDataType.Int),
        new ColumnSetup("IsPassback", ULDataType.Bit),
        new ColumnSetup("ShowPassbackInView", ULDataType.Bit),
      };
      // The columns and key are built before the existence check and go unused when the table is
      // already there.
      PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("AreaMonitoringState"), new List<string> { "Person_OID", "Area_OID", "EventGroup" });

      if (!SchemaManipulator.ExistingTable(DatabaseType, "AreaMonitoringState"))
      {
        SchemaManipulator.CreateTable(DatabaseType, "AreaMonitoringState", columns, pk);
      }

    }
  }
}
