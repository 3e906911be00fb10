/*
 * Writes a free-text annotation and reads back its /DA default-appearance string to check the
 * colour and font operators, including under a culture whose decimal separator is a comma.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Xceed.Pdf;
using Xunit;

namespace UniLock.Tests.Pdf
{
    public class FreeTextAnnotTests
    {
        private static string DefaultAppearance(FreeTextAnnot annot)
        {
            var stream = new global::Xceed.Pdf.Utils.OutputStream();
            annot.Write(stream);
            // Code page 28591 is ISO-8859-1, which maps each byte to one char, so the written
            // bytes can be searched as text.
            string text = System.Text.Encoding.GetEncoding(28591).GetString(stream.Buffer, 0, stream.Size);
            // Group 1 is the text between the parentheses after /DA; if no /DA is found, the
            // result is an empty string.
            return Regex.Match(text, @"/DA\s*\(([^)]*)\)").Groups[1].Value;
        }

        [Fact]
        public void Default_appearance_is_three_colour_numbers_then_rg()
        {
            Assert.Equal("0 0 0 rg /Helv 10 Tf", DefaultAppearance(new FreeTextAnnot()));
        }

        [Fact]
        public void Default_appearance_writes_points_under_a_Danish_culture()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("da-DK");
            try
            {
                var annot = new FreeTextAnnot { TextColor = System.Drawing.Color.FromArgb(0, 51, 255), TextSize = 10.5f };
                // 51/255 = 0.2 and 255/255 = 1, so the colour becomes 0 0.2 1; under da-DK,
                // culture formatting would give 0,2 and 10,5.
                Assert.Equal("0 0.2 1 rg /Helv 10.5 Tf", DefaultAppearance(annot));
            }
            finally
            {
                // Restores the thread culture even when an assertion throws, so later tests on
                // this thread are not affected.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
