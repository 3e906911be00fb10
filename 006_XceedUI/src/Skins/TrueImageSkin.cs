/*
 * Paints a single bitmap into the rectangle through DrawTool.DrawTrueImage, placed by the
 * ContentAlignment given at construction and faded by the opacity.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Utils.Drawing;

namespace Xceed.UI.Skins
{
	internal class TrueImageSkin : BitmapSkin
	{
		private ContentAlignment m_alignment;

		internal TrueImageSkin( Bitmap bitmap, ContentAlignment alignment )
			: base( bitmap )
		{
			m_alignment = alignment;
		}

		public override void Paint( System.Drawing.Graphics graphics, Rectangle rectangle, double opacity )
		{
			DrawTool.DrawTrueImage( graphics, rectangle, SkinBitmap, m_alignment, true, opacity );
		}
	}
}
