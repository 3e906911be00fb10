/*
 * Draws a tiled skin and then a glyph bitmap centred on top of it, with the glyph faded by the
 * same opacity as the skin. The constructors hand the skin bitmap and margins to TileImageSkin,
 * which may enlarge the bitmap while it is being built, and keep the glyph and a copy of the
 * margins here. Paint has the base class draw the background before the glyph is drawn. Dispose
 * releases the glyph after the base resources. SwapEdge rearranges only the skin bitmap's edge
 * strips and leaves the glyph alone, while RotateFlip turns both.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Xceed.UI.Skins
{
	internal class TileImageGlyphSkin : TileImageSkin
	{
		/// <summary>
		/// The skin owns this glyph: Dispose disposes it and sets it to null, and after that Paint
		/// skips the glyph.
		/// </summary>
		private Bitmap m_glyph;
		/// <summary>
		/// This field holds the margins given at construction and is passed by the
		/// single-argument SwapEdge.
		/// </summary>
		private Margins m_sizingMargins = Margins.Empty;

		internal TileImageGlyphSkin( Bitmap skinBitmap, Bitmap glyphBitmap, Margins skinMargins, bool verifyBitmap )
			: base( skinBitmap, skinMargins, verifyBitmap )
		{
			m_glyph = glyphBitmap;
			m_sizingMargins = skinMargins;
		}

		/// <summary>
		/// Without margins the stored copy stays Margins.Empty, and the single-argument SwapEdge
		/// passes that value on.
		/// </summary>
		internal TileImageGlyphSkin( Bitmap skinBitmap, Bitmap glyphBitmap, bool verifyBitmap )
			: base( skinBitmap, verifyBitmap )
		{
			m_glyph = glyphBitmap;
		}

		/// <summary>
		/// Same as the first constructor with verifyBitmap forced to true, so the base may replace
		/// the skin bitmap with an enlarged one.
		/// </summary>
		internal TileImageGlyphSkin( Bitmap skinBitmap, Bitmap glyphBitmap, Margins skinMargins )
			: base( skinBitmap, skinMargins, true )
		{
			m_glyph = glyphBitmap;
			m_sizingMargins = skinMargins;
		}

		internal TileImageGlyphSkin( Bitmap skinBitmap, Bitmap glyphBitmap )
			: this( skinBitmap, glyphBitmap, true )
		{
		}

		public override void Dispose()
		{
			base.Dispose();

			if( m_glyph != null )
			{
				m_glyph.Dispose();
				m_glyph = null;
			}
		}

		public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
		{
			// The background goes first so the glyph is drawn over it.
			base.Paint( graphics, rectangle, opacity );

			if( m_glyph != null )
			{
				// Centres the glyph using integer division. For example, a 100x40 rectangle at
				// (10,10) and a 16x16 glyph give a top-left of (52,22). A glyph larger than the
				// rectangle gets a smaller origin and overhangs both sides by the same amount.
				Rectangle imageRectangle = new Rectangle( new Point( rectangle.X + ( rectangle.Width - m_glyph.Width ) / 2,
					rectangle.Y + ( rectangle.Height - m_glyph.Height ) / 2 ), m_glyph.Size );

				// At full opacity the glyph is drawn directly, skipping the ImageAttributes setup.
				if( opacity == 1.0 )
				{
					graphics.DrawImage( m_glyph, imageRectangle );
				}
				else
				{
					// This is the identity matrix except on the alpha diagonal, so each pixel
					// keeps its colour and its alpha is multiplied by opacity. For example, alpha
					// 255 at opacity 0.4 becomes 102.
					ColorMatrix colorMatrix = new ColorMatrix( new float[][]{
						new float[] {1,0,0,0,0},
						new float[] {0,1,0,0,0},
						new float[] {0,0,1,0,0},
						new float[] {0,0,0,( float )opacity,0},
						new float[] {0,0,0,0,1}
					} );

					using( ImageAttributes imgAttributes = new ImageAttributes() )
					{
						imgAttributes.SetColorMatrix( colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );

						// The source rectangle starts at (0,0) and has the glyph's own size, so
						// the whole glyph is copied one to one.
						graphics.DrawImage( m_glyph,
							imageRectangle,
							0,
							0,
							imageRectangle.Width,
							imageRectangle.Height,
							GraphicsUnit.Pixel, imgAttributes );
					}

				}
			}
		}


		public override void RotateFlip( RotateFlipType rotateFlipType )
		{
			base.RotateFlip( rotateFlipType );
			m_glyph.RotateFlip( rotateFlipType );
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType )
		{
			SwapEdge( swapEdgeType, m_sizingMargins );
		}

		// NOTE: Not supported when SizingMargins wider in 2 directions
		// EXAMPLE:
		// SizingMargins.Top = 2;
		// SizingMargins.Left = 3;
		// Size = 10 x 10;
		// EdgeType = EdgeType.Horizontal;
		// usedMargin.Left = 3 & usedMargin.Right = 2
		public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargin )
		{
			// The new bitmap has the same size as the current skin and replaces SkinBitmap at the
			// end.
			Bitmap swappedSkin = new Bitmap( this.SkinBitmap.Size.Width, this.SkinBitmap.Size.Height );
			Rectangle sizingRect          = Rectangle.Empty;
			Rectangle expansionRect       = Rectangle.Empty;

			// Find region to be swaped
			switch( swapEdgeType )
			{
				case SwapEdgeType.Vertical:
					sizingRect    = new Rectangle( 0, 0, this.SkinBitmap.Width, usedMargin.Top );
					expansionRect = new Rectangle( 0, this.SkinBitmap.Height - usedMargin.Bottom, this.SkinBitmap.Width, usedMargin.Bottom );
					break;

				case SwapEdgeType.Horizontal:
					// Expand Horizontally
					sizingRect    = new Rectangle( 0, 0, usedMargin.Left, this.SkinBitmap.Height );
					expansionRect = new Rectangle( this.SkinBitmap.Width - usedMargin.Right, 0, usedMargin.Right, this.SkinBitmap.Height );
					break;

				case SwapEdgeType.LongVerticalSmallHorizontal:
					// Composite types run two simpler swaps in sequence through the
					// single-argument overload. Each step therefore uses the stored margins rather
					// than usedMargin, and the second step works on the bitmap the first produced.
					SwapEdge( SwapEdgeType.SmallHorizontal );
					SwapEdge( SwapEdgeType.Vertical );
					return;

				case SwapEdgeType.LongHorizontalSmallVertical:
					SwapEdge( SwapEdgeType.Horizontal );
					SwapEdge( SwapEdgeType.SmallVertical );
					return;

				case SwapEdgeType.SmallHorizontal:
					// The Small variants take only the edge strips between the opposite margins,
					// so the corners stay where they are.
					sizingRect    = new Rectangle( 0, usedMargin.Top, usedMargin.Left, ( this.SkinBitmap.Height - usedMargin.Bottom - usedMargin.Top ) );
					expansionRect = new Rectangle( this.SkinBitmap.Width - usedMargin.Right, usedMargin.Top, usedMargin.Right, ( this.SkinBitmap.Height - usedMargin.Bottom - usedMargin.Top ) );
					break;

				case SwapEdgeType.SmallVertical:
					sizingRect    = new Rectangle( usedMargin.Left, 0, ( this.SkinBitmap.Width - usedMargin.Right - usedMargin.Left ), usedMargin.Top );
					expansionRect = new Rectangle( usedMargin.Left, this.SkinBitmap.Height - usedMargin.Bottom, ( this.SkinBitmap.Width - usedMargin.Right - usedMargin.Left ), usedMargin.Bottom );
					break;
			}

			Graphics graphicsSwaped = Graphics.FromImage( swappedSkin );

			// Modify destination Rectangles
			int xModification = expansionRect.Width - sizingRect.Width;
			int yModification = expansionRect.Height - sizingRect.Height;

			// Vertical trace with height 10, Top 2 and Bottom 4: the sizing strip covers y 0..2
			// and the expansion strip y 6..10. yModification is 2, so the top strip lands at y 8
			// with height 2 and the bottom strip at y 0 with height 4.
			Rectangle newExpansionRect = new Rectangle( expansionRect.X + xModification, expansionRect.Y + yModification, sizingRect.Width, sizingRect.Height );
			Rectangle newSizingRect    = new Rectangle( sizingRect.X, sizingRect.Y, expansionRect.Width, expansionRect.Height );

			// Copy the whole skin first so the area outside the two strips stays as it was.
			graphicsSwaped.DrawImage( this.SkinBitmap, new Rectangle( new Point( 0, 0 ), this.SkinBitmap.Size ) );

			// Swap Sizing Rectangle with Expansion Rectangle
			graphicsSwaped.DrawImage( ( Bitmap )this.SkinBitmap.Clone( sizingRect, this.SkinBitmap.PixelFormat ), newExpansionRect );
			// Both pieces are cut from the current skin bitmap, not from swappedSkin, so neither
			// draw sees the other's output.
			graphicsSwaped.DrawImage( ( Bitmap )this.SkinBitmap.Clone( expansionRect, this.SkinBitmap.PixelFormat ), newSizingRect );

			// Switch form Original Bitmap to the swaped one
			this.SkinBitmap = swappedSkin;

			graphicsSwaped.Dispose();
		}
	}
}
