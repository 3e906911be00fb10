/*
 * Renames objects created by earlier log updates. Indexes take the pattern table name then column
 * names without underscores. Foreign keys take FK_ then the owning table then the referenced
 * table. No existence checks are made, so every object must still carry the old name shown, as
 * created by the 20181003 and 20181009 updates.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
	class Update_LogDb_20181030 : LogDbUpdate
	{
		public override void Execute()
		{
			// Need to fix names haphazardly generated earlier.
			SchemaManipulator.RenameIndex(DatabaseType, "LogEntries", "IX_LogEntries_AlarmDisarmed", "IX_LogEntriesAlarmDisarmed");
			SchemaManipulator.RenameIndex(DatabaseType, "LogEntryTextElementRelations", "IX_LogEntryTextElementRelations_UniqueTextID", "IX_LogEntryTextElementRelationsUniqueTextID");

			SchemaManipulator.RenameForeignKey(DatabaseType, "LogEntryTextElementRelations", "FK_LogEntries", "FK_LogEntryTextElementRelations_LogEntries");
			SchemaManipulator.RenameForeignKey(DatabaseType, "LogEntryTextElementRelations", "FK_UniqueLogTextElements", "FK_LogEntryTextElementRelations_UniqueLogTextElements");

			SchemaManipulator.RenameIndex(DatabaseType, "UniqueLogTextElements", "IX_LogTextElements_ItemType_CIValue", "IX_UniqueLogTextElementsItemTypeCIValue");
			SchemaManipulator.RenameIndex(DatabaseType, "UniqueLogTextElements", "UX_UniqueLogTextElements_ItemType_CSValue", "UX_UniqueLogTextElementsItemTypeCSValue");
		}
	}
}
