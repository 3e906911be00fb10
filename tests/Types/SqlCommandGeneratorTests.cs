/*
 * Checks that decimal column values are written into SQL text with a point separator even when the
 * thread culture uses a comma.
 */
using System.Globalization;
using System.Text;
using System.Threading;
using Syvoto.UniLock.Common.Types.SqlGeneration;
using Xunit;

namespace UniLock.Tests.Types
{
    public class SqlCommandGeneratorTests
    {
        [Fact]
        public void ADecimalColumnValueKeepsItsPointUnderDanishCulture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // da-DK formats 1.5 as "1,5", so culture-dependent formatting would put an extra comma
            // into the value list.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
            try
            {
                var values = new StringBuilder();
                SqlCommandGenerator.AddColumnObject(ref values, 1.5, true, false);
                SqlCommandGenerator.AddColumnObject(ref values, 2.25m, false, true);

                // The 8 skips the length of "VALUES (". With the first call's true and the second
                // call's true, the rest of the text must be exactly the two values and the closing
                // parenthesis.
                Assert.Equal("1.5,2.25)", values.ToString().Substring(values.ToString().IndexOf("VALUES (") + 8));
            }
            finally
            {
                // The thread culture is restored even when an assert fails, so later tests on this
                // thread keep the culture they had.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
