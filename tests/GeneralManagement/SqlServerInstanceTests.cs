/*
 * Checks how a server string is split. "host\instance" gives a named instance whose service is
 * MSSQL$ followed by the instance name, while a bare host is the default instance with service
 * MSSQL.
 */
using Syvoto.General.Management.SqlServer;
using Xunit;

namespace UniLock.Tests.GeneralManagement
{
    public class SqlServerInstanceTests
    {
        [Fact]
        public void NamedInstanceRunsAsItsOwnServiceAndDefaultInstanceAsMssql()
        {
            var named = new SQLServerSystemInformation(@"DBHOST\SQLEXPRESS");
            var unnamed = new SQLServerSystemInformation("DBHOST");

            Assert.Equal("DBHOST", named.ServerName);
            Assert.Equal("SQLEXPRESS", named.InstanceName);
            Assert.True(named.IsNamedInstance);
            Assert.Equal("MSSQL$SQLEXPRESS", named.ServiceName);
            Assert.False(unnamed.IsNamedInstance);
            Assert.Equal("MSSQL", unnamed.ServiceName);
        }
    }
}
