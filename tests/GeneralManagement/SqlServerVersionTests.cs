/*
 * Checks the SQL Server version table in both directions. For example, 10.50 gives SqlServer2008R2
 * and "2008 R2", and that variant gives back 10.50.
 */
using System;
using Syvoto.General.Management.SqlServer;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class SqlServerVersionTests
    {
        [Theory]
        [InlineData(10, 0, SqlServerVariantEnum.SqlServer2008, "2008")]
        [InlineData(10, 50, SqlServerVariantEnum.SqlServer2008R2, "2008 R2")]
        [InlineData(15, 0, SqlServerVariantEnum.SqlServer2019, "2019")]
        public void VersionNumberGivesReleaseAndName(int major, int minor, SqlServerVariantEnum variant, string name)
        {
            var version = new Version(major, minor);

            Assert.Equal(variant, SqlServerUtils.GetVariant(version));
            Assert.Equal(name, SqlServerUtils.GetVersionName(version));
            // Version equality compares build and revision too, so GetVersion must leave both
            // undefined, as the two-part constructor does.
            Assert.Equal(new Version(major, minor), SqlServerUtils.GetVersion(variant));
        }
    }
}
