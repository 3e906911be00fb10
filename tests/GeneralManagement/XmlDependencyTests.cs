/*
 * Calls XmlDependency's private version conversion by reflection and checks that a dotted name
 * becomes tenths, such as "3.0" to 30, even under Danish culture.
 */
using System.Globalization;
using System.Reflection;
using System.Threading;
using UniLock.Deps.Dependency;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class XmlDependencyTests
    {
        // The MSXML VersionList names versions as "3.0" or "6.0"; the required version is given in tenths (XML_60 = 60).
        private static ushort VersionOf(string name)
        {
            // The non-public constructor takes the required version; the value 60 is only needed
            // to create an instance.
            var dependency = (XmlDependency)System.Activator.CreateInstance(typeof(XmlDependency),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { (ushort)60 }, null);
            return (ushort)typeof(XmlDependency).GetMethod("ConvertVersionNumber", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dependency, new object[] { name });
        }

        [Fact]
        public void A_dotted_version_name_reads_in_tenths_in_a_danish_culture_too()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // da-DK uses a comma as its decimal separator, so a culture-sensitive parse of "3.0"
            // would not read it as three.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
            try
            {
                Assert.Equal(30, VersionOf("3.0"));
                Assert.Equal(26, VersionOf("2.6"));
            }
            finally
            {
                // Restored so that later code on this thread keeps its culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
