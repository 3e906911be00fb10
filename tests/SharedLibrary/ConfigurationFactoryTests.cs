/*
 * Points the configuration factory at a fresh temporary config file, writes a database connection
 * string twice through a writer and checks that the second value replaced the first. The factory's
 * target is shared static state, so the finally block restores it and deletes the file.
 */
using System.Configuration;
using System.IO;
using Syvoto.SharedLibrary.Configuration;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    public class ConfigurationFactoryTests
    {
        [Fact]
        public void UpdatingAStoredConnectionStringReplacesItsValue()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration></configuration>");
            var previous = AppConfigFactory.TargetConfiguration;
            try
            {
                AppConfigFactory.ChangeConfigTarget(ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = path }, ConfigurationUserLevel.None));
                // The writer is bound to the entry named "UniLockData" in the file just targeted.
                var writer = AppConfigFactory.CreateDbWriter("UniLockData");

                writer.UpdateConfiguration("Data Source=OLD;Initial Catalog=UniLockData");
                writer.UpdateConfiguration("Data Source=NEW;Initial Catalog=UniLockData");

                // The entry is read by an upper-case name after being written as "UniLockData", so
                // the lookup must not depend on case.
                Assert.Equal("Data Source=NEW;Initial Catalog=UniLockData", AppConfigFactory.GetDatabaseConnection("UNILOCKDATA"));
            }
            finally
            {
                AppConfigFactory.ChangeConfigTarget(previous);
                File.Delete(path);
            }
        }
    }
}
