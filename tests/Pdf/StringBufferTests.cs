/*
 * Checks StringBuffer's Clone and StartsWith; "abd" differs from "abc" only in its last character,
 * so StartsWith must compare every character of the pattern to return false.
 */
using Xceed.Pdf.Utils.Text;
using Xunit;

namespace UniLock.Tests.Pdf
{
    public class StringBufferTests
    {
        [Fact]
        public void Clone_holds_the_same_text()
        {
            StringBuffer buffer = new StringBuffer();
            buffer.Add("abc");

            Assert.Equal("abc", buffer.Clone().ToString());
        }

        [Fact]
        public void StartsWith_is_false_when_only_the_last_pattern_char_differs()
        {
            StringBuffer buffer = new StringBuffer();
            buffer.Add("abd");

            Assert.False(buffer.StartsWith("abc"));
        }
    }
}
