/*
 * Adds a required SearchDateTime column to LogEntries, set to each row's PC time or, where
 * present, a valid datetime element.
 */
using System;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb
{
    internal class Update_LogDb_20180906 : LogDbUpdate
    {
        public Update_LogDb_20180906() : base(TimeSpan.FromMinutes(20))
        {
        }

        public override void Execute()
        {
            // Add column
            var sql = "ALTER TABLE [dbo].[LogEntries] ADD [SearchDateTime] DATETIME NULL";
            // Separate batches make the new column exist before the UPDATE statements naming it
            // are compiled.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // Populate new column
            sql = "UPDATE [dbo].[LogEntries] SET [SearchDateTime] = [PCDateTime]";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // Update with real event time if valid
            sql = "UPDATE [dbo].[LogEntries] SET [SearchDateTime] = [DTElemnt].Value " +
                  "FROM [UniLockLog].[dbo].[LogEntries] " +
                  "INNER JOIN [LogEntryDatetimeElements] DTElemnt " +
                  "on [LogEntries].[ID] = [DTElemnt].[LogEntryID] " +
                  "WHERE  " +
                  "[DTElemnt].[ItemType] = 10001 AND [DTElemnt].[Value] > '1800-01-01 00:00:00.000'";

            // Example: a row with PCDateTime 12:00 and a type 10001 element of 11:58 ends with
            // 11:58; elements dated 1800-01-01 or earlier leave the PC time in place.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

            // Null values should not be allowed
            sql = "ALTER TABLE [dbo].[LogEntries] ALTER COLUMN [SearchDateTime] DATETIME NOT NULL";
            // This succeeds only because the earlier UPDATE gave every row a value.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);
        }
    }
}
