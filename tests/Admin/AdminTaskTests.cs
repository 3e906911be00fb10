/*
 * Checks two admin tasks: the argument parser keeps only the values of the key=value pairs after
 * the task name, with quotes removed, and the simple-file-sharing task turns the machine-wide
 * ForceGuest registry value off.
 */
using Microsoft.Win32;
using UniLockAdmin.AdminTasks;
using Xunit;

namespace UniLock.Tests.Admin
{
    public class AdminTaskTests
    {
        [Fact]
        public void TaskArgumentsAreTheValuesAfterTheTaskName()
        {
            // The command line as ElevatedProcess writes it: TaskName key="value"...
            string[] args = { "ManageSCByName", "ServiceName=PollerService", "Start=\"True\"" };

            Assert.Equal(new[] { "PollerService", "True" }, TaskArguments.GetParsedArgumentList(args));
        }

        [Fact]
        public void RemoveSimpleFileSharingTurnsForceGuestOff()
        {
            const string lsaKey = "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Lsa";
            // ForceGuest is set to 1 first, so a 0 afterwards can only come from DoTask.
            Registry.SetValue(lsaKey, "ForceGuest", 1);

            Assert.True(new UACSimpleFileSharing().DoTask());

            Assert.Equal(0, Registry.GetValue(lsaKey, "ForceGuest", null));
        }
    }
}
