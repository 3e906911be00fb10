/*
 * Checks which download link InstallLinks gives for three dependencies while the static CLR target
 * is forced to 32-bit. The target is restored afterwards so later code sees the original value.
 */
using Syvoto.General.Management.SystemInfo;
using UniLock.Deps;
using UniLock.Deps.Http;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class DependencyDownloadTests
    {
        [Fact]
        public void ManagedDependencyFollowsTheClrTargetAndNativeOneThePlatform()
        {
            var clrTarget = InstallSettings.ClrTarget;
            InstallSettings.ClrTarget = Hardware.OSBit.X86;
            try
            {
                var links = new InstallLinks();
                string url;

                Assert.True(links.GetDownloadUrl(new DependencyType(DependencyID.SqlManagementObjects, false), out url));
                Assert.Equal(InstallLinks.SQL_MNGTOBJECTS_2008_32, url);

                Assert.True(links.GetDownloadUrl(new DependencyType(DependencyID.SqlNativeClient, true), out url));
                // The expected link follows the machine's platform target, so the assertion holds
                // on either bitness.
                Assert.Equal(InstallSettings.PlatformTarget == Hardware.OSBit.x64 ? InstallLinks.SQL_NATIVECLIENT_2008_64 : InstallLinks.SQL_NATIVECLIENT_2008_32, url);

                // No link exists for this dependency, so false is returned.
                Assert.False(links.GetDownloadUrl(new DependencyType(DependencyID.XmlCoreServices, true), out url));
            }
            finally
            {
                InstallSettings.ClrTarget = clrTarget;
            }
        }
    }
}
