using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xunit;

namespace UniLock.Tests.Common
{
    /// <summary>What an import leaves behind: its log's lines and the screen alarms it stores.</summary>
    public class ImportResultTests
    {
        [Fact]
        public void TheImportLogNamesWhatItDeletes()
        {
            // The deletion step the imports log for the persons they remove (ImportBase, CleanupBase).
            var item = LogFileItemFactory.GetItem(LogFileItemData.ObjectDeletionPrepareStart(DateTime.Now, UniLockObjectType.Person));

            Assert.Equal(string.Format(UnilockResources.LOG_OBJECT_DELETION, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Person)), item.ObjectType.Message);
        }

        [Fact]
        public void AnImportedScreenAlarmFiresOnItsLogEvent()
        {
            // The screen alarm the XML control point import stores for a wrong PIN code (log event 7).
            var alarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.LogHaendelseLDINDB, true);

            Assert.True(alarm.IsAlarmLog(PollingLogNumber.WrongPIN));
        }
    }
}
