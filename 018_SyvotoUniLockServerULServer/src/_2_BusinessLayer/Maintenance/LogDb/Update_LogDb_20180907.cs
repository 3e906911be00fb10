/*
 * Renames the primary-key indexes so the new LogEntries table and its five element tables use PK_
 * names, and the old table keeps its key as PK_LogEntriesOld.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20180907 : LogDbUpdate
    {
        public override void Execute()
        {
            // This must run first: the old table still holds the name PK_LogEntries, and SQL
            // Server needs a primary key's name to be unique within a schema, so the next rename
            // would fail.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntriesOld.PK_LogEntries', N'PK_LogEntriesOld', N'INDEX'");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntries.IX_LogEntriesID', N'PK_LogEntries', N'INDEX'");

            // The same IX_...ID to PK_ rename is applied to each element table.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryBoolElements.IX_LogEntryBoolElementsID', N'PK_LogEntryBoolElements', N'INDEX'");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryDatetimeElements.IX_LogEntryDatetimeElementsID', N'PK_LogEntryDatetimeElements', N'INDEX'");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryNumberElements.IX_LogEntryNumberElementsID', N'PK_LogEntryNumberElements', N'INDEX'");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryOidElements.IX_LogEntryOidElementsID', N'PK_LogEntryOidElements', N'INDEX'");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "EXEC sp_rename N'LogEntryTextElements.IX_LogEntryTextElementsID', N'PK_LogEntryTextElements', N'INDEX'");
        }
    }
}
