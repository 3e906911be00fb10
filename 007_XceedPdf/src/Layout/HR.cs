/*
 * Draws a block made only of background and borders, clipped to its bounds, and restores the
 * graphics state afterward.
 */
using System.Drawing;

using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout
{
	public class HR : Block
	{
		public HR()
		{
		}

		public override void Draw(Graphics graphics)
		{
			GraphicsState state = graphics.State;

			PointF p = ClientToView(0, 0);

			float x = p.X;
			float y = p.Y;

			graphics.SaveClip(x, y, _width, _height);

			DrawBackground(graphics, x, y, _width, _height, _backColor);
			DrawBorders(graphics, x, y, _width, _height, _borders);

			graphics.RestoreClip();

			graphics.State = state;
		}
	}
}
