/*
 * Adds a nullable AlarmDisarmed bit to LogEntries and fills it from existing data. Entries with a
 * nonzero AlarmType get 0. The second UPDATE then sets 1 on entries that have an Oid element of
 * ItemType 11, overriding the 0 where both apply. Entries matching neither stay NULL. An index on
 * the new column is added last.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
	class Update_LogDb_20181009 : LogDbUpdate
	{
		public Update_LogDb_20181009() : base(TimeSpan.FromMinutes(120))
		{
		}

		public override void Execute()
		{
			SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE [LogEntries] ADD [AlarmDisarmed] BIT NULL");
			SchemaManipulator.ExecuteNonQuery(DatabaseType, "UPDATE [LogEntries] SET [AlarmDisarmed] = 0 WHERE [LogEntries].[AlarmType] != 0");
			SchemaManipulator.ExecuteNonQuery(DatabaseType, "UPDATE [LogEntries] SET[AlarmDisarmed] = 1 WHERE [ID] IN(SELECT [LogEntryID] FROM [LogEntryOidElements] WHERE [LogEntryOidElements].ItemType = 11)");
			SchemaManipulator.ExecuteNonQuery(DatabaseType, "CREATE NONCLUSTERED INDEX [IX_LogEntries_AlarmDisarmed] ON [LogEntries]([AlarmDisarmed] ASC)");
		}
	}
}
