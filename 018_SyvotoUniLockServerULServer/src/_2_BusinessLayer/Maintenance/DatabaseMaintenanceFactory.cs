/*
 * Builds the ordered list of schema and data updates for the log database and returns it. Each
 * update pairs a few leading arguments (integers, sometimes a bool or a TimeSpan) with a lambda
 * that receives a dbType and changes that database through SchemaManipulator. The lambdas are only
 * registered here, not run. Later updates assume the tables, columns and indexes made by earlier
 * ones: the 2018 group builds new LogEntries and element tables from LogEntriesOld, then adds
 * search columns, splits text values into a shared store, and renames keys and indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.General.Management.SqlServer;
using System.Data.SqlClient;
using Syvoto.General.Management;
using System.Data.SqlTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal partial class DatabaseMaintenanceFactory : DatabaseMaintenanceBase, IDatabaseMaintenanceFactory 
    {
        //******************************************************************
        // GetDatabaseUpdateLogDB
        //
        //! \brief   Get database updates - SyvotoLog DB
        //
        //! \details   
        //
        //! \date    2015-05-05
        //
        //! \version 1.0.0

        private DatabaseMaintenance GetDatabaseUpdateLogDB()
        {
            // Collects the log-database updates. Each Add below registers one update in source
            // order, and the filled object is returned at the end.
            var databaseMaintenance = new DatabaseMaintenance(DatabaseType.LOG);

            // The only registration here that passes a bool before the lambda. The lambda changes
            // file auto-growth only and touches no table.
            databaseMaintenance.Add(m_UpdateFactory.Get(2010, 1, 1, false, dbType =>
            {
                // The log database grows in steps of 10000 kilobytes.
                SchemaManipulator.SetAutoGrowth(dbType, ULFileGrowthType.KB, 10000);
            }));

            // Registers an update that extends LogEntries with disarm and alarm fields.
            databaseMaintenance.Add(m_UpdateFactory.Get(2011, 4, 27, dbType =>
            {
                // Five ColumnSetup entries built with the same two flags, so AddColumns can apply
                // them in one call.
                var columns = new List<ColumnSetup>
                {
                    new ColumnSetup("SecurityLevel", ULDataType.TinyInt, true, false),
                    new ColumnSetup("IsAlarm", ULDataType.Bit, true, false),
                    new ColumnSetup("OperatorDisarmOID", ULDataType.Int, true, false),
                    new ColumnSetup("OperatorDisarmName", ULDataType.NVarChar(50), true, false),
                    new ColumnSetup("OperatorDisarmTime", ULDataType.DateTime, true, false)
                };

                // The whole list goes into one AddColumns call on LogEntries, not one call per
                // column.
                SchemaManipulator.AddColumns(dbType, "LogEntries", columns);
            }));

            // A separate update that adds OperatorDisarmTime by itself. It uses the same
            // definition as the last entry of the earlier list.
            databaseMaintenance.Add(m_UpdateFactory.Get(2011, 8, 22, dbType =>
            {
                var newColumn = new ColumnSetup("OperatorDisarmTime", ULDataType.DateTime, true, false);
                // The single ColumnSetup is wrapped in an array here, while later calls pass a
                // lone ColumnSetup directly.
                SchemaManipulator.AddColumns(dbType, "LogEntries", new[] { newColumn });
            }));

            // Registers an update that puts a default-named index on LogEntries.PC_Tid.
            databaseMaintenance.Add(m_UpdateFactory.Get(2012, 9, 25, dbType =>
            {
                // The index name comes from IndexSetup.GetDefaultName with only the table name and
                // false, so the name does not depend on the PC_Tid column.
                var newIndex = new IndexSetup(IndexSetup.GetDefaultName("LogEntries", false), ULIndexKeyType.None, "PC_Tid");
                // The existence check lets the lambda run again without trying to create an index
                // whose name is already on the table.
                if (!SchemaManipulator.ExistingIndex(dbType, "LogEntries", newIndex.Name))
                {
                    SchemaManipulator.AddIndexes(dbType, "LogEntries", newIndex);
                }
            }));

            // Registers an update that adds a two-column index on LogEntries under a fixed name.
            databaseMaintenance.Add(m_UpdateFactory.Get(2014, 1, 14, dbType =>
            {
                // The key order is IsAlarm first, then OperatorDisarmOID. Lookups that filter on
                // IsAlarm can seek this index; lookups on OperatorDisarmOID alone cannot.
                var newIndex = new IndexSetup(
                                    "IX_IsAlarmOperatorDisarm",
                                    ULIndexKeyType.None,
                                    new List<string> {
                                        "IsAlarm",
                                        "OperatorDisarmOID" }
                                     );

                // Same guard as the earlier index: skip creation when an index of this name
                // already exists on LogEntries.
                if (!SchemaManipulator.ExistingIndex(dbType, "LogEntries", newIndex.Name))
                {
                    SchemaManipulator.AddIndexes(dbType, "LogEntries", newIndex);
                }
            }));

            // Registers an update that adds the String4 text column to LogEntries.
            databaseMaintenance.Add(m_UpdateFactory.Get(2014, 4, 25, dbType =>
            {
                // NVARCHAR(450) takes at most 450 × 2 = 900 bytes. That is the SQL Server key-size
                // limit the index-dropping update further down refers to.
                var columnSetup = new ColumnSetup("String4", ULDataType.NVarChar(450), true, false);
                SchemaManipulator.AddColumns(dbType, "LogEntries", columnSetup);
            }));

            // Registers an update that creates the MachineInfo table with eight columns.
            databaseMaintenance.Add(m_UpdateFactory.Get(2014, 6, 17, dbType =>
            {
                var columns = new List<ColumnSetup>
            {
                new ColumnSetup("ProgramVersion", ULDataType.SmallInt, true, false),
                new ColumnSetup("ProgramRevision", ULDataType.DateTime, true, false),
                new ColumnSetup("LastStartedMachineName", ULDataType.NVarChar(50), true, false),
                new ColumnSetup("CurrentMachineName", ULDataType.NVarChar(50), true, false),
                new ColumnSetup("StatusNumber", ULDataType.TinyInt, true, false),
                new ColumnSetup("PollingActive", ULDataType.Bit, true, false),
                new ColumnSetup("UserPollingActive", ULDataType.Bit, true, false),
                new ColumnSetup("DatabaseRevision", ULDataType.DateTime, true, false)
            };

                // Creates MachineInfo from the eight-column list, with no primary key argument,
                // unlike the CreateTable calls further down.
                SchemaManipulator.CreateTable(dbType, "MachineInfo", columns);
            }));

            // This code was not executed because of IF... ELSE structure in MAintainLOgTable
            // However when Control Room and Viewer was installed we need to force code to execute, 
            //  in a new literation. Therefore a new update was established.
            databaseMaintenance.Add(m_UpdateFactory.Get(2016, 02, 23, dbType =>
            {
                // Adds ProgramBuildNumber as a separate update. This follows the existing note
                // that the column had to be added in an update of its own.
                var column = new ColumnSetup("ProgramBuildNumber", ULDataType.Int, true, false);

                // Passes one ColumnSetup straight to AddColumns for MachineInfo.
                SchemaManipulator.AddColumns(dbType, "MachineInfo", column);
            }));

            /* Recreating database log database.
            * Writing to log database is super slow due to constant inserts into existing log tables.
            * Recreating the entire LogEntries database would take too much time,
            * so we create new LogEntries, rename old LogEntries, and using new LogEntries as the LogEntries.
            **/
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 4, 16, TimeSpan.FromMinutes(20), dbType =>
                {
                    // The helper calls run in this order before the two INSERTs. The INSERTs
                    // expect NewAndOldLogXRef, LogEntries and LogEntriesOld to exist once the
                    // helpers return.
                    MaintainLogDB_CreateLogEntriesNewTable(dbType);
                    MaintainLogDB_CreateLogEntriesXrefTable(dbType);
                    MaintainLogDB_CreateLogEntryOidElementsTable(dbType);
                    MaintainLogDB_CreateLogEntryNumberElementsTable(dbType);
                    MaintainLogDB_CreateLogEntryTextElementsTable(dbType);
                    MaintainLogDB_CreateLogEntryBoolElementsTable(dbType);
                    MaintainLogDB_CreateLogEntryDatetimeElementsTable(dbType);

                    // Copies every ID from LogEntriesOld into the cross-reference table in
                    // ascending ID order, with IsConverted set to 0 for each row.
                    var textCommand = "INSERT INTO NewAndOldLogXRef (LogEntryOidOld, IsConverted) SELECT ID, 0 FROM LogEntriesOld ORDER BY ID";
                    SchemaManipulator.ExecuteNonQuery(dbType, textCommand);

                    // Inserts one placeholder row into LogEntries for each old row, with
                    // PCDatetime 0, LogNumber -1 and AlarmType 0. For example, an old table with
                    // IDs 5, 9 and 12 gives three xref rows and three placeholder rows.
                    textCommand = "INSERT INTO LogEntries(PCDatetime, LogNumber, AlarmType) SELECT 0, -1, 0 FROM LogEntriesOld ORDER BY ID";
                    SchemaManipulator.ExecuteNonQuery(dbType, textCommand);

                }));

            // Registers a second migration pass with a 20-minute TimeSpan. It rebuilds the
            // cross-reference table and restores placeholder rows from it.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 4, TimeSpan.FromMinutes(20), dbType =>
            {

                // The cross-reference table is dropped before it is recreated, so the
                // re-population below starts from an empty table instead of adding to existing
                // rows.
                SchemaManipulator.DropTable(dbType, "NewAndOldLogXRef");

                    // Insert new ids into oldid to newid xref table
                    MaintainLogDB_CreateLogEntriesXrefTable(dbType);
                    // Repeats the earlier copy of all LogEntriesOld IDs into the rebuilt
                    // cross-reference table, in ID order, with IsConverted 0.
                    var textCommand = "INSERT INTO NewAndOldLogXRef (LogEntryOidOld, IsConverted) SELECT ID, 0 FROM LogEntriesOld ORDER BY ID";
                    SchemaManipulator.ExecuteNonQuery(dbType, textCommand);

                    // Delete rows that are already copied in previous attempts:
                    textCommand = "DELETE FROM LogEntries WHERE LogEntries.ID <= (SELECT MAX(LogEntryOidNew) FROM NewAndOldLogXRef)";
                    // Removes LogEntries rows whose ID is at or below the highest LogEntryOidNew.
                    // If that column holds no non-null value, MAX returns NULL, the comparison
                    // matches nothing, and no row is deleted.
                    SchemaManipulator.ExecuteNonQuery(dbType, textCommand);

                    // reset new ids that are already copied in previous attempts:
                    textCommand = "SET IDENTITY_INSERT LogEntries ON INSERT INTO LogEntries(ID, PCDatetime, LogNumber, AlarmType) SELECT LogEntryOidNew, 0, -1, 0 FROM NewAndOldLogXRef ORDER BY LogEntryOidNew";
                    // IDENTITY_INSERT ON and the INSERT are sent in one batch, so the setting is
                    // in force for that INSERT. It lets each placeholder row take the explicit ID
                    // from LogEntryOidNew instead of a generated one.
                    SchemaManipulator.ExecuteNonQuery(dbType, textCommand);
                }));

            // Registers an update that drops two named indexes from LogEntriesOld.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 5, dbType =>
            {
                //Drops LogEntriesOld indexes if existing indexes are too big (exceeds max 900 byte limit)
                //IX_IsAlarmOperatorDisarm IX_LogEntries
                SchemaManipulator.DropIndexes(dbType, "LogEntriesOld", "IX_IsAlarmOperatorDisarm", "IX_LogEntries");
            }));
            // The four statements must run in this order. The column starts nullable, every row
            // gets PCDateTime, and rows with a datetime element of the item type in the WHERE
            // clause, above its cutoff, take that element's value. Only then is NOT NULL set,
            // which would fail if any row were still NULL.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 6, TimeSpan.FromMinutes(20), dbType =>
                {
                    // add searchdatetime column, as we need to copy this from pc-datetime or DTElemnt
                    SchemaManipulator.ExecuteNonQuery(dbType, "ALTER TABLE [dbo].[LogEntries] ADD [SearchDateTime] DATETIME NULL");

                    // set all to pc-datetime - other will be set to DTElemnt value later
                    SchemaManipulator.ExecuteNonQuery(dbType, "UPDATE [dbo].[LogEntries] SET [SearchDateTime] = [PCDateTime]");

                    // set rows with DTElemnt value ytpe10001 as search date time
                    SchemaManipulator.ExecuteNonQuery(dbType, "UPDATE [dbo].[LogEntries] SET [SearchDateTime] = [DTElemnt].Value FROM [UniLockLog].[dbo].[LogEntries] INNER JOIN [LogEntryDatetimeElements] DTElemnt on [LogEntries].[ID] = [DTElemnt].[LogEntryID] WHERE  [DTElemnt].[ItemType] = 10001 AND [DTElemnt].[Value] > '1800-01-01 00:00:00.000'");

                    // add not null constraint to search date time
                    SchemaManipulator.ExecuteNonQuery(dbType, "ALTER TABLE [dbo].[LogEntries] ALTER COLUMN [SearchDateTime] DATETIME NOT NULL");
                }));

            // Renames the primary key on LogEntriesOld first. That frees the PK_LogEntries name,
            // which is then given to LogEntries' IX_LogEntriesID, since SQL Server requires
            // constraint names to be unique within a schema. The other element tables get their
            // own PK_ names.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 7, dbType =>
                {
                    // rename? LogEntriesOld indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntriesOld.PK_LogEntries', N'PK_LogEntriesOld', N'INDEX'");

                    // rename? LogEntries indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntries.IX_LogEntriesID', N'PK_LogEntries', N'INDEX'");

                    // rename? LogEntryBoolElements indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntryBoolElements.IX_LogEntryBoolElementsID', N'PK_LogEntryBoolElements', N'INDEX'");

                    // rename? LogEntryDatetimeElements indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntryDatetimeElements.IX_LogEntryDatetimeElementsID', N'PK_LogEntryDatetimeElements', N'INDEX'");

                    // rename? LogEntryNumberElements indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntryNumberElements.IX_LogEntryNumberElementsID', N'PK_LogEntryNumberElements', N'INDEX'");

                    // rename? LogEntryOidElements indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntryOidElements.IX_LogEntryOidElementsID', N'PK_LogEntryOidElements', N'INDEX'");

                    // rename? LogEntryTextElements indexes
                    SchemaManipulator.ExecuteNonQuery(dbType, "EXEC sp_rename N'LogEntryTextElements.IX_LogEntryTextElementsID', N'PK_LogEntryTextElements', N'INDEX'");
                }));
            // Adds four single-column indexes, each under a default name and each skipped if an
            // index of that name already exists on the table.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 8, TimeSpan.FromMinutes(20), dbType =>
                {
                    // New indexes on LogEntries for search
                    {
                        // Each brace block gives its own scope, so tableName, columnName and
                        // newIndex can be declared again in the next block.
                        var tableName = "LogEntries";
                        var columnName = "LogNumber";
                        var newIndex = new IndexSetup(
                                            IndexSetup.GetDefaultName(tableName, columnName, false),
                                            ULIndexKeyType.None,
                                            columnName);
                        // The guard lets a repeat run of this update skip indexes that are already
                        // in place.
                        if (!SchemaManipulator.ExistingIndex(dbType, tableName, newIndex.Name))
                        {
                            SchemaManipulator.AddIndexes(dbType, tableName, newIndex);
                        }
                    }

                    {
                        var tableName = "LogEntries";
                        var columnName = "SearchDateTime";
                        var newIndex = new IndexSetup(
                                            IndexSetup.GetDefaultName(tableName, columnName, false),
                                            ULIndexKeyType.None,
                                            columnName);
                        if (!SchemaManipulator.ExistingIndex(dbType, tableName, newIndex.Name))
                        {
                            SchemaManipulator.AddIndexes(dbType, tableName, newIndex);
                        }
                    }

                    // new ItemType indexes on Elements tables
                    {
                        // ItemType indexes for the element tables, starting with
                        // LogEntryOidElements.
                        var tableName = "LogEntryOidElements";
                        var columnName = "ItemType";
                        var newIndex = new IndexSetup(
                                            IndexSetup.GetDefaultName(tableName, columnName, false),
                                            ULIndexKeyType.None,
                                            columnName);
                        if (!SchemaManipulator.ExistingIndex(dbType, tableName, newIndex.Name))
                        {
                            SchemaManipulator.AddIndexes(dbType, tableName, newIndex);
                        }
                    }


                    {
                        // Same pattern for LogEntryTextElements. This table is dropped later in
                        // the 2018,10,3 update, and its index goes with it.
                        var tableName = "LogEntryTextElements";
                        var columnName = "ItemType";
                        var newIndex = new IndexSetup(
                                            IndexSetup.GetDefaultName(tableName, columnName, false),
                                            ULIndexKeyType.None,
                                            columnName);
                        if (!SchemaManipulator.ExistingIndex(dbType, tableName, newIndex.Name))
                        {
                            SchemaManipulator.AddIndexes(dbType, tableName, newIndex);
                        }
                    }
                }));
            // Registers a single ALTER with a 120-minute TimeSpan. The change to NOT NULL succeeds
            // only if no row in LogEntryTextElements has NULL in Value.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 9, 9, TimeSpan.FromMinutes(120), dbType =>
                {
                    // Change return-message in LogEntryTextElements to NOT NULL since null are not really used in that way
                    SchemaManipulator.ExecuteNonQuery(dbType, "ALTER TABLE [LogEntryTextElements] ALTER COLUMN [Value] NVARCHAR(260) NOT NULL");
                }));
            // Moves text values into a store of unique strings. It creates the store and a
            // relations table, sets the case-sensitive collation, adds an update-blocking trigger,
            // fills the store, links entries to strings, drops the old table, and builds indexes
            // last.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 10, 3, TimeSpan.FromMinutes(120), dbType =>
                {
                    // Create TextElements (Value) information database:
                    {
                        // The unique text store keeps each string twice: CSValue for exact
                        // matching and CIValue for lookups that ignore case.
                        var tableName = "UniqueLogTextElements";
                        var columnName = "ID";
                        var listColumnsTextTable = new List<ColumnSetup>
                        {
                            new ColumnSetup("ID", ULDataType.BigInt, false, true),
                            new ColumnSetup("ItemType", ULDataType.Int, false, false),
                            new ColumnSetup("CSValue", ULDataType.NVarChar(260), false, false),
                            new ColumnSetup("CIValue", ULDataType.NVarChar(260), false, false)
                        };


                        // The primary key of the store is its ID column, under the default primary
                        // key name for the table.
                        var newPKey = new PrimaryKeySetup(
                            PrimaryKeySetup.GetDefaultName(tableName),
                            columnName);

                        SchemaManipulator.CreateTable(dbType, tableName, listColumnsTextTable, newPKey);
                    }
                    {
                        // The relations table maps log entries to unique strings, with one row per
                        // pair.
                        var tableName = "LogEntryTextElementRelations";
                        var columnNameLogEntryId = "LogEntryID";
                        var columnNameTextId = "UniqueTextID";
                        var listColumnsXRefTextTable = new List<ColumnSetup>
                        {
                            new ColumnSetup("LogEntryID", ULDataType.BigInt, false, false),
                            new ColumnSetup("UniqueTextID", ULDataType.BigInt, false, false),
                        };

                        // The composite key on (LogEntryID, UniqueTextID) means the same entry and
                        // string can be linked only once. A second identical pair would break the
                        // key.
                        var newPKey = new PrimaryKeySetup(
                            PrimaryKeySetup.GetDefaultName(tableName),
                            new List<string> {
                                columnNameLogEntryId,
                                columnNameTextId});

                        // fk1 ties LogEntryID to LogEntries.ID and passes Cascade as its first
                        // action. fk2 ties UniqueTextID to the store and passes NoAction for both
                        // actions.
                        var fk1 = new ForeignKeySetup(
                            ULForeignKeyAction.Cascade,
                            ULForeignKeyAction.NoAction,
                            "FK_LogEntries", columnNameLogEntryId, "LogEntries", "ID");
                        var fk2 = new ForeignKeySetup(
                            ULForeignKeyAction.NoAction,
                            ULForeignKeyAction.NoAction,
                            "FK_UniqueLogTextElements", columnNameTextId, "UniqueLogTextElements", "ID");

                        // Creates the relations table together with its composite key and both
                        // foreign keys in one call.
                        SchemaManipulator.CreateTable(dbType, tableName, listColumnsXRefTextTable, newPKey, new[] { fk1, fk2 });
                    }
                    {
                        //  Ensure case sensibility for the unique string table; ItemType+CSValue indexed
                        SchemaManipulator.ExecuteNonQuery(dbType, "ALTER TABLE [UniqueLogTextElements]" +
                            "ALTER COLUMN [CSValue] NVARCHAR(260) COLLATE Danish_Norwegian_CS_AS NOT NULL");

                    }
                    {
                        // Triger to make sure strings are not updatable afterwards
                        SchemaManipulator.ExecuteNonQuery(dbType,
                            "CREATE TRIGGER PreventUniqueStringUpdate " +
                            "ON [UniqueLogTextElements] AFTER UPDATE " +
                            "AS " +
                            "BEGIN " +
                            "RAISERROR('You can not update unique strings (please create a new string)', 16, 1); " +
                            "ROLLBACK TRANSACTION; " +
                            "RETURN; " +
                            "END;");
                    }
                    {
                        // Insert all distinct texts into the unique text table
                        var textCommand = "DECLARE @tempUniqueStrings TABLE(" +
                            "[ItemType] bigint, " +
                            "[CSValue] NVARCHAR(260) COLLATE Danish_Norwegian_CS_AS NOT NULL); " +
                        "INSERT @tempUniqueStrings(" +
                            "[ItemType], [CSValue]) " +
                        "(SELECT " +
                            "DISTINCT[ItemType],[Value] COLLATE Danish_Norwegian_CS_AS FROM[LogEntryTextElements]); " +
                        "INSERT INTO[UniqueLogTextElements](" +
                            "[ItemType],[CSValue],[CIValue]) " +
                        "(SELECT[ItemType],[CSValue],[CSValue] from @tempUniqueStrings)";
                        // The table variable applies DISTINCT under the CS_AS collation, so values
                        // that differ only in case remain separate. For example, "Door" and "door"
                        // with the same ItemType give two store rows. CIValue starts out as a copy
                        // of CSValue.
                        SchemaManipulator.ExecuteNonQuery(dbType, textCommand);
                    }
                    {
                        // Link the text relations
                        var textCommand = "INSERT INTO[LogEntryTextElementRelations] " +
                        "([LogEntryID],[UniqueTextID]) " +
                        "SELECT " +
                        "[LogEntryTextElements].[LogEntryID]," +
                        "[UniqueLogTextElements].[ID] as UniqueTextID " +
                        "FROM[LogEntryTextElements] " +
                        "INNER JOIN [UniqueLogTextElements] " +
                        "ON [LogEntryTextElements].[ItemType] = [UniqueLogTextElements].[ItemType] " +
                        "AND[LogEntryTextElements].[Value] COLLATE Danish_Norwegian_CS_AS = [UniqueLogTextElements].[CSValue]";
                        // Joins on ItemType plus a case-sensitive Value comparison, so each old
                        // text element row finds the one store row with exactly its text.
                        SchemaManipulator.ExecuteNonQuery(dbType, textCommand);
                    }
                    {
                        // Drop old LogEntryTextElements and recreate as new structure
                        var textCommand = "DROP TABLE [dbo].[LogEntryTextElements]";
                        // The old table is dropped only after the link step, because that step
                        // reads from it.
                        SchemaManipulator.ExecuteNonQuery(dbType, textCommand);
                    }

                    // Add indexes last (speeds up update)
                    {
                        //1: Unique store:
                        SchemaManipulator.ExecuteNonQuery(dbType,
                            "CREATE UNIQUE NONCLUSTERED INDEX" +
                            "[UX_UniqueLogTextElements_ItemType_CSValue] ON[dbo].[UniqueLogTextElements] " +
                            "([ItemType],[CSValue] ASC) INCLUDE ([ID]) WITH(FILLFACTOR = 90) ON[PRIMARY]");
                    }
                    {
                        //2: Lookup for case insensitive string
                        SchemaManipulator.ExecuteNonQuery(dbType,
                         "CREATE NONCLUSTERED INDEX" +
                         "[IX_LogTextElements_ItemType_CIValue] ON[dbo].[UniqueLogTextElements] " +
                         "([ItemType],[CIValue] ASC) INCLUDE ([ID]) WITH(FILLFACTOR = 90) ON[PRIMARY]");
                    }
                    {
                        //3: Lookup for id -> relations table to strings
                        SchemaManipulator.ExecuteNonQuery(dbType,
                            "CREATE NONCLUSTERED INDEX " +
                            "[IX_LogEntryTextElementRelations_UniqueTextID] ON " +
                            "[dbo].[LogEntryTextElementRelations] " +
                            "([UniqueTextID] ASC) INCLUDE ([LogEntryID]) WITH (FILLFACTOR = 50) ON [PRIMARY]");
                    }

                    // Create better indexes for datetime (searchDatetime)
                    if (SchemaManipulator.ExistingIndex(dbType, "LogEntries", "IX_LogEntriesSearchDateTime"))
                    {
                        // The earlier single-column index is removed when present, because the
                        // composite index built below takes its place.
                        SchemaManipulator.DropIndexes(dbType, "LogEntries", "IX_LogEntriesSearchDateTime");
                    }
                    // The LogNumber single-column index is dropped the same way, only if it
                    // exists.
                    if (SchemaManipulator.ExistingIndex(dbType, "LogEntries", "IX_LogEntriesLogNumber"))
                    {
                        SchemaManipulator.DropIndexes(dbType, "LogEntries", "IX_LogEntriesLogNumber");
                    }
                    {
                        // The new composite index lists LogNumber before SearchDateTime. Queries
                        // that fix LogNumber can then range-scan dates within it.
                        var tableName = "LogEntries";
                        var newIndex = new IndexSetup(
                                            IndexSetup.GetDefaultName(tableName, "LogNumber_SearchDateTime", false),
                                            ULIndexKeyType.None,
                                            new[] { "LogNumber", "SearchDateTime" });
                        // Adds the composite index under a default name built from the table name
                        // and a "LogNumber_SearchDateTime" label.
                        SchemaManipulator.AddIndexes(dbType, tableName, newIndex);
                    }

                }));

            // Sets AlarmDisarmed in three steps. Rows with AlarmType 0 and no matching element
            // stay NULL. Rows with another AlarmType become 0. Any row with an oid element of the
            // item type in the subquery becomes 1. For example, AlarmType 2 without that element
            // gives 0, and with it gives 1.
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 10, 9, TimeSpan.FromMinutes(120), dbType =>
               {
                // add alarm disarmed column
                SchemaManipulator.ExecuteNonQuery(dbType, "ALTER TABLE [LogEntries] ADD [AlarmDisarmed] BIT NULL");

                // set all alarms to not disarmed
                SchemaManipulator.ExecuteNonQuery(dbType, "UPDATE [LogEntries] SET [AlarmDisarmed] = 0 WHERE [LogEntries].[AlarmType] != 0");

                // set rows with an oid element of item type 11 as disarmed
                SchemaManipulator.ExecuteNonQuery(dbType, "UPDATE [LogEntries] SET[AlarmDisarmed] = 1 WHERE [ID] IN(SELECT [LogEntryID] FROM [LogEntryOidElements] WHERE [LogEntryOidElements].ItemType = 11)");

                // add index
                SchemaManipulator.ExecuteNonQuery(dbType, "CREATE NONCLUSTERED INDEX [IX_LogEntries_AlarmDisarmed] ON [LogEntries]([AlarmDisarmed] ASC)");
               }));

            // 20181016 - cleanup for unused columns in poller table, needed for refactoring UserPolling and Polling
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 10, 16, dbType =>
            {
                // Drops five of the eight columns that MachineInfo was created with in this
                // method. The remaining columns are ProgramVersion, ProgramRevision and
                // DatabaseRevision, plus the later ProgramBuildNumber.
                SchemaManipulator.DropColumns(dbType, "MachineInfo", new[] {
                    "LastStartedMachineName", "CurrentMachineName", "StatusNumber", "PollingActive", "UserPollingActive" });
            }));
            
            // Fixed name issues from earlier changes:
            databaseMaintenance.Add(m_UpdateFactory.Get(2018, 10, 30, dbType =>
            {
                // rename? LogEntries indexes
                SchemaManipulator.RenameIndex(dbType, "LogEntries",
                    "IX_LogEntries_AlarmDisarmed", "IX_LogEntriesAlarmDisarmed");

                // rename? LogEntries indexes
                // think other way round - this is the correct name, there is ambiguity with LogEntries < Log
                SchemaManipulator.RenameIndex(dbType, "LogEntryTextElementRelations",
                    "IX_LogEntryTextElementRelations_UniqueTextID", "IX_LogEntryTextElementRelationsUniqueTextID");
                // rename? LogEntryTextElementRelations FK_LogEntries
                SchemaManipulator.RenameForeignKey(dbType, "LogEntryTextElementRelations", "FK_LogEntries", "FK_LogEntryTextElementRelations_LogEntries");
                // rename? LogEntryTextElementRelations FK_UniqueLogTextElements
                SchemaManipulator.RenameForeignKey(dbType, "LogEntryTextElementRelations", "FK_UniqueLogTextElements", "FK_LogEntryTextElementRelations_UniqueLogTextElements");

                // rename? UniqueLogTextElements indexes
                SchemaManipulator.RenameIndex(dbType, "UniqueLogTextElements",
                    "IX_LogTextElements_ItemType_CIValue", "IX_UniqueLogTextElementsItemTypeCIValue");
                // This rename and the ones above drop the underscores between table and column
                // parts, so the names match the style of the default index names used elsewhere in
                // this method.
                SchemaManipulator.RenameIndex(dbType, "UniqueLogTextElements",
                    "UX_UniqueLogTextElements_ItemType_CSValue", "UX_UniqueLogTextElementsItemTypeCSValue");
            }));

            // Returns the filled collection. The registered lambdas have not run at this point.
            return databaseMaintenance;
        }
    }
}
