/*
 * Tests the PDF output of Xceed.Pdf. The first test writes a one-page document of shapes to
 * memory, follows the trailer's startxref offset to the cross-reference table and checks that each
 * in-use entry's offset lands on an object header. The second test runs bytes through FlateEncoder
 * and checks the result as a zlib stream: its header check value, its raw deflate body and its
 * Adler-32 trailer. The third test checks that drawing a text area leaves the caller's character
 * and word spacing as they were.
 */
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Encoding = System.Text.Encoding;
using Xceed.Pdf;
using Xunit;

namespace UniLock.Tests.Xceed
{
    public class PdfTests
    {
        [Fact]
        public void Document_writes_a_well_formed_pdf()
        {
            var document = new Document();
            var page = document.Pages.AddPage();
            // Text needs the GDI font data of Windows, so the page holds shapes only.
            page.Graphics.Brush = Brushes.Gray;
            page.Graphics.FillRectangle(50, 50, 200, 100);
            page.Graphics.DrawLine(50, 200, 250, 200);

            var memory = new MemoryStream();
            document.Generate(memory);
            // Code page 28591 is Latin-1, which maps each byte to one char, so string indexes
            // equal the byte offsets that the PDF stores.
            string pdf = Encoding.GetEncoding(28591).GetString(memory.ToArray());

            Assert.StartsWith("%PDF-", pdf);
            Assert.EndsWith("%%EOF", pdf.TrimEnd());
            Assert.Contains("trailer", pdf);
            Assert.Contains("/Root", pdf);

            // startxref points at the cross-reference table, and each in-use entry at its object.
            int startXref = int.Parse(Regex.Match(pdf, @"startxref\s+(\d+)").Groups[1].Value);
            Assert.StartsWith("xref", pdf.Substring(startXref));
            // Each in-use cross-reference entry is a 10-digit byte offset, a 5-digit generation
            // and "n".
            var entries = Regex.Matches(pdf.Substring(startXref), @"(\d{10}) (\d{5}) n");
            Assert.NotEqual(0, entries.Count);
            foreach (Match entry in entries)
                Assert.Matches(@"^\d+ 0 obj", pdf.Substring(int.Parse(entry.Groups[1].Value)));
        }

        [Fact]
        public void FlateEncoder_output_is_a_zlib_stream_that_inflates_back()
        {
            byte[] data = Encoding.ASCII.GetBytes(new string('q', 500) + "BT /F1 12 Tf 72 720 Td (Dør 3) Tj ET");
            var input = new global::Xceed.Pdf.Utils.OutputStream();
            input.WriteUnchecked(data, data.Length);

            var encoded = new global::Xceed.Pdf.Utils.FlateEncoder().Encode(input);
            byte[] zlib = new byte[encoded.Size];
            System.Array.Copy(encoded.Buffer, zlib, encoded.Size);

            // A zlib header's two bytes, read as a big-endian number, must be a multiple of 31.
            Assert.Equal(0, ((zlib[0] << 8) | zlib[1]) % 31);
            var inflated = new MemoryStream();
            // DeflateStream reads raw deflate, so the 2-byte zlib header and the 4-byte Adler-32
            // trailer are cut off.
            using (var deflate = new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 6), CompressionMode.Decompress))
                deflate.CopyTo(inflated);
            Assert.Equal(data, inflated.ToArray());

            // Adler-32 starts with a at 1 and b at 0, keeps both modulo 65521 and is stored
            // big-endian as b then a.
            uint a = 1, b = 0;
            foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
            uint adler = (uint)((zlib[zlib.Length - 4] << 24) | (zlib[zlib.Length - 3] << 16) | (zlib[zlib.Length - 2] << 8) | zlib[zlib.Length - 1]);
            Assert.Equal((b << 16) | a, adler);
        }

        // Spacing set on the page before a text area is drawn holds for what is drawn after it.
        [Fact]
        public void Drawing_a_text_area_keeps_the_callers_spacing()
        {
            var graphics = new Document().Pages.AddPage().Graphics;
            graphics.CharSpacing = 2;
            graphics.WordSpacing = 3;

            new global::Xceed.Pdf.Layout.Text.Area { Width = 100, Height = 50 }.Draw(graphics);

            Assert.Equal(2, graphics.CharSpacing);
            Assert.Equal(3, graphics.WordSpacing);
        }
    }
}
