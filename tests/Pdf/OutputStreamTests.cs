/*
 * Checks that WriteUnchecked stores its bytes unchanged even when the stream's format is Hex, so
 * 0x01 0xAB 0x28 stay three bytes and do not become hex digits.
 */
using System.Linq;
using Xceed.Pdf.Utils;
using Xunit;

namespace UniLock.Tests.Pdf
{
    public class OutputStreamTests
    {
        [Fact]
        public void WriteUnchecked_copies_raw_bytes_while_Format_is_Hex()
        {
            OutputStream stream = new OutputStream();
            stream.Format = StreamFormat.Hex;

            stream.WriteUnchecked(new byte[] { 0x01, 0xAB, 0x28 });

            Assert.Equal(new byte[] { 0x01, 0xAB, 0x28 }, stream.Buffer.Take(stream.Size));
        }
    }
}
