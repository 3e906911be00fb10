using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Syvoto.SharedLibrary.Imaging
{
    /// <summary>
    /// Writes a text, centred and wrapped, on a new bitmap of a given size and background colour
    /// (video viewers' messages, the picture shown in place of a missing picture).
    /// </summary>
    public static class BitmapTextWriter
    {
        public static Bitmap WriteTextOnNewBitmap(Size size, Color backgroundColor, Color textColor, string text)
        {
            var bitmap = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(backgroundColor);
                DrawText(graphics, bitmap.Size, textColor, text);
            }
            return bitmap;
        }

        /// <summary>
        /// Writes the text over the bitmap's own picture. A bitmap with an indexed pixel format cannot be drawn on, so
        /// it is replaced by a 32 bpp copy first; that is why the bitmap is passed by reference.
        /// </summary>
        public static void WriteTextOnExistingBitmap(ref Bitmap bitmap, Color textColor, string text)
        {
            if ((bitmap.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0)
                bitmap = new Bitmap(bitmap);

            using (var graphics = Graphics.FromImage(bitmap))
            {
                DrawText(graphics, bitmap.Size, textColor, text);
            }
        }

        private static void DrawText(Graphics graphics, Size size, Color textColor, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (var font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            using (var brush = new SolidBrush(textColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.DrawString(text, font, brush, new RectangleF(0, 0, size.Width, size.Height), format);
            }
        }
    }
}
