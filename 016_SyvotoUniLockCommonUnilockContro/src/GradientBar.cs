/*
 * Paints a filled rectangle for a caller that supplies the bounds and a Graphics to Render. The
 * constructor fixes the two colours and builds an eleven-point blend curve once; TopColor and
 * BottomColor can swap the colours later. Each Render call either fills a vertical gradient from
 * Top to Bottom, optionally shaped by that curve, or fills solid Top inside a one-pixel Bottom
 * border. Brushes and pens are created and disposed inside the same call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syvoto.UniLock.Common.UnilockControls
{
    internal class GradientBar
    {
        private Color Top;
        private Color Bottom;
        /// <summary>
        /// When true, the gradient branch of Render applies MyBlend instead of the brush's default
        /// even linear ramp.
        /// </summary>
        private bool UseBlend = true;
        private Rectangle DrawRectangle = new Rectangle(0, 0, 1, 1);
        /// <summary>
        /// Eleven entries so that position and factor can be set for every tenth of the height, 0.0
        /// through 1.0.
        /// </summary>
        private Blend MyBlend = new Blend(11);
        private LinearGradientBrush MyGradientBrush;
        private SolidBrush MyBrush;
        private Pen MyPen;

        public Color TopColor
        {
            get
            {
                return Top;
            }
            set
            {
                Top = value;
            }
        }

        public Color BottomColor
        {
            get
            {
                return Bottom;
            }
            set
            {
                Bottom = value;
            }
        }

        public GradientBar(Color top, Color bottom, bool useblend)
        {
            Top = top;
            Bottom = bottom;
            UseBlend = useblend;

            // Each factor is the share of the Bottom colour at the matching position; for example,
            // at position 0.5 the factor is 0.5, so the colour there is halfway between Top and
            // Bottom.
            MyBlend.Factors[0] = 0f;
            MyBlend.Factors[1] = 0.15f;
            MyBlend.Factors[2] = 0.33f;
            MyBlend.Factors[3] = 0.38f;
            MyBlend.Factors[4] = 0.4f;
            MyBlend.Factors[5] = 0.5f;
            MyBlend.Factors[6] = 0.6f;
            MyBlend.Factors[7] = 0.62f;
            MyBlend.Factors[8] = 0.67f;
            MyBlend.Factors[9] = 0.85f;
            MyBlend.Factors[10] = 1.0f;

            // Positions must start at 0 and end at 1 for GDI+ to accept the blend.
            MyBlend.Positions[0] = 0f;
            MyBlend.Positions[1] = 0.1f;
            MyBlend.Positions[2] = 0.2f;
            MyBlend.Positions[3] = 0.3f;
            MyBlend.Positions[4] = 0.4f;
            MyBlend.Positions[5] = 0.5f;
            MyBlend.Positions[6] = 0.6f;
            MyBlend.Positions[7] = 0.7f;
            MyBlend.Positions[8] = 0.8f;
            MyBlend.Positions[9] = 0.9f;
            MyBlend.Positions[10] = 1.0f;
        }

        public void Render(Rectangle rect, Graphics theGraphics, bool Gradient)
        {
            // A zero or negative size draws nothing, and the brush constructor is never reached.
            if ((rect.Width > 0) && (rect.Height > 0))
            {
                DrawRectangle = rect;
                if (Gradient)
                {
                    // Vertical mode puts Top at the upper edge and Bottom at the lower edge of the
                    // rectangle.
                    MyGradientBrush = new LinearGradientBrush(DrawRectangle, Top, Bottom, LinearGradientMode.Vertical);
                    if (UseBlend)
                    {
                        MyGradientBrush.Blend = MyBlend;
                    }
                    theGraphics.FillRectangle(MyGradientBrush, DrawRectangle);
                    MyGradientBrush.Dispose();
                }
                else
                {
                    MyBrush = new SolidBrush(Top);
                    // The fill is inset by one pixel on every side; for example, rect (0,0,10,4)
                    // fills (1,1,8,2).
                    theGraphics.FillRectangle(MyBrush, DrawRectangle.X + 1, DrawRectangle.Y + 1, DrawRectangle.Width - 2, DrawRectangle.Height - 2);
                    MyPen = new Pen(Bottom);
                    // DrawRectangle covers width+1 by height+1 pixels, so subtracting one keeps
                    // the border inside rect; (0,0,10,4) outlines (0,0,9,3).
                    theGraphics.DrawRectangle(MyPen, DrawRectangle.X, DrawRectangle.Y, DrawRectangle.Width - 1, DrawRectangle.Height - 1);
                    MyBrush.Dispose();
                    MyPen.Dispose();
                }
            }
        }
    }
}
