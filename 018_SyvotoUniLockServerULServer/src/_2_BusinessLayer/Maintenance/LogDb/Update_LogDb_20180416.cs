using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    /// <summary>
    /// This step splits the old table. The old table is renamed, the new tables are created, and
    /// every old row gets a placeholder in LogEntries with a matching cross-reference row.
    /// </summary>
    internal class Update_LogDb_20180416 : LogDbUpdate
    {
        /// <summary>
        /// Copying one row per old entry can exceed the default transaction timeout on large logs.
        /// </summary>
        public Update_LogDb_20180416() : base(TimeSpan.FromMinutes(20))
        {
        }

        public override void Execute()
        {
            // This call must come first. It renames the old table, and the element tables take a
            // foreign key to the new LogEntries that it creates.
            CreateLogEntriesNewTable();
            CreateLogEntriesXrefTable();
            CreateLogEntryOidElementsTable();
            CreateLogEntryNumberElementsTable();
            CreateLogEntryTextElementsTable();
            CreateLogEntryBoolElementsTable();
            CreateLogEntryDatetimeElementsTable();

            // Migrate data, old ID to new ID
            var sql = "INSERT INTO NewAndOldLogXRef (LogEntryOidOld, IsConverted) SELECT ID, 0 FROM LogEntriesOld ORDER BY ID";
            // The identity LogEntryOidNew is assigned in old ID order, so new IDs follow the old
            // order. For example, old IDs 5, 9 and 12 map to new IDs 1, 2 and 3.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // These placeholder rows are matched to the cross-reference only by identity order.
            // They line up only if both tables start empty with the same seed. The value 0
            // converts to 1900-01-01, and -1 marks an entry that has not yet been filled in.
            sql = "INSERT INTO LogEntries(PCDatetime, LogNumber, AlarmType) SELECT 0, -1, 0 FROM LogEntriesOld ORDER BY ID";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);
        }

        private void CreateLogEntriesNewTable()
        {
            // Rename the old log table so we can copy data to a new one
            SchemaManipulator.RenameTable(DatabaseType, Strings.LogDb.TableName, Strings.LogDb.TableNameOld);

            // Build a list of columns for the new log entry
            List<ColumnSetup> columns = new List<ColumnSetup>();

            // The log entry ID.
            ColumnSetup column = new ColumnSetup(Strings.LogDb.LogEntry.ID, ULDataType.BigInt, false, true);
            columns.Add(column);

            // The date and time (on the PC) when the log entry was stored
            column = new ColumnSetup(Strings.LogDb.LogEntry.PCDateTime, ULDataType.DateTime, false, false);
            columns.Add(column);

            // The log number. this represents what happened
            column = new ColumnSetup(Strings.LogDb.LogEntry.LogNumber, ULDataType.Int, false, false);
            columns.Add(column);

            // The Alarm Type enumerator describing what alarmed
            column = new ColumnSetup(Strings.LogDb.LogEntry.AlarmType, ULDataType.Int, false, false);
            columns.Add(column);

            // Create the new log entries table
            var tableName = Strings.LogDb.TableName;
            SchemaManipulator.CreateTable(DatabaseType, tableName, columns);

            // Add the indexes to the table
            var index = new IndexSetup(IndexSetup.GetDefaultName(tableName, Strings.LogDb.LogEntry.ID, false), ULIndexKeyType.PrimaryKey, new List<string> { Strings.LogDb.LogEntry.ID });
            // The primary key on ID is needed as the target of the element tables' foreign keys.
            SchemaManipulator.AddIndexes(DatabaseType, tableName, index);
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

        private void CreateLogEntryOidElementsTable()
        {
            var tableName = Strings.LogDb.LogEntryOidElements.TableName;
            // OIDs and numbers both use bigint, so any uint from the old format fits without sign
            // loss.
            var dataType = ULDataType.BigInt;
            CreateLogEntryElementsTable(dataType, tableName);
        }

        private void CreateLogEntryNumberElementsTable()
        {
            var tableName = Strings.LogDb.LogEntryNumberElements.TableName;
            var dataType = ULDataType.BigInt;
            CreateLogEntryElementsTable(dataType, tableName);
        }

        private void CreateLogEntryTextElementsTable()
        {
            var tableName = Strings.LogDb.LogEntryTextElements.TableName;
            var dataType = ULDataType.NVarChar(4000);
            CreateLogEntryElementsTable(dataType, tableName);
        }

        private void CreateLogEntryBoolElementsTable()
        {
            var tableName = Strings.LogDb.LogEntryBoolElements.TableName;
            var dataType = ULDataType.Bit;
            CreateLogEntryElementsTable(dataType, tableName);
        }

        private void CreateLogEntryDatetimeElementsTable()
        {
            var tableName = Strings.LogDb.LogEntryDatetimeElements.TableName;
            var dataType = ULDataType.DateTime;
            CreateLogEntryElementsTable(dataType, tableName);
        }
    }
}
