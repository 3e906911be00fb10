/*
 * Checks the msiexec switches for a silent install and a silent uninstall: the quiet switch first,
 * then /i or /x.
 */
using UniLock.Deps.Executors;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class InstallerArgumentTests
    {
        [Fact]
        public void SilentInstallAndUninstallPassTheirMsiSwitchesInOrder()
        {
            Assert.Equal("/qn /i", (string)MsiExecutor.CreateForSilentInstallation(null).Arguments);
            Assert.Equal("/qn /x", (string)MsiExecutor.CreateForSilentUninstall(null).Arguments);
        }
    }
}
