using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Server;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    /// <summary>The check before PIN codes are made unique, on the recorded SQL connection.</summary>
    public class PinCodeUniqueTests
    {
        [Fact]
        public void WhenTheDuplicatePinQueryFailsPinCodesAreNotReportedSafeToMakeUnique()
        {
            // The recorded connection runs no reader query, so the duplicate-PIN query fails here.
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(new List<string>(), null));

            Assert.False(repository.CanMakePINCodesUnique(out var persons));
            Assert.Empty(persons);
        }
    }
}
