using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Xunit;

namespace UniLock.Tests.DataLayer
{
    /// <summary>
    /// The maintenance layer's raw table rows compared for a value check.
    /// </summary>
    public class RawRowEqualityTests
    {
        [Fact]
        public void RowsWithOtherValuesOrOtherFieldsAreNotEqual()
        {
            var fields = new List<string> { "OID", "COMPort" };
            IRawBaseTypeObject stored = new RawBaseTypeObject(22, fields, new List<object> { 1, 0 });

            Assert.True(stored.Equals(new RawBaseTypeObject(22, fields, new List<object> { 1, 0 })));
            // Both fields changed.
            Assert.False(stored.Equals(new RawBaseTypeObject(22, fields, new List<object> { 0, 31 })));
            // The same values under another field.
            Assert.False(stored.Equals(new RawBaseTypeObject(22, new List<string> { "OID", "ForbindelsesMetode" }, new List<object> { 1, 0 })));
        }
    }
}
