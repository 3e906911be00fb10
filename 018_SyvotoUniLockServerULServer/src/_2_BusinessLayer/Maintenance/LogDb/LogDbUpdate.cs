using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    /// <summary>
    /// This is the base class for every log database step. Each step's Execute only adds to the
    /// schema, so the steps depend on running in revision order.
    /// </summary>
    internal abstract class LogDbUpdate : DatabaseUpdate
    {
        #region Constructors

        protected LogDbUpdate() { }
        /// <summary>
        /// The overloads mirror DatabaseUpdate, so a step can choose its revision, whether it runs
        /// in a transaction scope, or a longer transaction timeout for large data moves.
        /// </summary>
        protected LogDbUpdate(DateTime revision) : base(revision) { }
        protected LogDbUpdate(bool useTransactionScope) : base(useTransactionScope) { }
        protected LogDbUpdate(DateTime revision, bool useTransactionScope) : base(revision, useTransactionScope) { }
        protected LogDbUpdate(TimeSpan transactionTimeout) : base(transactionTimeout) { }
        protected LogDbUpdate(DateTime revision, TimeSpan transactionTimeout) : base(revision, transactionTimeout) { }

        #endregion

        #region Properties

        public override DatabaseType DatabaseType
        {
            get { return DatabaseType.Log; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create a new table for LogEntryElements. This allows us to store the values in real datatypes
        /// and not as varbinary
        /// </summary>
        protected void CreateLogEntryElementsTable(ULDataType dataType, string tableName)
        {
            // Create a list of columns for the LogEntryElements table
            List<ColumnSetup> columns = new List<ColumnSetup>();

            // The Log Entry ID
            ColumnSetup column = new ColumnSetup("LogEntryID", ULDataType.BigInt, false, false, null, null);
            // LogEntryID is a bigint so that it matches the bigint ID of the new LogEntries table,
            // which the foreign key below requires.
            columns.Add(column);

            // The type of log entry element (i.e., OID, Datetime, int, boolean, text)
            column = new ColumnSetup(Strings.LogDb.LogEntry.ItemType, ULDataType.Int, false, false, null, null);
            columns.Add(column);

            // The value of the log entry element
            column = new ColumnSetup(Strings.LogDb.LogEntry.Value, dataType, false, false, null, null);
            // Value is not nullable, so an element that has no value must be left out rather than
            // stored as null.
            columns.Add(column);

            // Create the table
            SchemaManipulator.CreateTable(this.DatabaseType, tableName, columns);

            // Create an index for the primary key containing the log entry ID and element type
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName(tableName, Strings.LogDb.LogEntry.ID, false), ULIndexKeyType.PrimaryKey, new List<string>() { "LogEntryID", Strings.LogDb.LogEntry.ItemType });
            // The primary key is (LogEntryID, ItemType), so one entry can hold at most one value
            // per item type in each element table. A second value of the same type for the same
            // entry fails with a key violation.
            SchemaManipulator.AddIndexes(this.DatabaseType, tableName, index);

            // Create the foreign key to LogEntries
            ForeignKeySetup key = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName(tableName, Strings.LogDb.LogEntry.ID), "LogEntryID", UTDatabase.TableNameFromType(UniLockObjectType.Log, false), Strings.LogDb.LogEntry.ID);
            // Deleting or renumbering a log entry cascades to its elements. The LogEntries table
            // has to exist, with its ID primary key, before this call.
            SchemaManipulator.AddForeignKeys(this.DatabaseType, tableName, key);
        }

        #endregion
    }
}
