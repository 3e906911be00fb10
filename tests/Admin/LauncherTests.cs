/*
 * Builds a source folder holding client files, a server executable and a documentation folder,
 * runs a workstation download into its cache, and checks which files were copied and which were
 * left out.
 */
using System;
using System.IO;
using Launcher;
using Xunit;

namespace UniLock.Tests.Admin
{
    public class LauncherTests
    {
        [Fact]
        public void CreateCacheCopiesTheClientFilesButNotTheServerOnes()
        {
            // The GUID suffix gives each run its own source folder, so runs cannot see each
            // other's leftovers.
            string source = Path.Combine(Path.GetTempPath(), "launcher-src-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(source, "Reports"));
            Directory.CreateDirectory(Path.Combine(source, "Documentation"));
            File.WriteAllText(Path.Combine(source, "AdgangseditorMain.exe"), "editor");
            File.WriteAllText(Path.Combine(source, "PollerService.exe"), "server");
            File.WriteAllText(Path.Combine(source, "Reports", "Report.xml"), "report");
            File.WriteAllText(Path.Combine(source, "Documentation", "Manual.pdf"), "manual");

            // A unique host name gives the download its own cache folder as well.
            var download = new WorkstationDownload(source, "host-" + Guid.NewGuid().ToString("N"));
            // CacheRepository is built with backslashes, so they are turned into the platform
            // separator before the checks combine paths with it.
            string cache = download.CacheRepository.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                Assert.True(download.CreateCache());

                Assert.Equal("editor", File.ReadAllText(Path.Combine(cache, "AdgangseditorMain.exe")));
                Assert.Equal("report", File.ReadAllText(Path.Combine(cache, "Reports", "Report.xml")));
                // The server executable and the whole Documentation folder must stay out of the
                // cache.
                Assert.False(File.Exists(Path.Combine(cache, "PollerService.exe")));
                Assert.False(Directory.Exists(Path.Combine(cache, "Documentation")));
            }
            finally
            {
                // The finally block removes both folders even when an assertion fails; the cache
                // is checked first because CreateCache may not have made it.
                Directory.Delete(source, true);
                if (Directory.Exists(cache))
                {
                    Directory.Delete(cache, true);
                }
            }
        }
    }
}
