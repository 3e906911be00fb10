/*
 * Rewrites the DataExchangeItems rows whose ItemID is 27 and ValidFields is 4. Each one's boolean
 * moves from BoolValue into NumberValue, with true becoming 2 and false 1. ValidFields is then set
 * to 2 and BoolValue is cleared.
 */
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.SharedLibrary.Sql;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20171218 : DataDbUpdate
  {
    public override void Execute()
    {
      IRawBaseTypeObjects dataExchangeItems;
      RawDataLayerWrapped.LoadBaseTypeObjects(out dataExchangeItems, 91, DatabaseType, "DataExchangeItems");


      foreach (IRawBaseTypeObject item in dataExchangeItems.Where(r => Equals(r["ItemID"], 27) && Equals(r["ValidFields"], 4)))
      {
        item["ValidFields"] = 2;
        // The cast expects a bool in BoolValue on each matching row; a null there would throw
        // before the row is changed.
        item["NumberValue"] = (bool)item["BoolValue"] ? 2 : 1;
        item["BoolValue"] = null;

        // The row is identified by DataExchange_OID, ItemID and ItemOrder, and the same condition
        // text both selects the row to delete and is passed with the save.
        ISqlLogicCondition condition = new SqlLogicCondition(SqlCompareCondition.Equals("DataExchange_OID", item["DataExchange_OID"]), false);
        condition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("ItemID", item["ItemID"]), false);
        condition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals("ItemOrder", item["ItemOrder"]), false);

        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangeItems", condition.ToString());
        RawDataLayerWrapped.SaveBaseTypeObject(item, DatabaseType, "DataExchangeItems", condition.ToString());
      }
      
    }
  }
}
