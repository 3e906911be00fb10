/*
 * Runs the two steps of the data exchange channel load through reflection on DataRepositoryMssql.
 * The first step builds the select script for the DataExchangeChannel type, and the second turns a
 * row into an object. The row is read from a DataTable's reader, so no SQL Server connection is
 * needed.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Server;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    public class ExchangeChannelLoadTests
    {
        [Fact]
        public void TheChannelLoadSelectsFromTheDataExchangeTableAndItsRowsBecomeChannels()
        {
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(new List<string>(), null));
            // LoadDataExchangeChannels (DataRepositoryMssql.Helpers.cs:609-610, the channel manipulators' LoadDataExchange) selects and
            // builds its rows under DataExchangeChannel; its reader binds an SqlCommand (SQL Server only), so its two steps run here.
            var condition = SqlCompareCondition.Equals(nameof(dbDataExchange.ExchangeType), DataExchangeType.Import).ToString();
            // Picks the overload taking (UniLockObjectType, string, string); the third argument is
            // null.
            var sql = typeof(DataRepositoryMssqlBase).GetMethod("CreateSelectScript", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(UniLockObjectType), typeof(string), typeof(string) }, null)
                .Invoke(repository, new object[] { UniLockObjectType.DataExchangeChannel, condition, null });
            // The DataExchangeChannel type selects from the DataExchange table.
            Assert.Equal($"SELECT * FROM DataExchange WHERE {condition}", sql);

            // A saved channel's row of the DataExchange table.
            var rows = new DataTable();
            foreach (var column in new[] { "OID", "ExchangeType", "ChannelType", "ChannelNumber" })
                rows.Columns.Add(column, typeof(int));
            rows.Columns.Add("ChannelActive", typeof(bool));
            // OID 21, an Import channel, channel type 3, channel B, active.
            rows.Rows.Add(21, (int)DataExchangeType.Import, 3, (int)DataExchangeChannelNumber.ChannelB, true);
            DbDataReader reader = rows.CreateDataReader();
            // Read moves the reader onto the row; until then no column value can be read.
            reader.Read();
            // args[0] is the out parameter, and Invoke writes the created object back into it.
            var args = new object[] { null, reader, UniLockObjectType.DataExchangeChannel };
            typeof(DataRepositoryMssql).GetMethod("CreateObjectFromRow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(repository, args);
            var channel = Assert.IsType<dbDataExchange>(args[0]);
            // The int OID column comes out as the long 21.
            Assert.Equal((21L, DataExchangeChannelNumber.ChannelB), (channel.OID, channel.ChannelNumber));
        }
    }
}
