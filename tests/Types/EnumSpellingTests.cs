/*
 * Checks log-file formatting: a database-backup-start entry gets the backup-start resource text,
 * and an update that failed gets the error colour.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xunit;

namespace UniLock.Tests.Types
{
    public class EnumSpellingTests
    {
        [Fact]
        public void BackupStartEntryGetsTheBackupStartText()
        {
            LogFileItemData entry = LogFileItemData.DatabaseBackupStart(DateTime.Now);

            Assert.Equal(UnilockResources.LOG_FUNCTION_BACKUP_START, LogFileFormattingUtils.GetFunctionText(entry.Function));
            // Without this check, an empty resource text would still pass the equality check
            // above.
            Assert.NotEmpty(LogFileFormattingUtils.GetFunctionText(entry.Function));
        }

        [Fact]
        public void FailedUpdateIsColouredAsAnError()
        {
            // Only the result marks this entry as failed; the function is an ordinary Update.
            var item = new LogFileItem(1, DateTime.Now, new LogFileFieldObject(UniLockObjectType.Person, "Hansen"), "Hansen",
                new LogFileFieldFunction(LogFileItemFunction.Update, "Update"), new LogFileFieldResult(LogFileItemResult.ErrorObjectUpdate, "Error", "failed"));

            Assert.Equal(LogFileColorType.Error, LogFileFormattingUtils.GetColorType(147, item));
        }
    }
}
