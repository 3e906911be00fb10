/*
 * Measures the on-screen width and height of a string in a given font, using the device context of
 * a window handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.IPAddress
{
    class Utility
    {
        private Utility()
        {

        }
        public static Size CalculateStringSize(IntPtr handle, Font font, string text)
        {
            StringFormat format = new StringFormat();
            RectangleF rect = new RectangleF(0, 0, 9999, 9999);

            // Set format of string.
            CharacterRange[] ranges ={new CharacterRange(0, text.Length) };
            Region[] regions = new Region[1];

            format.SetMeasurableCharacterRanges(ranges);
            Graphics gr = Graphics.FromHwnd(handle);
            rect = gr.MeasureCharacterRanges(text, font, rect, format)[0].GetBounds(gr);
            gr.Dispose();
            // Adds horizontal slack that grows with font size: 8.25pt gives 3 pixels and 16.5pt
            // gives 6. Height gets no slack, and both values are truncated to int.
            float t = ((float)font.SizeInPoints / 8.25f) * 3f;
            return new Size((int)(rect.Width + t), (int)rect.Height);
        }
    }
}
