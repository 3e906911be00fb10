/*
 * Fills a rectangle with a two-color gradient by passing its stored colors, style and opacity to
 * DrawTool.DrawGradient on each Paint. It holds only colors and a style, so rotating, edge
 * swapping and disposal have nothing to act on.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.UI;
using Xceed.Utils.Drawing;

namespace Xceed.UI.Skins
{
	internal class GradientSkin : Skin
	{
		#region Constructor

		internal GradientSkin( Color gradientColor )
		{
			m_color1 = gradientColor;
			// With one color, the gradient runs from that color to a copy with the same RGB but
			// alpha 0, which is fully transparent.
			m_color2 = Color.FromArgb( 0, gradientColor );
		}

		internal GradientSkin( Color gradientColor1, Color gradientColor2 )
		{
			m_color1 = gradientColor1;
			m_color2 = gradientColor2;
		}

		internal GradientSkin( Color gradientColor1,
							  Color gradientColor2,
							  GradientStyle style )
		{
			m_color1 = gradientColor1;
			m_color2 = gradientColor2;
			m_gradientStyle = style;
		}
		#endregion

		#region Dispose methods
		public override void Dispose()
		{
		}
		#endregion

		public override void RotateFlip( System.Drawing.RotateFlipType rotateFlipType )
		{
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType )
		{
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargins )
		{
		}

		#region Paint Methods

		public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
		{
			DrawTool.DrawGradient( graphics, rectangle, m_color1, m_color2, m_gradientStyle, opacity );
		}
		#endregion

		#region Private Fields

		private Color m_color1 = Color.Empty;
		private Color m_color2 = Color.Empty;
		/// <summary>
		/// The default style is kept by the first two constructors, which take no style argument.
		/// </summary>
		private GradientStyle m_gradientStyle = GradientStyle.DiagonalUp;
		#endregion
	}
}
