/*
 * Paints a bitmap as a nine-part frame. The corners keep the size given by the sizing margins, the
 * edge strips are fitted along the rectangle's width or height, and the centre fills what remains.
 * Construction stores the margins and, when verification is requested, may replace the bitmap with
 * one whose centre is a whole multiple of the original. That larger bitmap is built by painting
 * the original through a temporary instance of this class. RotateFlip and SwapEdge change the
 * bitmap in place, so later Paint calls use the new layout.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using Xceed.Utils.Drawing;

namespace Xceed.UI.Skins
{
	internal class TileImageSkin : BitmapSkin
	{
		/// <summary>
		/// Left, Top, Right and Bottom mark the fixed border of the bitmap. The field is left as
		/// Margins.Empty when no margins are given.
		/// </summary>
		private Margins m_sizingMargins = Margins.Empty;

		internal TileImageSkin( Bitmap skinBitmap, Margins skinMargins, bool verifyBitmap )
			: base( skinBitmap )
		{
			m_sizingMargins = skinMargins;

			if( verifyBitmap )
			{
				VerifyBitmapSize();
			}
		}

		internal TileImageSkin( Bitmap skinBitmap, bool verifyBitmap )
			: base( skinBitmap )
		{
			if( verifyBitmap )
			{
				VerifyBitmapSize();
			}
		}

		internal TileImageSkin( Bitmap skinBitmap, Margins skinMargins )
			: this( skinBitmap, skinMargins, true )
		{
		}

		internal TileImageSkin( Bitmap skinBitmap )
			: this( skinBitmap, true )
		{
		}

		public override void Paint( System.Drawing.Graphics graphics, Rectangle rectangle, double opacity )
		{
			// Check if null
			if( this.SkinBitmap == null )
				return;

			// check if valid
			if( rectangle.Height <= 0 || rectangle.Width <= 0 )
				return;

			// The container saves the clip and transform changed below, and the finally block
			// restores them even if a draw throws.
			GraphicsContainer backGroundContainer = graphics.BeginContainer();
			try
			{
				// Intersect keeps any clip the caller already set, so drawing stays inside both
				// that clip and the rectangle.
				graphics.SetClip( rectangle, CombineMode.Intersect );

				// From here on, coordinates are relative to the rectangle's top-left, which is why
				// every destination piece is placed from 0.
				graphics.TranslateTransform( rectangle.X, rectangle.Y );

				// Corner destinations have the margin size and sit against the rectangle's edges.
				// For example, a 100x40 rectangle with Right 5 and Bottom 6 puts bottomRight at
				// (95,34) with size 5x6.
				Rectangle topLeft      = new Rectangle( 0, 0, m_sizingMargins.Left, m_sizingMargins.Top );
				Rectangle bottomLeft   = new Rectangle( 0, rectangle.Height - m_sizingMargins.Bottom, m_sizingMargins.Left, m_sizingMargins.Bottom );
				Rectangle topRight     = new Rectangle( rectangle.Width - m_sizingMargins.Right, 0, m_sizingMargins.Right, m_sizingMargins.Top );
				Rectangle bottomRight  = new Rectangle( rectangle.Width - m_sizingMargins.Right, rectangle.Height - m_sizingMargins.Bottom, m_sizingMargins.Right, m_sizingMargins.Bottom );

				// Draw Top Left
				if( topLeft.Size != Size.Empty )
				{
					// A corner is skipped only when both its width and height are zero.
					DrawTool.DrawStretchImage( graphics, new Rectangle( 0, 0, m_sizingMargins.Left, m_sizingMargins.Top ), topLeft, this.SkinBitmap, true, opacity );
				}

				// Draw Left    
				if( m_sizingMargins.Left != 0 )
				{
					// The first rectangle is the source cut from the bitmap. The second is the
					// destination, which spans the rectangle's height minus the top and bottom
					// margins, so the edge is fitted to the target length.
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( 0, m_sizingMargins.Top, m_sizingMargins.Left, this.SkinBitmap.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ),
						new Rectangle( 0, m_sizingMargins.Top, m_sizingMargins.Left, rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ),
							this.SkinBitmap, true, opacity );
				}

				// Draw Bottom Left
				if( bottomLeft.Size != Size.Empty )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( 0, this.SkinBitmap.Height - m_sizingMargins.Bottom, m_sizingMargins.Left, m_sizingMargins.Bottom ),
						bottomLeft, this.SkinBitmap, true, opacity );
				}

				// Draw Top    
				if( m_sizingMargins.Top != 0 )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( m_sizingMargins.Left, 0, this.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Top ),
						new Rectangle( m_sizingMargins.Left, 0, rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Top ),
							this.SkinBitmap, true, opacity );
				}


				// Draw Center    
				Rectangle center = new Rectangle( m_sizingMargins.Left, m_sizingMargins.Top,
					rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right,
					rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom );


				// Use Solid Color if Center is 1x1
				if( this.SkinBitmap.Width == ( m_sizingMargins.Left + m_sizingMargins.Right + 1 ) &&
					this.SkinBitmap.Height == ( m_sizingMargins.Top + m_sizingMargins.Bottom + 1 ) )
				{
					// This path handles a centre of exactly one pixel, e.g. a 9x9 bitmap with
					// margins of 4 on each side. That pixel's colour fills the whole centre with
					// its alpha scaled by opacity, e.g. alpha 200 at opacity 0.5 gives 100.
					// VerifyBitmapSize only enlarges centres larger than 1 in both directions, so
					// such bitmaps still reach this path.
					Color backColor = this.SkinBitmap.GetPixel( m_sizingMargins.Left, m_sizingMargins.Top );
					backColor = Color.FromArgb( ( int )( backColor.A * opacity ), backColor );

					using( SolidBrush solidBackground = new SolidBrush( backColor ) )
					{
						graphics.FillRectangle( solidBackground, center );
					}
				}
				else
				{
					// Tile center
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( m_sizingMargins.Left, m_sizingMargins.Top,
						this.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right,
						this.SkinBitmap.Height - m_sizingMargins.Bottom - m_sizingMargins.Top ),
						center, this.SkinBitmap, true, opacity );
				}

				// Draw Bottom    
				if( m_sizingMargins.Bottom != 0 )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( m_sizingMargins.Left, this.SkinBitmap.Height - m_sizingMargins.Bottom,
						this.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Bottom ),
						new Rectangle( m_sizingMargins.Left, rectangle.Height - m_sizingMargins.Bottom, 
						rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Bottom),
							this.SkinBitmap, true, opacity );
				}

				// Draw Top Right
				if( topRight.Size != Size.Empty )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( this.SkinBitmap.Width - m_sizingMargins.Right, 0, m_sizingMargins.Right, m_sizingMargins.Top ),
						topRight, this.SkinBitmap, true, opacity );
				}

				// Draw Right    
				if( m_sizingMargins.Right != 0 )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( this.SkinBitmap.Width - m_sizingMargins.Right, m_sizingMargins.Top, m_sizingMargins.Right, this.SkinBitmap.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ),
						new Rectangle( rectangle.Width - m_sizingMargins.Right, m_sizingMargins.Top, m_sizingMargins.Right, rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ),
			this.SkinBitmap, true, opacity );
				}

				// Draw Bottom Right
				if( bottomRight.Size != Size.Empty )
				{
					DrawTool.DrawStretchImage( graphics,
						new Rectangle( this.SkinBitmap.Width - m_sizingMargins.Right, this.SkinBitmap.Height - m_sizingMargins.Bottom, m_sizingMargins.Right, m_sizingMargins.Bottom ),
						bottomRight, this.SkinBitmap, true, opacity );
				}
			}
			finally
			{
				graphics.EndContainer( backGroundContainer );
			}

		}

		public override void RotateFlip( RotateFlipType rotateFlipType )
		{
			this.SkinBitmap.RotateFlip( rotateFlipType );
			// The margins are turned with the same type so they keep matching the rotated pixels
			// in Paint.
			m_sizingMargins.RotateFlip( rotateFlipType );
		}

		public override void SwapEdge( SwapEdgeType swapEdgeType )
		{
			// Composite edge types come back through this overload, so both of their steps use
			// these stored margins and not a usedMargin argument.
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
			Bitmap swappedSkin = new Bitmap( this.SkinBitmap.Size.Width, this.SkinBitmap.Size.Height );
			Rectangle sizingRect          = Rectangle.Empty;
			Rectangle expansionRect       = Rectangle.Empty;

			// Find region to be swaped
			switch( swapEdgeType )
			{
				case SwapEdgeType.Vertical:
					// Vertical and Horizontal swap full-width or full-height strips, corners
					// included. The Small variants below move only the part between the opposite
					// margins.
					sizingRect    = new Rectangle( 0, 0, this.SkinBitmap.Width, usedMargin.Top );
					expansionRect = new Rectangle( 0, this.SkinBitmap.Height - usedMargin.Bottom, this.SkinBitmap.Width, usedMargin.Bottom );
					break;

				case SwapEdgeType.Horizontal:
					// Expand Horizontally
					sizingRect    = new Rectangle( 0, 0, usedMargin.Left, this.SkinBitmap.Height );
					expansionRect = new Rectangle( this.SkinBitmap.Width - usedMargin.Right, 0, usedMargin.Right, this.SkinBitmap.Height );
					break;

				case SwapEdgeType.LongVerticalSmallHorizontal:
					// The two swaps run in sequence, and the second works on the bitmap produced
					// by the first.
					SwapEdge( SwapEdgeType.SmallHorizontal );
					SwapEdge( SwapEdgeType.Vertical );
					return;

				case SwapEdgeType.LongHorizontalSmallVertical:
					SwapEdge( SwapEdgeType.Horizontal );
					SwapEdge( SwapEdgeType.SmallVertical );
					return;

				case SwapEdgeType.SmallHorizontal:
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

			// Only the strip moved to the far edge is shifted by the difference in sizes, e.g. Left 3
			// and Right 2 on a 10-wide bitmap: the left strip is drawn at x 7 and the right strip
			// at x 0.
			Rectangle newExpansionRect = new Rectangle( expansionRect.X + xModification, expansionRect.Y + yModification, sizingRect.Width, sizingRect.Height );
			Rectangle newSizingRect    = new Rectangle( sizingRect.X, sizingRect.Y, expansionRect.Width, expansionRect.Height );

			// Copy everything first so pixels outside the two strips are kept.
			graphicsSwaped.DrawImage( this.SkinBitmap, new Rectangle( new Point( 0, 0 ), this.SkinBitmap.Size ) );

			// Swap Sizing Rectangle with Expansion Rectangle
			graphicsSwaped.DrawImage( ( Bitmap )this.SkinBitmap.Clone( sizingRect, this.SkinBitmap.PixelFormat ), newExpansionRect );
			// Pieces are cut from the current skin, not from swappedSkin, so neither draw sees the
			// other's output.
			graphicsSwaped.DrawImage( ( Bitmap )this.SkinBitmap.Clone( expansionRect, this.SkinBitmap.PixelFormat ), newSizingRect );

			// Switch form Original Bitmap to the swaped one
			this.SkinBitmap = swappedSkin;

			graphicsSwaped.Dispose();
		}

		/// <summary>
		/// Redraws the skin into a bitmap whose centre is a whole multiple of the old one, with the
		/// margins unchanged. Trace: an 11x30 bitmap with margins of 3 on every side has a 5x24
		/// centre. expandFactorX is 20/5 = 4 and expandFactorY is 20/24 = 0, raised to 1, giving a
		/// 26x30 bitmap.
		/// </summary>
		internal void VerifyBitmapSize()
		{
			if( this.SkinBitmap != null )
			{
				int centerWidth = this.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right;
				int centerHeight = this.SkinBitmap.Height - m_sizingMargins.Top - m_sizingMargins.Bottom;

				// This runs only when the centre is larger than 1 in both directions and smaller
				// than 20 in at least one. Centres of 1 or less in either direction are kept,
				// which also keeps the divisions below away from zero.
				if( ( ( centerWidth > 1 ) && ( centerHeight > 1 ) ) && ( ( centerWidth < 20 ) || ( centerHeight < 20 ) ) )
				{
					int expandFactorX = 20 / centerWidth;

					// An axis already 20 or wider yields 0 here and is raised to 1, so that axis
					// keeps its size.
					if( expandFactorX < 1 )
						expandFactorX = 1;

					int expandFactorY = 20 / centerHeight;

					if( expandFactorY < 1 )
						expandFactorY = 1;

					Bitmap expandBitmap = new Bitmap( m_sizingMargins.Left + m_sizingMargins.Right + centerWidth * expandFactorX,
						m_sizingMargins.Top + m_sizingMargins.Bottom + centerHeight * expandFactorY );

					try
					{
						Graphics expandGraph = Graphics.FromImage( expandBitmap );

						// Passing verifyBitmap false stops the temporary skin from running this
						// check again. It shares the current bitmap, which is disposed only after
						// painting.
						Skin expandSkin = new TileImageSkin( this.SkinBitmap, m_sizingMargins, false );

						// Painting at full opacity lets the copy keep the original alpha.
						expandSkin.Paint( expandGraph, new Rectangle( 0, 0, expandBitmap.Width, expandBitmap.Height ), 1 );
						expandSkin = null;

						this.SkinBitmap.Dispose();
						this.SkinBitmap = expandBitmap;
					}
					catch
					{
						// On failure the new bitmap is released and the original skin bitmap stays
						// in use.
						expandBitmap.Dispose();
						throw;
					}
				}
			}
		}
	}
}
