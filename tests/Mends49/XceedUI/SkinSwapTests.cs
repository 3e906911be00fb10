using System;
using System.Drawing;
using System.Reflection;
using Xceed.UI;
using Xunit;

namespace UniLock.Tests.Mends49.XceedUI
{
    public class SkinSwapTests
    {
        // A 10x2 glyph skin with a red left margin of 3 and a blue right margin of 2, swapped left for right
        // through the one-argument SwapEdge, which uses the skin's own margins.
        [Fact]
        public void Swapping_a_glyph_skins_edges_moves_each_strip_to_the_other_side()
        {
            var bitmap = new Bitmap(10, 2);
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 2; y++)
                    bitmap.SetPixel(x, y, x < 3 ? Color.Red : x >= 8 ? Color.Blue : Color.White);
            Assembly ui = typeof(Margins).Assembly;
            Type skinType = ui.GetType("Xceed.UI.Skins.TileImageGlyphSkin");
            object skin = Activator.CreateInstance(skinType, BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { bitmap, new Bitmap(1, 1), new Margins(3, 2, 0, 0), false }, null);
            Type edgeType = ui.GetType("Xceed.UI.SwapEdgeType");

            skinType.GetMethod("SwapEdge", new[] { edgeType }).Invoke(skin, new[] { Enum.Parse(edgeType, "Horizontal") });

            var swapped = (Bitmap)skinType.GetProperty("SkinBitmap").GetValue(skin);
            string row = "";
            for (int x = 0; x < 10; x++)
            {
                Color c = swapped.GetPixel(x, 0);
                row += c.ToArgb() == Color.Red.ToArgb() ? "R" : c.ToArgb() == Color.Blue.ToArgb() ? "B" : "W";
            }
            // The blue strip now starts the skin and the red one ends it.
            Assert.StartsWith("BB", row);
            Assert.EndsWith("RRR", row);
        }
    }
}
