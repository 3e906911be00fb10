using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.Impl;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The server's status as the editor shows it.</summary>
    public class ServerStatusTests
    {
        [Fact]
        public void StoppedPollingReachesTheHardwarePollingStatus()
        {
            // The system test (its constructor starts the watch timers); the update reads only its status overview.
            var systemTest = (SystemTestThread)FormatterServices.GetUninitializedObject(typeof(SystemTestThread));
            GC.SuppressFinalize(systemTest);
            typeof(SystemTestThread).GetField("<SystemStatus>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(systemTest, new SystemStatusOverview());

            // As PollerEngine reports that polling has stopped.
            systemTest.OnTestUpdated(UniLockSystemItem.Localities, SystemInfoItemStatus.Error);

            Assert.Equal(SystemInfoItemStatus.Error, systemTest.SystemStatus.Info.HWPollingStatus);
        }

        [Fact]
        public void TheWebApiStoppedAfterTheDemoRoundShowsAsStopped()
        {
            // The status WebApiCheckLicenseCommand sets when the demo round has ended.
            var status = new WebAPIStatusInformation { Status = WebAPIStatus.not_running, StatusReason = WebAPIStatusReason.license_expired };
            // The editor's Web API panel (its constructor builds the panel); the status text reads no field of it.
            var panel = FormatterServices.GetUninitializedObject(typeof(SPWebApi));
            GC.SuppressFinalize(panel);

            var text = typeof(SPWebApi).GetMethod("GetConnectionDescriptionFormat", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { status });

            Assert.Equal(UnilockResources.WebAPI_Status_Stopped, text);
        }

        [Fact]
        public void ARestartedWatchReportsAgain()
        {
            // The hardware polling watch of a server without a poller engine.
            var watch = new HWPollerWatch(null, "SysTestThread_HardwarePolling");
            var updated = new AutoResetEvent(false);
            watch.WatchUpdated += (item, status) => updated.Set();
            watch.Start();
            try
            {
                Assert.True(updated.WaitOne(5000));
                // Let the watch reach its wait between two checks, where Stop wakes it.
                Thread.Sleep(200);

                watch.Restart();

                Assert.True(updated.WaitOne(5000));
                Thread.Sleep(200);
            }
            finally
            {
                watch.Stop();
                watch.EndThread();
            }
        }
    }
}
