/*
 * Converts each DataExchange with ExchangeType 1 and ChannelType 6 from ItemID 17 rows in
 * DataExchangeItems to pairs of ItemID 73 and ItemID 74 rows that share an ItemOrder. A fixed pair
 * is written first at order 0. After that, each loaded old row is deleted by its key and replaced
 * by a pair at the next order. Exchanges that have no qualifying rows are left unchanged. All
 * reads and writes go through RawDataLayerWrapped with the DatabaseType inherited from
 * DataDbUpdate.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using System.Linq;
using Syvoto.SharedLibrary.Sql;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20190515 : DataDbUpdate
    {
        public override void Execute()
        {
            // Loads every DataExchange row, and the next line picks exchanges in memory.
            // object.Equals matches a stored value only when it boxes to the same type as the int
            // literal.
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects rawBaseTypeObjects, 0u, DatabaseType, "DataExchange");

            foreach (IRawBaseTypeObject rawDataExchange in rawBaseTypeObjects.Where(r => object.Equals(r["ExchangeType"], 1) && object.Equals(r["ChannelType"], 6)))
            {
                // Selects this exchange's ItemID 17 rows with ItemOrder below 4. These are the
                // rows converted below, and the bound keeps their ItemOrder within the four
                // entries of functionMap.
                ISqlLogicCondition condition = SqlCondition.Get(SqlCompareCondition.Equals("DataExchange_OID", rawDataExchange["OID"]))
                    .And(SqlCompareCondition.Equals("ItemID", 17))
                    .And(SqlCompareCondition.Less("ItemOrder", 4)).Condition;

                RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects rawDataExchangeItems, 91u, DatabaseType, "DataExchangeItems", condition.ToString());
                // An exchange without such rows gets no new rows, not even the fixed pair at order
                // 0.
                if(rawDataExchangeItems.Any())
                {
                    // The column list is read once, and every new row in this exchange is built
                    // from it.
                    RawDataLayerWrapped.GetSchema(out List<string> schema, DatabaseType, "DataExchangeItems");
                    int itemOrder = 0;

                    // The fixed category and value pair takes ItemOrder 0, so the converted rows
                    // start at order 1.
                    IRawBaseTypeObject rawDataExchangeItem = new RawBaseTypeObject(91u, schema)
                    {
                        ["DataExchange_OID"] = rawDataExchange["OID"],
                        ["ItemID"] = 73,
                        ["ItemOrder"] = itemOrder,
                        ["Description"] = "SaltoExport Field category and function",
                        ["ValidFields"] = 2,
                        ["NumberValue"] = 257,
                        ["PrimaryObject_OID"] = 0
                    };

                    RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeItem, DatabaseType, "DataExchangeItems");

                    rawDataExchangeItem = new RawBaseTypeObject(91u, schema)
                    {
                        ["DataExchange_OID"] = rawDataExchange["OID"],
                        ["ItemID"] = 74,
                        ["ItemOrder"] = itemOrder,
                        ["Description"] = "SaltoExport Field value",
                        ["ValidFields"] = 2,
                        ["NumberValue"] = 0,
                        ["PrimaryObject_OID"] = 0
                    };

                    RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeItem, DatabaseType, "DataExchangeItems");

                    itemOrder++;

                    // Indexed by the ItemOrder of each loaded row. It has four entries, which
                    // matches the ItemOrder filter below 4.
                    int[] functionMap = { 513, 516, 517, 518 };


                    // Rows are renumbered in the order they were loaded. For example, a first row
                    // with ItemOrder 2 and NumberValue 5 becomes an ItemID 73 row at order 1 with
                    // NumberValue 517, plus an ItemID 74 row at order 1 with NumberValue 5.
                    for (int i = 0; i < rawDataExchangeItems.Count; i++)
                    {
                        IRawBaseTypeObject item = rawDataExchangeItems[i];
                        condition = SqlCondition.Get(SqlCompareCondition.Equals("DataExchange_OID", item["DataExchange_OID"]))
                            .And(SqlCompareCondition.Equals("ItemID", item["ItemID"]))
                            .And(SqlCompareCondition.Equals("ItemOrder", item["ItemOrder"])).Condition;
                        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "DataExchangeItems", condition.ToString());

                        // A row whose NumberValue equals 201 yields only a category row with
                        // NumberValue 0 and no value row. It still uses up an order, because
                        // itemOrder is incremented either way.
                        bool copyData = object.Equals(item["NumberValue"], 201);
                        rawDataExchangeItem = new RawBaseTypeObject(91u, schema)
                        {
                            ["DataExchange_OID"] = rawDataExchange["OID"],
                            ["ItemID"] = 73,
                            ["ItemOrder"] = itemOrder,
                            ["Description"] = "SaltoExport Field category and function",
                            ["ValidFields"] = 2,
                            ["NumberValue"] = copyData ? 0 : functionMap[Convert.ToInt32(item["ItemOrder"])],
                            ["PrimaryObject_OID"] = 0
                        };

                        RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeItem, DatabaseType, "DataExchangeItems");

                        if(!copyData)
                        {
                            // The loaded object is reused as the value row, so its NumberValue and
                            // other columns carry over while ItemID, ItemOrder and Description
                            // change. Its stored row was deleted at the top of this iteration.
                            rawDataExchangeItem = item;
                            rawDataExchangeItem["ItemID"] = 74;
                            rawDataExchangeItem["ItemOrder"] = itemOrder;
                            rawDataExchangeItem["Description"] = "SaltoExport Field value";

                            RawDataLayerWrapped.SaveBaseTypeObject(ref rawDataExchangeItem, DatabaseType, "DataExchangeItems");
                        }
                        itemOrder++;
                    }
                }
            }
        }
    }
}
