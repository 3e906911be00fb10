using System;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Xunit;

namespace UniLock.Tests.Common
{
    public class LogFileItemFactoryTests
    {
        // The maintenance log writer's entries must turn into log items for the log viewer.
        [Fact]
        public void MaintenanceStartBecomesALogItemWithItsFunction()
        {
            LogFileItem item = LogFileItemFactory.GetItem(LogFileItemData.MaintenanceStart(DateTime.Now, true));
            Assert.Equal(LogFileItemFunction.MaintenanceStartManual, item.Function.Value);
        }
    }
}
