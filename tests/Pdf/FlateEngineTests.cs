/*
 * Checks that deflating a slice starting at offset 7 gives byte for byte the same output as
 * deflating the same data from offset 0.
 */
using System.Linq;
using System.Text;
using Xceed.Pdf.Utils.Compression.Flate;
using Xunit;

namespace UniLock.Tests.Pdf
{
    public class FlateEngineTests
    {
        [Fact]
        public void Deflate_from_an_offset_compresses_the_whole_slice()
        {
            // 200 items of the form "row i;", 1490 ASCII bytes in all.
            byte[] data = Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Range(0, 200).Select(i => "row " + i + ";")));
            // The same bytes after seven zero bytes, so only the offset differs between the two
            // calls.
            byte[] shifted = new byte[data.Length + 7];
            System.Array.Copy(data, 0, shifted, 7, data.Length);

            OutputStream plain = new Engine().Deflate(data, 0, data.Length);
            OutputStream fromOffset = new Engine().Deflate(shifted, 7, data.Length);

            Assert.Equal(plain.Size, fromOffset.Size);
            // Only the first Size bytes of each buffer are compared, because the assertions treat
            // Size and not the buffer length as the written length.
            Assert.Equal(plain.Buffer.Take(plain.Size), fromOffset.Buffer.Take(fromOffset.Size));
        }
    }
}
