/*
 * Vertical line element: each constructor forwards to Line with vertical set to true, passing the
 * color, width or pen.
 */
using System.Drawing;

namespace Xceed.Reporting.Paper
{
	internal class VerticalLine : Line
	{
		public VerticalLine() : base(true)
		{
		}

		public VerticalLine( Color color) : base( true, color)
		{
		}
		public VerticalLine( Color color, float penWidth) : base( true, color, penWidth)
		{
		}
		public VerticalLine( Pen pen) : base( true, pen)
		{
		}
	}
}
