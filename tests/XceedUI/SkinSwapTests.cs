using System;
using System.Drawing;
using System.Reflection;
using Xceed.UI;
using Xunit;

namespace UniLock.Tests.XceedUI
{
    public class SkinSwapTests
    {
        private static Bitmap Skin()
        {
            var bitmap = new Bitmap(10, 2);
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 2; y++)
                    bitmap.SetPixel(x, y, x < 3 ? Color.Red : x >= 8 ? Color.Blue : Color.White);
            return bitmap;
        }

        // Swaps left for right and gives the skin's first row as R(ed), B(lue) or W(hite) pixels.
        private static string Swapped(string skinTypeName, object[] arguments, bool ownMargins)
        {
            Assembly ui = typeof(Margins).Assembly;
            Type skinType = ui.GetType(skinTypeName);
            Type edgeType = ui.GetType("Xceed.UI.SwapEdgeType");
            object skin = Activator.CreateInstance(skinType, BindingFlags.NonPublic | BindingFlags.Instance, null, arguments, null);
            object horizontal = Enum.Parse(edgeType, "Horizontal");

            if (ownMargins)
                skinType.GetMethod("SwapEdge", new[] { edgeType }).Invoke(skin, new[] { horizontal });
            else
                skinType.GetMethod("SwapEdge", new[] { edgeType, typeof(Margins) }).Invoke(skin, new[] { horizontal, new Margins(3, 2, 0, 0) });

            var swapped = (Bitmap)skinType.GetProperty("SkinBitmap").GetValue(skin);
            string row = "";
            for (int x = 0; x < 10; x++)
            {
                int c = swapped.GetPixel(x, 0).ToArgb();
                row += c == Color.Red.ToArgb() ? "R" : c == Color.Blue.ToArgb() ? "B" : "W";
            }
            return row;
        }

        // A 10x2 skin with a red left margin of 3 and a blue right margin of 2: after the swap the blue strip
        // starts the skin and the red one ends it.
        [Fact]
        public void Swapping_a_glyph_skins_edges_by_its_own_margins_moves_each_strip_to_the_other_side()
        {
            string row = Swapped("Xceed.UI.Skins.TileImageGlyphSkin", new object[] { Skin(), new Bitmap(1, 1), new Margins(3, 2, 0, 0), false }, true);

            Assert.StartsWith("BB", row);
            Assert.EndsWith("RRR", row);
        }

        [Fact]
        public void Swapping_a_tile_skins_unequal_edges_moves_each_strip_to_the_other_side()
        {
            string row = Swapped("Xceed.UI.Skins.TileImageSkin", new object[] { Skin(), new Margins(3, 2, 0, 0), false }, false);

            Assert.StartsWith("BB", row);
            Assert.EndsWith("RRR", row);
        }

        // A red 3x3 skin with one-pixel margins has a one-pixel centre, which is filled as a solid colour.
        [Fact]
        public void A_translucent_tile_skin_paints_its_solid_centre_translucent_too()
        {
            var skinBitmap = new Bitmap(3, 3);
            using (Graphics g = Graphics.FromImage(skinBitmap)) g.Clear(Color.Red);
            Type skinType = typeof(Margins).Assembly.GetType("Xceed.UI.Skins.TileImageSkin");
            object skin = Activator.CreateInstance(skinType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { skinBitmap, new Margins(1, 1, 1, 1), false }, null);
            var target = new Bitmap(5, 5);
            using (Graphics g = Graphics.FromImage(target))
            {
                g.Clear(Color.White);
                skinType.GetMethod("Paint", new[] { typeof(Graphics), typeof(Rectangle), typeof(double) }).Invoke(skin, new object[] { g, new Rectangle(0, 0, 5, 5), 0.5 });
            }

            Color centre = target.GetPixel(2, 2);
            Assert.Equal(255, centre.R);
            Assert.InRange(centre.G, 100, 155);
        }

        // Margins left 1, right 2, top 3, bottom 4 follow the bitmap's edges through the flip.
        private static string Flipped(RotateFlipType type)
        {
            var margins = new Margins(1, 2, 3, 4);
            margins.RotateFlip(type);
            return $"{margins.Left} {margins.Right} {margins.Top} {margins.Bottom}";
        }

        [Fact]
        public void A_horizontal_mirror_swaps_the_left_and_right_margins()
        {
            Assert.Equal("2 1 3 4", Flipped(RotateFlipType.RotateNoneFlipX));
        }

        // Turning half round and mirroring left to right is a top-to-bottom mirror (RotateNoneFlipY).
        [Fact]
        public void A_half_turn_with_a_horizontal_mirror_swaps_the_top_and_bottom_margins()
        {
            Assert.Equal("1 2 4 3", Flipped(RotateFlipType.Rotate180FlipX));
        }

        // A quarter turn clockwise moves the left margin to the top; three quarters move the right one there.
        [Fact]
        public void A_quarter_turn_moves_each_margin_to_the_next_edge_clockwise()
        {
            Assert.Equal("4 3 1 2", Flipped(RotateFlipType.Rotate90FlipNone));
            Assert.Equal("3 4 2 1", Flipped(RotateFlipType.Rotate270FlipNone));
        }
    }
}
