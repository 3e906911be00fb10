/*
 * Holds a bitmap as a Skin but paints nothing and ignores both SwapEdge calls; RotateFlip rotates
 * or flips the held bitmap in place. The skin owns the bitmap: Dispose releases it and clears the
 * field, so a second Dispose does nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using Xceed.UI;

namespace Xceed.UI.Skins
{
	internal class BitmapSkin : Skin
	{
		#region Public Constructors

		public BitmapSkin( Bitmap skinBitmap )
		{
			m_skinBitmap = skinBitmap;
		}

		#endregion

		#region Public Properties

		public Bitmap SkinBitmap
		{
			set
			{
				m_skinBitmap = value;
			}
			get
			{
				return m_skinBitmap;
			}
		}

		#endregion

		#region Public Methods

		public override void Dispose()
		{
			if( null != m_skinBitmap )
			{
				m_skinBitmap.Dispose();
				m_skinBitmap = null;
			}
		}

		#region Paint Methods

		public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
		{
		}
		#endregion

		public override void RotateFlip( RotateFlipType rotateFlipType )
		{
			// The field is dereferenced directly, so this must not run after Dispose or with a
			// null bitmap.
			m_skinBitmap.RotateFlip( rotateFlipType );
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType )
		{
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargins )
		{
		}

		#endregion

		#region Private Fields

		private Bitmap m_skinBitmap;
		#endregion
	}
}
