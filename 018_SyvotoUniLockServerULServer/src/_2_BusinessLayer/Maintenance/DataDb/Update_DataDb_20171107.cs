/*
 * Encrypts one stored text value per matching exchange. For each DataExchange row whose
 * ExchangeType is 2 and ChannelType is 3, it finds that exchange's DataExchangeItems row with
 * ItemID 4. If that item's TextValue is not empty, it is replaced with the ULEncryption result and
 * the single row is saved back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20171107 : DataDbUpdate
    {
        public override void Execute()
        {
            //Encrypt first pas text value where exchange channel type is file and value ain't null or empty
            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchanges, 48, DatabaseType, "DataExchange", null, null);
            // All items are loaded once and searched in memory for each exchange, rather than
            // queried per exchange.
            RawDataLayerWrapped.LoadBaseTypeObjects(out var rawDataExchangeItems, 91, DatabaseType, "DataExchangeItems", null, null);

            foreach (var rawDataExchange in rawDataExchanges)
            {
                // object.Equals needs the column values to come back as boxed ints equal to 2 and
                // 3; a value stored as another numeric type would not match.
                if (Equals(rawDataExchange["ExchangeType"], 2) &&
                    Equals(rawDataExchange["ChannelType"], 3))
                {
                    // FirstOrDefault takes only the first item with ItemID 4 for this exchange,
                    // and yields null when there is none.
                    var firstPasPath = rawDataExchangeItems.FirstOrDefault(r => Equals(r["DataExchange_OID"], rawDataExchange["OID"]) && Equals(r["ItemID"], 4));
                    var value = firstPasPath?["TextValue"] as string;
                    // A null item, a TextValue that is not a string, or an empty string all skip
                    // this exchange, so nothing is encrypted or saved for it.
                    if (!string.IsNullOrEmpty(value))
                    {
                        ((IDictionary<string, object>)firstPasPath)["TextValue"] = Syvoto.SharedLibrary.Crypto.ULEncryption.EncryptWithUniLockKey(value, true);
                        // The save condition matches DataExchange_OID, ItemID and ItemOrder
                        // together, so only this one item row is updated.
                        var rawDataExchangeItemFirstPasPath = new Syvoto.SharedLibrary.Sql.SqlLogicCondition(Syvoto.SharedLibrary.Sql.SqlCompareCondition.Equals("DataExchange_OID", firstPasPath["DataExchange_OID"]));
                        rawDataExchangeItemFirstPasPath.Append(Syvoto.SharedLibrary.Sql.SqlLogicOperator.And, Syvoto.SharedLibrary.Sql.SqlCompareCondition.Equals("ItemID", firstPasPath["ItemID"]));
                        rawDataExchangeItemFirstPasPath.Append(Syvoto.SharedLibrary.Sql.SqlLogicOperator.And, Syvoto.SharedLibrary.Sql.SqlCompareCondition.Equals("ItemOrder", firstPasPath["ItemOrder"]));
                        RawDataLayerWrapped.SaveBaseTypeObject(firstPasPath, DatabaseType, "DataExchangeItems", rawDataExchangeItemFirstPasPath.ToString());
                    }
                }
            }
        }
    }
}
