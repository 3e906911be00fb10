/*
 * Creates the DataExchangeActiveDirectoryGroups table with an OID key, a GUID column of unbounded
 * NVarChar and nullable Navn, Oprettet and Aendret columns. CreateTable is called without first
 * checking whether the table already exists.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180104 : DataDbUpdate
  {
    public override void Execute()
    {
      List<ColumnSetup> columns = new List<ColumnSetup>()
      {
        new ColumnSetup("OID", ULDataType.Int),
        new ColumnSetup("GUID", ULDataType.NVarCharMax),
        new ColumnSetup("Navn", ULDataType.NVarChar(50),true),
        new ColumnSetup("Oprettet", ULDataType.DateTime, true),
        new ColumnSetup("Aendret", ULDataType.DateTime, true),
      };
      // The key name is derived from the table name by GetDefaultName.
      PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeActiveDirectoryGroups"), "OID");

      SchemaManipulator.CreateTable(DatabaseType, "DataExchangeActiveDirectoryGroups", columns, pk);
    }
  }
}
