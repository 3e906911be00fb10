/*
 * Checks Xceed's FloatingPoint.Compare: 0.0 equals -0.0, 1.0 equals the next representable double
 * above it, and opposite values order by sign.
 */
using Xunit;
using FloatingPoint = Xceed.Reporting.Paper.FloatingPoint;

namespace UniLock.Tests.Xceed
{
    public class FloatingPointTests
    {
        [Fact]
        public void Close_values_compare_equal_and_opposite_values_by_sign()
        {
            Assert.Equal(0, FloatingPoint.Compare(0.0, -0.0));
            Assert.Equal(0, FloatingPoint.Compare(1.0, 1.0000000000000002));
            Assert.Equal(1, FloatingPoint.Compare(2.0, -2.0));
            Assert.Equal(-1, FloatingPoint.Compare(-2.0, 2.0));
        }
    }
}
