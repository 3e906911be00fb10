/*
 * Horizontal line element: each constructor forwards to Line with vertical set to false, passing
 * the color, width or pen.
 */
using System.Drawing;

namespace Xceed.Reporting.Paper
{
	internal class HorizontalLine : Line
	{
		public HorizontalLine() : base( false)
		{
		}

		public HorizontalLine( Color color) : base( false, color)
		{
		}
		public HorizontalLine( Color color, float penWidth) : base( false, color, penWidth)
		{
		}
		public HorizontalLine( Pen pen) : base( false, pen)
		{
		}
	}
}
