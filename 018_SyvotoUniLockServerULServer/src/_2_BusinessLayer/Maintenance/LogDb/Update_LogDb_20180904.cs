using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    /// <summary>
    /// This step rebuilds the cross-reference and placeholders, so they line up exactly however the
    /// earlier step turned out.
    /// </summary>
    internal class Update_LogDb_20180904 : LogDbUpdate
    {
        public Update_LogDb_20180904() : base(TimeSpan.FromMinutes(20))
        {
        }

        public override void Execute()
        {
            // Drop the NewAndOldXRef in older dbs
            SchemaManipulator.DropTable(DatabaseType, "NewAndOldLogXRef");

            // Creat new table again
            CreateLogEntriesXrefTable();

            var sql = "INSERT INTO NewAndOldLogXRef (LogEntryOidOld, IsConverted) SELECT ID, 0 FROM LogEntriesOld ORDER BY ID";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // Cleanup from previous execution
            sql = "DELETE FROM LogEntries WHERE LogEntries.ID <= (SELECT MAX(LogEntryOidNew) FROM NewAndOldLogXRef)";
            // Deletes the placeholder rows whose IDs fall within the new cross-reference range, so
            // the identity insert below does not hit duplicate keys. On an empty cross-reference
            // MAX is NULL and nothing is deleted.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // IDENTITY_INSERT lets LogEntries take the cross-reference IDs directly, so each
            // placeholder ID equals its LogEntryOidNew.
            sql = "SET IDENTITY_INSERT LogEntries ON " +
                  "INSERT INTO LogEntries(ID, PCDatetime, LogNumber, AlarmType) SELECT LogEntryOidNew, 0, -1, 0 FROM NewAndOldLogXRef ORDER BY LogEntryOidNew";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);
        }

        private void CreateLogEntriesXrefTable()
        {
            // Build a list of columns for the cross reference
            List<ColumnSetup> columns = new List<ColumnSetup>();

            // The new log entry ID.
            ColumnSetup column = new ColumnSetup(Strings.LogDb.NewAndOldLogEntryXRef.LogEntryOidNew, ULDataType.BigInt, false, true);
            columns.Add(column);

            // The old log entry ID
            column = new ColumnSetup(Strings.LogDb.NewAndOldLogEntryXRef.LogEntryOidOld, ULDataType.Int, false, false);
            columns.Add(column);

            // Determine if this log entry has been converted into the new table
            column = new ColumnSetup(Strings.LogDb.NewAndOldLogEntryXRef.IsConverted, ULDataType.Bit, false, false);
            columns.Add(column);

            // Create the cross reference table
            var tableName = Strings.LogDb.NewAndOldLogEntryXRef.TableName;
            SchemaManipulator.CreateTable(DatabaseType, tableName, columns);

            // Add the indexes to the table
            var index = new IndexSetup(IndexSetup.GetDefaultName(tableName, Strings.LogDb.NewAndOldLogEntryXRef.LogEntryOidOld, false), ULIndexKeyType.PrimaryKey, new List<string> { Strings.LogDb.NewAndOldLogEntryXRef.LogEntryOidOld });
            SchemaManipulator.AddIndexes(DatabaseType, tableName, index);
        }
    }
}
