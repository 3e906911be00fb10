/*
 * Moves log text values out of LogEntryTextElements into a table of distinct strings plus a link
 * table. It creates UniqueLogTextElements and LogEntryTextElementRelations, sets CSValue to a
 * case-sensitive collation, and adds a trigger that rejects every update of stored strings. It
 * then fills both tables from the old table and drops it. Last, it adds lookup indexes and
 * replaces the two single-column LogEntries indexes with one composite index on LogNumber and
 * SearchDateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
	class Update_LogDb_20181003 : LogDbUpdate
	{
		public Update_LogDb_20181003() : base(TimeSpan.FromMinutes(120))
		{

		}

		public override void Execute()
		{
            var tabNameUniqueTextInfo = "UniqueLogTextElements";
            var columnNameIDInfo = "ID";
            // The INSERT further down leaves ID out, so its values come from this column's
            // definition. Both the relation table and the indexes use ID to refer to a string.
            var columnsInfo = new List<ColumnSetup>() {
                new ColumnSetup("ID", ULDataType.BigInt, false, true),
                new ColumnSetup("ItemType", ULDataType.Int, false, false),
                new ColumnSetup("CSValue", ULDataType.NVarChar(260)),
                new ColumnSetup("CIValue", ULDataType.NVarChar(260))
            };
            var pkInfo = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(tabNameUniqueTextInfo), columnNameIDInfo);
            SchemaManipulator.CreateTable(DatabaseType, tabNameUniqueTextInfo, columnsInfo, pkInfo);

            var tabNameUL = "LogEntryTextElementRelations";
            var columnsUL = new List<ColumnSetup>() {
                new ColumnSetup("LogEntryID", ULDataType.BigInt),
                new ColumnSetup("UniqueTextID", ULDataType.BigInt),
            };
            // The key is the pair, so a log entry links to a given string at most once.
            var pkUL = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(tabNameUL), new List<string>() {
                "LogEntryID",
                "UniqueTextID"
            });
            // The LogEntries link gets Cascade as its first action and NoAction as its second. The
            // link to the string table uses NoAction for both.
            var fkEntriesUL = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.NoAction, "FK_LogEntries", "LogEntryID", "LogEntries", "ID");
            var fkUniqueTextUL = new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.NoAction, "FK_UniqueLogTextElements", "UniqueTextID", tabNameUniqueTextInfo, "ID");

            SchemaManipulator.CreateTable(DatabaseType, tabNameUL, columnsUL, pkUL, new[] { fkEntriesUL, fkUniqueTextUL });

            // The CS_AS collation makes comparisons case- and accent-sensitive, so 'Door' and
            // 'door' stay separate values. The distinct copy and the join below repeat this
            // collation so they match the same way.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE [UniqueLogTextElements]ALTER COLUMN [CSValue] NVARCHAR(260) COLLATE Danish_Norwegian_CS_AS NOT NULL");

            // Any UPDATE on the table raises an error and rolls back the transaction, so strings
            // can only be added, never changed in place. The inserts that follow are unaffected.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "CREATE TRIGGER PreventUniqueStringUpdate ON [UniqueLogTextElements] AFTER UPDATE AS BEGIN RAISERROR('You can not update unique strings (please create a new string)', 16, 1); ROLLBACK TRANSACTION; RETURN; END;");

            // Copies each distinct (ItemType, Value) pair, compared case-sensitively, into the
            // string table, putting the same text in CSValue and CIValue. Example: rows 'Door',
            // 'Door' and 'door' with one ItemType yield two unique rows.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "DECLARE @tempUniqueStrings TABLE([ItemType] bigint, [CSValue] NVARCHAR(260) COLLATE Danish_Norwegian_CS_AS NOT NULL); INSERT @tempUniqueStrings([ItemType], [CSValue]) (SELECT DISTINCT[ItemType],[Value] COLLATE Danish_Norwegian_CS_AS FROM[LogEntryTextElements]); INSERT INTO[UniqueLogTextElements]([ItemType],[CSValue],[CIValue]) (SELECT[ItemType],[CSValue],[CSValue] from @tempUniqueStrings)");
            // Links every old text row to its string by ItemType and exact-case value. This has to
            // run before the DROP, which removes the table the join reads.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "INSERT INTO[LogEntryTextElementRelations] ([LogEntryID],[UniqueTextID]) SELECT [LogEntryTextElements].[LogEntryID],[UniqueLogTextElements].[ID] as UniqueTextID FROM[LogEntryTextElements] INNER JOIN [UniqueLogTextElements] ON [LogEntryTextElements].[ItemType] = [UniqueLogTextElements].[ItemType] AND[LogEntryTextElements].[Value] COLLATE Danish_Norwegian_CS_AS = [UniqueLogTextElements].[CSValue]");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "DROP TABLE [dbo].[LogEntryTextElements]");

            // The unique index holds because the copy used DISTINCT on the same pair. The CIValue
            // index on the next line is not unique.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "CREATE UNIQUE NONCLUSTERED INDEX[UX_UniqueLogTextElements_ItemType_CSValue] ON[dbo].[UniqueLogTextElements] ([ItemType],[CSValue] ASC) INCLUDE ([ID]) WITH(FILLFACTOR = 90) ON[PRIMARY]");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "CREATE NONCLUSTERED INDEX[IX_LogTextElements_ItemType_CIValue] ON[dbo].[UniqueLogTextElements] ([ItemType],[CIValue] ASC) INCLUDE ([ID]) WITH(FILLFACTOR = 90) ON[PRIMARY]");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "CREATE NONCLUSTERED INDEX [IX_LogEntryTextElementRelations_UniqueTextID] ON [dbo].[LogEntryTextElementRelations] ([UniqueTextID] ASC) INCLUDE ([LogEntryID]) WITH (FILLFACTOR = 50) ON [PRIMARY]");

            // Each drop is skipped when the index is missing, so the composite index below
            // replaces them either way.
            if (SchemaManipulator.ExistingIndex(DatabaseType, "LogEntries", "IX_LogEntriesSearchDateTime"))
				SchemaManipulator.DropIndexes(DatabaseType, "LogEntries", "IX_LogEntriesSearchDateTime");
			if (SchemaManipulator.ExistingIndex(DatabaseType, "LogEntries", "IX_LogEntriesLogNumber"))
				SchemaManipulator.DropIndexes(DatabaseType, "LogEntries", "IX_LogEntriesLogNumber");
			var tabName = "LogEntries";
			var index = new IndexSetup(IndexSetup.GetDefaultName("LogEntries", "LogNumber_SearchDateTime", false), ULIndexKeyType.Default, new[] { "LogNumber", "SearchDateTime" } );
			SchemaManipulator.AddIndexes(DatabaseType, tabName, index);
		}
	}
}
