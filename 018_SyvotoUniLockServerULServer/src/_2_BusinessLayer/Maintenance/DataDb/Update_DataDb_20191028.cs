/*
 * Seeds DataExchangeItems rows for some existing data exchanges. It loads the DataExchange rows
 * matching an exchange type and channel type, then the prioritized primary-object rows with a
 * given setup type that point at those exchanges. For each such row it saves one new item per
 * entry in a fixed list of item id, description and bool value. Each later step runs only when the
 * step before it found rows, so with no matching exchange nothing is written.
 */
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

using System.Linq;
using SharedLibrary.Sql;

using System;
using System.Collections.Generic;

internal class Update_DataDb_20191028 : DataDbUpdate
{
    #region Constants

    /// <summary>
    /// Table and column names used to build the conditions and to fill the new item objects.
    /// </summary>
    private const string TableDataExchange = "DataExchange";
    private const string TableDataExchangeItems = "DataExchangeItems";
    private const string TableDataExchangePrimaryObjectsPrioritized = "DataExchangePrimaryObjectsPrioritized";
    private const string ColumnExchangeType = "ExchangeType";
    private const string ColumnChannelType = "ChannelType";
    private const string ColumnOid = "OID";
    private const string ColumnDataExchangeOid = "DataExchange_OID";
    private const string ColumnDescription = "Description";
    private const string ColumnValidFields = "ValidFields";
    private const string ColumnSetupType = "SetupType";
    private const string ColumnDataItemID = "ItemID";
    private const string ColumnBoolValue = "BoolValue";
    private const string ColumnPrimaryObjectOid = "PrimaryObject_OID";
    private const string ColumnItemOrder = "ItemOrder";

    #endregion

    public override void Execute()
    {
        // Both comparisons are joined with And, and the finished condition is turned into a string
        // for the loader.
        var sqlCondition = SqlCondition.Get(SqlCompareCondition.Equals(ColumnExchangeType, 2), false)
            .And(SqlCompareCondition.Equals(ColumnChannelType, 4), false).Condition;

        RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects dataChannel, 48u,
            DatabaseType, TableDataExchange, sqlCondition.ToString());

        // Only the OID of each matched exchange is kept; it is the value the next query matches
        // against DataExchange_OID.
        List<object> oids = dataChannel.Select(c => c[ColumnOid]).ToList();

        if (oids.Any())
        {
            // The oids.Any() guard above means the In comparison never gets an empty list.
            sqlCondition = SqlCondition.Get(SqlCompareCondition.In(ColumnDataExchangeOid, oids), false)
                .And(SqlCompareCondition.Equals(ColumnSetupType, 2), false).Condition;

            RawDataLayerWrapped.LoadBaseTypeObjects(out IRawBaseTypeObjects dataExchangesPrimaryObjectsPrioritized,
                326u,
                DatabaseType, TableDataExchangePrimaryObjectsPrioritized, sqlCondition.ToString());

            if (dataExchangesPrimaryObjectsPrioritized.Any())
            {
                // The column list read from the table schema gives each new object every column of
                // DataExchangeItems. Only the seven columns set below get values here.
                RawDataLayerWrapped.GetSchema(out List<string> columns, DatabaseType, TableDataExchangeItems);

                // Each tuple holds, in order, the ItemID, the Description and the BoolValue of one
                // item to create.
                var availableDescriptions = new List<Tuple<int, string, bool>>
                {
                    new Tuple<int, string, bool>(80, "Conventus-Import Unlocked z", true),
                    new Tuple<int, string, bool>(81, "Conventus-Import Pin z", false),
                    new Tuple<int, string, bool>(82, "Conventus-Import Member z", true)
                };

                // The number of saves equals the number of prioritized rows times the three
                // tuples; for example, two matched rows give six new items.
                foreach (var dataExchangesPrimaryObject in dataExchangesPrimaryObjectsPrioritized)
                {
                    foreach (var availableDescription in availableDescriptions)
                    {
                        var (itemId, description, boolValue) = availableDescription;

                        // DataExchange_OID and PrimaryObject_OID are copied from the prioritized
                        // row, so each item belongs to the same exchange and primary object.
                        // ValidFields and ItemOrder are the same for every item.
                        IRawBaseTypeObject dataExchangeItem = new RawBaseTypeObject(91u, columns)
                        {
                            [ColumnValidFields] = 4,
                            [ColumnItemOrder] = 0,
                            [ColumnDataExchangeOid] = dataExchangesPrimaryObject[ColumnDataExchangeOid],
                            [ColumnPrimaryObjectOid] = dataExchangesPrimaryObject[ColumnPrimaryObjectOid],
                            [ColumnDataItemID] = itemId,
                            [ColumnDescription] = description,
                            [ColumnBoolValue] = boolValue
                        };

                        // A new object is built on each pass, so every save, which takes the
                        // object by ref, works on its own instance.
                        RawDataLayerWrapped.SaveBaseTypeObject(ref dataExchangeItem, DatabaseType, TableDataExchangeItems);
                    }
                }
            }
        }
    }
}
