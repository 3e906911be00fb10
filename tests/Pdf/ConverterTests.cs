/*
 * Checks that Converter.ToString with three decimals keeps the minus sign and the leading zero of
 * negative fractions, so -0.25 gives -0.250 and not .250 or 0.250.
 */
using Xceed.Pdf.Utils.Misc;
using Xunit;

namespace UniLock.Tests.Pdf
{
    // Converter.ToString(float, 3) writes every number of a PDF content stream.
    public class ConverterTests
    {
        [Theory]
        [InlineData(-0.25f, "-0.250")]
        [InlineData(-0.0625f, "-0.062")]
        [InlineData(-12.5f, "-12.500")]
        public void Negative_fractions_keep_their_sign_and_leading_zero(float value, string expected)
        {
            Assert.Equal(expected, Converter.ToString(value, 3));
        }
    }
}
