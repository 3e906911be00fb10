using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    /// <summary>
    /// The data layer's next free OID while the database cannot be reached.
    /// </summary>
    public class NextOidTests
    {
        [Fact]
        public void NoNextOidIsHandedOutWhenTheMaxOidQueryFails()
        {
            // The database is down: every connection the data layer asks for fails.
            var provider = InterfaceFake<IDatabaseConnectionProvider>.Create((name, args) =>
            {
                if (name == "get_IsStarted")
                    return true;
                if (name == "CreateConnection")
                    throw new InvalidOperationException("The database is unavailable");
                return null;
            });
            var data = new DataRepositoryMssql(provider);

            // A new gateway connection's save stops when no OID comes back OK (GatewayConnectorRepository.cs:137).
            var result = data.GetNextOid(out long oid, UniLockObjectType.GatewayConnection);

            Assert.False(result.IsOk);
        }
    }
}
