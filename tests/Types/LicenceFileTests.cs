using Syvoto.UniLock.Common.Types;
using Xunit;

namespace UniLock.Tests.Types
{
    public class LicenceFileTests
    {
        [Theory]
        // The editor copies a licence file from media here, and the server reads it from here (ObjectLicense, EventService).
        [InlineData(UnilockFileType.LicFileNew, "\\SyvotoMedia.cfg")]
        // The server downloads a new licence file from the web here (EventService.StartLicenseFileDownload).
        [InlineData(UnilockFileType.LicenseDownloadFile, "\\SyvotoWeb.cfg")]
        // The server installs the new licence file here, and the licence page names it (EventService, ObjectLicense).
        [InlineData(UnilockFileType.LicenseFile, "\\Syvoto.cfg")]
        [InlineData(UnilockFileType.LicFileServer, "\\Syvoto.cfg")]
        public void TheLicenceUpdateCopiesBetweenTheLicenceFiles(UnilockFileType file, string name)
        {
            Assert.EndsWith(name, UnilockFolders.GetFilename(file));
        }
    }
}
