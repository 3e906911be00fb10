/*
 * Execute runs four passes in a fixed order, and each pass loads its own data. Three passes
 * rewrite a whole table: they load every row, delete, then save each row back with a field number
 * remapped. In those passes values 0 to 19 move up by one and, depending on the pass, 201 becomes
 * 0 or stays as it is. The fourth pass remaps NumberValue on selected DataExchangeItems rows,
 * picking items per exchange by ExchangeType and ChannelType. For channel 6 it reaches the value
 * rows through category rows, using the ItemID 73 and 74 pairing.
 */
using System;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using System.Linq;
using Syvoto.SharedLibrary.Sql;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20190516 : DataDbUpdate
    {
        public Update_DataDb_20190516() : base(TimeSpan.FromMinutes(30.0)) { }

        public override void Execute()
        {
            SearchNameSetup();
            MasterData();
            PictureFolderName();
            DataExchangeItems();
        }

        /// <summary>
        /// Each _NavnefeltUdfyldning row is saved back with any StamdataFeltNr below 1, or equal to
        /// 201, set to 0. There is no shift here, so -1 and 201 give 0 while 5 stays 5.
        /// </summary>
        private void SearchNameSetup()
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects raw_SearchNameSetup, 35u, DatabaseType, "_NavnefeltUdfyldning");
            // Rows are saved back one by one after this delete, so until then the loaded list is
            // their only copy.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "_NavnefeltUdfyldning", string.Empty);

            foreach (IRawBaseTypeObject raw_SearchNameSetupItem in raw_SearchNameSetup)
            {
                int stallFeltNr = Convert.ToInt32(raw_SearchNameSetupItem["StamdataFeltNr"]);
                if (stallFeltNr < 1 || stallFeltNr == 201)
                {
                    raw_SearchNameSetupItem["StamdataFeltNr"] = 0;
                }
                RawDataLayerWrapped.SaveBaseTypeObject(raw_SearchNameSetupItem, DatabaseType, "_NavnefeltUdfyldning");
            }
        }

        /// <summary>
        /// Each Stamdata FieldNumber from 0 to 19 moves up by one, so 19 becomes 20. All other
        /// values, 201 included, are saved unchanged.
        /// </summary>
        private void MasterData()
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects raw_MasterData, 16u, DatabaseType, "Stamdata");
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "Stamdata", string.Empty);

            foreach (IRawBaseTypeObject raw_MasterDataItem in raw_MasterData)
            {
                int fieldNumber = Convert.ToInt32(raw_MasterDataItem["FieldNumber"]);
                if (0 <= fieldNumber && fieldNumber <= 19)
                {
                    raw_MasterDataItem["FieldNumber"] = fieldNumber + 1;
                }
                RawDataLayerWrapped.SaveBaseTypeObject(raw_MasterDataItem, DatabaseType, "Stamdata");
            }
        }

        private void PictureFolderName()
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects raw_PictureFolderNames, 62u, DatabaseType, "PictureFolderName");
            // Follows the same load, delete and save-back sequence as the other two table passes.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "PictureFolderName", string.Empty);

            foreach (IRawBaseTypeObject raw_PictureFolderNamesItem in raw_PictureFolderNames)
            {
                int fieldNumber = Convert.ToInt32(raw_PictureFolderNamesItem["StamdataFeltNr"]);
                // 201 maps to 0 and 0 to 19 shift up by one, for example 0 becomes 1. Other values
                // are kept.
                if (fieldNumber == 201)
                {
                    raw_PictureFolderNamesItem["StamdataFeltNr"] = 0;
                }
                else if (0 <= fieldNumber && fieldNumber <= 19)
                {
                    raw_PictureFolderNamesItem["StamdataFeltNr"] = fieldNumber + 1;
                }
                RawDataLayerWrapped.SaveBaseTypeObject(raw_PictureFolderNamesItem, DatabaseType, "PictureFolderName");
            }
        }

        private void DataExchangeItems()
        {
            // Both tables are loaded once, and every lookup below searches the in-memory item list
            // rather than the database.
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects raw_DataExchangeTypes, 0u, DatabaseType, "DataExchange");
            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects raw_DataExchangeItems, 91u, DatabaseType, "DataExchangeItems");

            foreach (IRawBaseTypeObject raw_DataExchangeType in raw_DataExchangeTypes)
            {
                int rawDataExchangeOid = Convert.ToInt32(raw_DataExchangeType["OID"]);
                int exchangeType = Convert.ToInt32(raw_DataExchangeType["ExchangeType"]);
                // Only ExchangeType 1 and 2 are handled; other exchange types and unlisted channel
                // types leave their items untouched. Each case names the ItemIDs to remap, so
                // ChannelType 3, for example, remaps ItemIDs 1 and 2.
                switch (exchangeType)
                {
                    case 1:
                        int channelType = Convert.ToInt32(raw_DataExchangeType["ChannelType"]);
                        switch (channelType)
                        {
                            case 1:
                                UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 10, 11, 12, 13);
                                break;
                            case 3:
                                UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 1, 2);
                                break;
                            case 4:
                                UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 10);
                                break;
                            case 5:
                                UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 10, 11, 12);
                                break;
                            case 6:
                                // For channel 6, an ItemID 73 category row whose NumberValue is
                                // one of these numbers leads, through its ItemOrder, to the ItemID
                                // 74 row that gets remapped. The category rows themselves keep
                                // their values.
                                int[] functionNumberArray = { 513, 514, 515, 516, 517, 518 };

                                for (int i = 0; i < functionNumberArray.Length; i++)
                                {
                                    int functionNumber = functionNumberArray[i];

                                    IRawBaseTypeObject raw_DataExchangeItem_CategoryFunctionField = raw_DataExchangeItems.FirstOrDefault(r => object.Equals(r["DataExchange_OID"], rawDataExchangeOid) && object.Equals(r["ItemID"], 73) && object.Equals(r["NumberValue"], functionNumber));
                                    if (raw_DataExchangeItem_CategoryFunctionField != null)
                                    {
                                        // This cast unboxes ItemOrder directly, so the column
                                        // value must be held as an int.
                                        int itemOrder = (int)raw_DataExchangeItem_CategoryFunctionField["ItemOrder"];
                                        // If no value row shares that order, this lookup returns
                                        // null and the update below does nothing.
                                        IRawBaseTypeObject raw_DataExchangeItem_CategoryFunctionData = raw_DataExchangeItems.FirstOrDefault(r => object.Equals(r["DataExchange_OID"], rawDataExchangeOid) && object.Equals(r["ItemID"], 74) && object.Equals(r["ItemOrder"], itemOrder));

                                        UpdateDataExchangeItemMasterData(raw_DataExchangeItem_CategoryFunctionData);
                                    }
                                }

                                break;
                            case 7:
                                UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 17);
                                break;
                        }
                        break;

                    case 2:
                        channelType = Convert.ToInt32(raw_DataExchangeType["ChannelType"]);
                        if (channelType == 6)
                        {
                            UpdateDataExchangeItems(rawDataExchangeOid, raw_DataExchangeItems, 47);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// For each ItemID, only the first matching item of the exchange is remapped. A missing
        /// ItemID yields null, which is skipped.
        /// </summary>
        private void UpdateDataExchangeItems(int rawDataExchangeOid, IRawBaseTypeObjects rawDataExchangeItems, params int[] itemIds)
        {
            foreach (int itemId in itemIds)
            {
                IRawBaseTypeObject rawDataExchangeItem = rawDataExchangeItems.FirstOrDefault(r => object.Equals(r["DataExchange_OID"], rawDataExchangeOid) && object.Equals(r["ItemID"], itemId));

                UpdateDataExchangeItemMasterData(rawDataExchangeItem);
            }
        }

        private void UpdateDataExchangeItemMasterData(IRawBaseTypeObject rawDataExchangeItem)
        {
            if (rawDataExchangeItem != null)
            {
                // The save finds the stored row by exchange, ItemID and ItemOrder. None of these
                // change here, so only NumberValue changes.
                ISqlLogicCondition condition = SqlCondition.Get(SqlCompareCondition.Equals("DataExchange_OID", rawDataExchangeItem["DataExchange_OID"]))
                    .And(SqlCompareCondition.Equals("ItemID", rawDataExchangeItem["ItemID"]))
                    .And(SqlCompareCondition.Equals("ItemOrder", rawDataExchangeItem["ItemOrder"])).Condition;

                // The remapping matches PictureFolderName: 201 becomes 0, values 0 to 19 go up by
                // one (7 becomes 8), and values such as 20 or -1 stay as they are.
                int stammeDataIndex = Convert.ToInt32(rawDataExchangeItem["NumberValue"]);
                if (stammeDataIndex == 201)
                {
                    rawDataExchangeItem["NumberValue"] = 0;
                }
                else if (0 <= stammeDataIndex && stammeDataIndex <= 19)
                {
                    rawDataExchangeItem["NumberValue"] = stammeDataIndex + 1;
                }

                RawDataLayerWrapped.SaveBaseTypeObject(rawDataExchangeItem, DatabaseType, "DataExchangeItems", condition.ToString());
            }
        }
    }
}
