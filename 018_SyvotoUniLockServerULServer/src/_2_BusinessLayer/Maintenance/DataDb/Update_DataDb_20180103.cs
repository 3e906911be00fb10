/*
 * Creates the DataExchangeSummaries table, keyed by DataExchange_OID, with nullable LastSummary
 * text of up to 200 characters and nullable last and next execution times. Unlike the guarded
 * updates, CreateTable is called here without first checking whether the table exists.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180103 : DataDbUpdate
  {
    public override void Execute()
    {
      List<ColumnSetup> columns = new List<ColumnSetup>()
      {
        new ColumnSetup("DataExchange_OID", ULDataType.Int),
        new ColumnSetup("LastSummary", ULDataType.NVarChar(200), true),
        new ColumnSetup("LastExecutionTime", ULDataType.DateTime, true),
        new ColumnSetup("NextExecutionTime", ULDataType.DateTime, true),
      };
      PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("DataExchangeSummaries"), "DataExchange_OID");

      SchemaManipulator.CreateTable(DatabaseType, "DataExchangeSummaries", columns, pk);
    }
  }
}
