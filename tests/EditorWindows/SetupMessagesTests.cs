using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class SetupMessagesTests
    {
        /// <summary>
        /// The all-objects messages of a Web API setup save (WebApiConfigurationManipulator) and of a log-database
        /// cleanup (CleanupLogCommand) reach the editor's Setup window and leave a clean object window open; the
        /// cleanup's makes the open "Logdatabase oprydning" page read the log database's count again.
        /// </summary>
        [Theory]
        [InlineData(UniLockObjectType.WebApiConfiguration, "5")]
        [InlineData(UniLockObjectType.UserActivityLog, "7")]
        public void TheMessageReachesTheSetupWindowAndClosesNoWindow(UniLockObjectType sentType, string recordCount)
        {
            ULPollerServerEventArgs sent = ObjectChangedMessagesTests.Send(messages => messages.SendAllObjectsChangedMessage(sentType, ObjectChangedEvent.ObjectCreatedOrUpdated));
            long logCount = 5;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetLogDBInfo"] = a => { a[3] = logCount; return UniLockDBResult.OK; },
                ["LoadLogDBCleanupSetup"] = a => { a[0] = new DomGeneralElement(); a[1] = new DomGeneralElement(); return UniLockDBResult.OK; }
            }));

            using (var setup = new Setup())
            using (var department = new ObjectDepartment())
            {
                setup.Show();
                department.Show();
                setup.SelectPanel(UniLockObjectType.SetupPageLogDBCleanup);
                var count = setup.Controls.Find("tb_RecordCount", true).Single();
                Assert.Equal("5", count.Text);
                logCount = 7;

                ObjectChangedMessagesTests.EditorHandles(sent);

                Assert.Equal(recordCount, count.Text);
                Assert.False(department.IsDisposed);
            }
        }
    }
}
