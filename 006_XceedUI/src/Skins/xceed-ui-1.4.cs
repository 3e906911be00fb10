/*
 * Skins here paint a control's background into a rectangle at a given opacity. A solid skin fills
 * the area with a color and draws one-pixel lines on a chosen set of sides. A bitmap skin cuts its
 * image into nine slices by its sizing margins, draws the corners at their size, and stretches the
 * edges and centre to fit the target. It can also rotate or flip its bitmap and margins, or
 * rebuild the bitmap with opposite margin strips exchanged. Two subclasses paint that sliced
 * bitmap first and then a glyph centred on top: one at the glyph's own size, the other clipped and
 * squeezed into the target.
 */
namespace Xceed.UI.Skins
{
  #region SolidSkin

  #region Using Directives

  using System.Drawing;

  using Graphics = System.Drawing.Graphics;
  using Bitmap   = System.Drawing.Bitmap;
  using Rectangle= System.Drawing.Rectangle;
  using Point    = System.Drawing.Point;

  #endregion

  /// <summary>
  /// Paints from colors alone, so the orientation methods below have nothing to transform.
  /// </summary>
  internal class SolidSkin : Skin
  {
    #region Private Members

    Color m_solidBorderColor = Color.Empty;
    Color m_solidFillColor   = Color.Empty;
    /// <summary>
    /// Defaults to all sides, which the two-color constructor keeps.
    /// </summary>
    Borders m_solidBorders= Borders.All;

    #endregion

    public SolidSkin( Color borderColor, Color fillColor )
    {
      m_solidBorderColor = borderColor;
      m_solidFillColor   = fillColor;
    }

    public SolidSkin( Color borderColor, Color fillColor, Borders borders )
    {
      m_solidBorderColor = borderColor;
      m_solidFillColor   = fillColor;
      m_solidBorders    = borders;
    }

    /// <summary>
    /// Holds only colors and the side selection, so there is nothing to release.
    /// </summary>
    public override void Dispose()
    {
    }

    /// <summary>
    /// The fill uses the backColor argument, not the stored fill color. With all four sides on, the
    /// whole border goes to DrawSolidBorder in one call and the method returns early; otherwise
    /// each enabled side is drawn as its own line.
    /// </summary>
    public override void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity )
    {
      bool left = true;
      bool right = true;
      bool top = true;
      bool bottom = true;

      // A side stays on only if its flag bit is set, so Top|Left draws just the top and left
      // lines. When the value equals All, the checks are skipped.
      if( m_solidBorders != Borders.All )
      {
        if( ( m_solidBorders & Borders.Top )!= Borders.Top )
          top = false;
        if( ( m_solidBorders & Borders.Bottom )!= Borders.Bottom )
          bottom = false;
        if( ( m_solidBorders & Borders.Left )!= Borders.Left )
          left = false;
        if( ( m_solidBorders & Borders.Right )!= Borders.Right )
          right = false;
      }
      
      // An empty rectangle paints nothing, neither fill nor border.
      if( !rectangle.IsEmpty )
      {
        Xceed.Utils.Drawing.DrawTool.DrawSolidColor( graphics, rectangle, backColor, opacity );

        if( top && bottom && left && right )
        {
          Xceed.Utils.Drawing.DrawTool.DrawSolidBorder( graphics, rectangle, m_solidBorderColor, m_solidBorderColor, opacity );
          return;
        }

        // Rectangle.Right and Bottom lie one past the last pixel, hence the -1. For (0,0,10,4) the
        // top line runs (0,0) to (9,0) and the bottom line runs (0,3) to (9,3).
        if( top )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Top ), new Point( rectangle.Right - 1, rectangle.Top ), m_solidBorderColor, opacity );
        if( bottom )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Bottom - 1 ), new Point( rectangle.Right - 1, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );
        if( left )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Top ), new Point( rectangle.Left, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );
        if( right )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Right - 1, rectangle.Top ), new Point( rectangle.Right - 1, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );

      }
    }

    /// <summary>
    /// Fills with the stored fill color, then draws each enabled side separately, even when all
    /// four are on.
    /// </summary>
    public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
    {
      bool left = true;
      bool right = true;
      bool top = true;
      bool bottom = true;

      if( m_solidBorders != Borders.All )
      {
        if( ( m_solidBorders & Borders.Top )!= Borders.Top )
          top = false;
        if( ( m_solidBorders & Borders.Bottom )!= Borders.Bottom )
          bottom = false;
        if( ( m_solidBorders & Borders.Left )!= Borders.Left )
          left = false;
        if( ( m_solidBorders & Borders.Right )!= Borders.Right )
          right = false;
      }
      
      if( !rectangle.IsEmpty )
      {
        Xceed.Utils.Drawing.DrawTool.DrawSolidColor( graphics, rectangle, m_solidFillColor, opacity );
        if( top )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Top ), new Point( rectangle.Right - 1, rectangle.Top ), m_solidBorderColor, opacity );
        if( bottom )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Bottom - 1 ), new Point( rectangle.Right - 1, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );
        if( left )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Left, rectangle.Top ), new Point( rectangle.Left, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );
        if( right )
          Xceed.Utils.Drawing.DrawTool.DrawSolidColorLines( graphics, new Point( rectangle.Right - 1, rectangle.Top ), new Point( rectangle.Right - 1, rectangle.Bottom - 1 ), m_solidBorderColor, opacity );
      }
    }
    
    /// <summary>
    /// Solid colors look the same in any orientation, so rotating and edge swapping leave the skin
    /// unchanged.
    /// </summary>
    public override void RotateFlip( RotateFlipType rotateFlipType )
    {
    }

    public override void SwapEdge( SwapEdgeType swapEdgeType )
    {
    }
    
    public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargins )
    {
    }
  }

  #endregion
}

namespace Xceed.UI.Skins
{
  #region StretchImageSkin

  #region Using Directives

  using System.Drawing;

  using Graphics = System.Drawing.Graphics;
  using Bitmap   = System.Drawing.Bitmap;
  using Rectangle= System.Drawing.Rectangle;
  using Point    = System.Drawing.Point;

  #endregion

  /// <summary>
  /// Nine-slice bitmap skin: the margins split the bitmap into fixed corners, edges stretched along
  /// one axis, and a centre stretched along both.
  /// </summary>
  internal class StretchImageSkin : BitmapSkin
  {
    #region Private Members

    /// <summary>
    /// Thickness of each fixed band, measured in bitmap pixels; the same values set the band sizes
    /// in the target.
    /// </summary>
    Margins m_sizingMargins = Margins.Empty;

    #endregion

    #region Constructors

    internal StretchImageSkin( Bitmap skinBitmap, Margins skinMargins )
      : base( skinBitmap )
    {
      m_sizingMargins = skinMargins;
    }

    #endregion

    #region Methods
    
    /// <summary>
    /// The bitmap and margins get the same transform, so the margins still line up with the rotated
    /// or flipped image.
    /// </summary>
    public override void RotateFlip( RotateFlipType rotateFlipType )
    {
      base.SkinBitmap.RotateFlip( rotateFlipType );
      m_sizingMargins.RotateFlip( rotateFlipType );
    }
    
    /// <summary>
    /// Swaps using the margins the skin was built with.
    /// </summary>
    public override void SwapEdge( SwapEdgeType swapEdgeType )
    {
      this.SwapEdge( swapEdgeType, m_sizingMargins );
    }
    
    /// <summary>
    /// Builds a same-size copy of the bitmap in which two opposite strips trade places, then makes
    /// that copy the skin bitmap. The strip sizes come from usedMargin, but m_sizingMargins itself
    /// is not changed.
    /// </summary>
    public override void SwapEdge( SwapEdgeType swapEdgeType, Margins usedMargin )
    {
      Size bitmapSize = base.SkinBitmap.Size;
      Bitmap newBitmap= new Bitmap( bitmapSize.Width, base.SkinBitmap.Size.Height );
      Rectangle exchangeShort= Rectangle.Empty;
      Rectangle exchangeLong = Rectangle.Empty;

      // exchangeShort is always the strip nearer the origin (top or left) and exchangeLong the far
      // one (bottom or right).
      switch( swapEdgeType )
      {
        case SwapEdgeType.Vertical :
          exchangeShort = new Rectangle( 0, 0, base.SkinBitmap.Width, usedMargin.Top );
          exchangeLong  = new Rectangle( 0, base.SkinBitmap.Height - usedMargin.Bottom, base.SkinBitmap.Width, usedMargin.Bottom );
          break;
        case SwapEdgeType.Horizontal :
          exchangeShort = new Rectangle( 0, 0, usedMargin.Left, base.SkinBitmap.Height );
          exchangeLong = new Rectangle( base.SkinBitmap.Width - usedMargin.Right, 0, usedMargin.Right, base.SkinBitmap.Height );
          break;
        // These compound swaps run two single swaps in turn through the one-argument overload, so
        // they use the stored margins, not usedMargin.
        case SwapEdgeType.LongVerticalSmallHorizontal :
          this.SwapEdge( SwapEdgeType.SmallHorizontal );
          this.SwapEdge( SwapEdgeType.Vertical );
          return;
        case SwapEdgeType.LongHorizontalSmallVertical :
          this.SwapEdge( SwapEdgeType.Horizontal );
          this.SwapEdge( SwapEdgeType.SmallVertical );
          return;
        // Left and right side strips, limited to the rows between the top and bottom margins.
        // Example: height 20, Top 3, Bottom 5 gives strips 12 rows tall starting at y = 3.
        case SwapEdgeType.SmallHorizontal :
          exchangeShort = new Rectangle( 0, usedMargin.Top, usedMargin.Left, base.SkinBitmap.Height - usedMargin.Bottom - usedMargin.Top );
          exchangeLong = new Rectangle( base.SkinBitmap.Width - usedMargin.Right, usedMargin.Top, usedMargin.Right, base.SkinBitmap.Height - usedMargin.Bottom -usedMargin.Top );
          break;
        // Top and bottom strips, limited to the columns between the left and right margins, so the
        // corners stay in place.
        case SwapEdgeType.SmallVertical :
          exchangeShort = new Rectangle( usedMargin.Left, 0, base.SkinBitmap.Width - usedMargin.Right - usedMargin.Left, usedMargin.Top );
          exchangeLong = new Rectangle( usedMargin.Left, base.SkinBitmap.Height - usedMargin.Bottom, base.SkinBitmap.Width - usedMargin.Right - usedMargin.Left, usedMargin.Bottom );
          break;
      }
      
      // The steps must run in this order: copy the whole old bitmap, then overwrite it with the
      // two moved strips, then swap in the new bitmap.
      Graphics graph = Graphics.FromImage( newBitmap );
      // Difference between the two strip sizes. It shifts the short strip so it ends flush
      // with the far edge. Example, Vertical with height 20, Top 3, Bottom 5: tempHeight = 2, and
      // the top strip is redrawn at y = 17, so it ends on row 20.
      int tempWidth = exchangeLong.Width - exchangeShort.Width;
      int tempHeight= exchangeLong.Height - exchangeShort.Height;
      // The short strip lands at the far edge, shifted by the size difference so it ends flush.
      // The long strip starts at the short strip's old origin.
      Rectangle newTopLeft   = new Rectangle( exchangeLong.X + tempWidth, exchangeLong.Y + tempHeight, exchangeShort.Width, exchangeShort.Height );
      Rectangle newBottomRight = new Rectangle( exchangeShort.X, exchangeShort.Y, exchangeLong.Width, exchangeLong.Height );

      // The full copy keeps every pixel outside the two strips; without it those areas would stay
      // blank in the new bitmap.
      graph.DrawImage( base.SkinBitmap, new Rectangle( new Point(0,0), base.SkinBitmap.Size ) );
      // The strips are cloned from the unmodified old bitmap, so neither strip overwrites the
      // other before it is read.
      graph.DrawImage( base.SkinBitmap.Clone( exchangeShort, base.SkinBitmap.PixelFormat ), newTopLeft );
      graph.DrawImage( base.SkinBitmap.Clone( exchangeLong, base.SkinBitmap.PixelFormat ), newBottomRight );

      base.SkinBitmap = newBitmap;
      graph.Dispose();
    }
   
    /// <summary>
    /// A null bitmap paints nothing and returns before the transform, so the transform needs no
    /// undo on that path. Each DrawStretchImage call pairs a region sized from the bitmap with one
    /// sized from the target, mapping a bitmap slice onto a target slice.
    /// </summary>
    public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
    {
      if( base.SkinBitmap == null )
        return;

      // Shifting the origin lets every target rectangle below start at 0,0 rather than carry
      // rectangle.X and Y.
      graphics.TranslateTransform( rectangle.X, rectangle.Y );

      // Top left
      Rectangle srcTopLeft = new Rectangle( 0, 0, m_sizingMargins.Left, m_sizingMargins.Top );
      // Despite their names, these are target-side corner rectangles, anchored to the target's far
      // edges so the corners keep their size.
      Rectangle srcBottomLeft = new Rectangle( 0, rectangle.Height - m_sizingMargins.Bottom, m_sizingMargins.Left, m_sizingMargins.Bottom );
      Rectangle srcTopRight = new Rectangle( rectangle.Width - m_sizingMargins.Right, 0, m_sizingMargins.Right, m_sizingMargins.Top );
      Rectangle srcBottomRight = new Rectangle( rectangle.Width - m_sizingMargins.Right, rectangle.Height - m_sizingMargins.Bottom, m_sizingMargins.Right, m_sizingMargins.Bottom );
      Rectangle tilerect  = Rectangle.Empty;

      // A corner is drawn only when both of its margins are non-zero.
      if( ( srcTopLeft.Width != 0 ) && ( srcTopLeft.Height != 0 ) )
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( 0, 0, m_sizingMargins.Left, m_sizingMargins.Top ), srcTopLeft, (Image)base.SkinBitmap, true, opacity );

      //Top middle
      if( m_sizingMargins.Top != 0 )
      {
        tilerect = new Rectangle( m_sizingMargins.Left, 0, rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Top );
        // The top band is skipped when the target is no wider than the left and right margins
        // together.
        if( tilerect.Width > 0 )
          Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( m_sizingMargins.Left, 0, base.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Top ), tilerect, (Image)base.SkinBitmap, true, opacity );
      }

      // Top right
      if( ( srcTopRight.Width != 0 )&&( srcTopRight.Height != 0 ) )
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( base.SkinBitmap.Width - m_sizingMargins.Right, 0, m_sizingMargins.Right, m_sizingMargins.Top ), srcTopRight, (Image)base.SkinBitmap, true, opacity );

      // Center left
      if( m_sizingMargins.Left != 0 )
      {
        // The side bands have no width check, unlike the top band.
        tilerect = new Rectangle( 0, m_sizingMargins.Top, m_sizingMargins.Left, rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom );
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( 0, m_sizingMargins.Top, m_sizingMargins.Left, base.SkinBitmap.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ), tilerect, (Image)base.SkinBitmap, true, opacity );
      }

      // Center right
      if( m_sizingMargins.Right != 0 )
      {
        tilerect = new Rectangle( rectangle.Width - m_sizingMargins.Right, m_sizingMargins.Top, m_sizingMargins.Right, rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom );
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( base.SkinBitmap.Width - m_sizingMargins.Right, m_sizingMargins.Top, m_sizingMargins.Right, base.SkinBitmap.Height - m_sizingMargins.Top - m_sizingMargins.Bottom ), tilerect, (Image)base.SkinBitmap, true, opacity );
      }


      // Bottom left
      if( ( srcBottomLeft.Width != 0 ) && ( srcBottomLeft.Height != 0 ) )
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( 0, base.SkinBitmap.Height - m_sizingMargins.Bottom, m_sizingMargins.Left, m_sizingMargins.Bottom ), srcBottomLeft, (Image)base.SkinBitmap, true, opacity );

      //Bottom middle
      if( m_sizingMargins.Bottom != 0 )
      {
        tilerect = new Rectangle( m_sizingMargins.Left, rectangle.Height - m_sizingMargins.Bottom, rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Bottom );
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( m_sizingMargins.Left, base.SkinBitmap.Height - m_sizingMargins.Bottom, base.SkinBitmap.Width - m_sizingMargins.Left - m_sizingMargins.Right, m_sizingMargins.Bottom ), tilerect, (Image)base.SkinBitmap, true, opacity );
      }
      
      // Bottom right
      if( ( srcBottomRight.Width != 0 ) && ( srcBottomRight.Height != 0 ) )
        Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( base.SkinBitmap.Width - m_sizingMargins.Right, base.SkinBitmap.Height - m_sizingMargins.Bottom, m_sizingMargins.Right, m_sizingMargins.Bottom ), srcBottomRight, (Image)base.SkinBitmap, true, opacity );

      //center center
      tilerect = new Rectangle( m_sizingMargins.Left, m_sizingMargins.Top, rectangle.Width - m_sizingMargins.Left - m_sizingMargins.Right, rectangle.Height - m_sizingMargins.Top - m_sizingMargins.Bottom );
      // The centre is always drawn. Example: bitmap 30x30 with margins of 5 on each side, target
      // 100x40: the bitmap's 20x20 middle at (5,5) stretches over 90x30 at (5,5), and the
      // bottom-right corner (25,25,5,5) lands at (95,35).
      Xceed.Utils.Drawing.DrawTool.DrawStretchImage( graphics, new Rectangle( m_sizingMargins.Left, m_sizingMargins.Top, base.SkinBitmap.Width - m_sizingMargins.LeftPlusRight, base.SkinBitmap.Height - m_sizingMargins.TopPlusBottom ), tilerect, (Image)base.SkinBitmap, true, opacity );

      // Undoes the shift so later drawing on the same Graphics is not offset.
      graphics.TranslateTransform( -rectangle.X, -rectangle.Y );

    }

    #endregion
  }

  #endregion
}

namespace Xceed.UI.Skins
{
  #region StretchImageGlyphSkin

  using System.Drawing;

  using Graphics = System.Drawing.Graphics;
  using Bitmap = System.Drawing.Bitmap;
  using Rectangle = System.Drawing.Rectangle;
  using Point = System.Drawing.Point;

  using Xceed.Utils.Drawing;

  /// <summary>
  /// Draws the nine-slice background and then a glyph at its natural size, centred in the target.
  /// </summary>
  internal class StretchImageGlyphSkin : StretchImageSkin
  {
    /// <summary>
    /// Owned by the skin; disposed and cleared in Dispose.
    /// </summary>
    private Bitmap m_glyph;

    internal StretchImageGlyphSkin( Bitmap skinBitmap, Margins skinMargins, Bitmap glyphBitmap )
      : base( skinBitmap, skinMargins )
    {
      m_glyph = glyphBitmap;
    }

    public override void Dispose()
    {
      // Base cleanup runs first, then the glyph is released. Nulling the field makes a second
      // Dispose skip the glyph.
      base.Dispose();

      if( m_glyph != null )
      {
        m_glyph.Dispose();
        m_glyph = null;
      }
    }

    public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
    {
      base.Paint( graphics, rectangle, opacity );

      if( m_glyph != null )
      {
        // Centering uses integer division. Target (10,10,100,40) with a 16x16 glyph gives (52,22).
        // A glyph larger than the target gets a negative offset and spills past the target's
        // edges.
        Rectangle destRect = new Rectangle( new Point( rectangle.X + ( rectangle.Width - m_glyph.Width ) / 2,
          rectangle.Y + ( rectangle.Height - m_glyph.Height ) / 2 ), m_glyph.Size );

        // Only an exact opacity of 1 takes the plain draw; any other value goes through the alpha
        // matrix.
        if( opacity == 1 )
        {
          graphics.DrawImage( m_glyph, destRect );
        }
        else
        {
          // An identity color matrix, except that alpha is multiplied by opacity, so 0.5 draws the
          // glyph half transparent.
          System.Drawing.Imaging.ColorMatrix cmAdjustedOpacity = new System.Drawing.Imaging.ColorMatrix( 
            new float[][]{
                          new float[]{1,0,0,0,0},
                          new float[]{0,1,0,0,0},
                          new float[]{0,0,1,0,0},
                          new float[]{0,0,0,(float)opacity,0},
                          new float[]{0,0,0,0,1}});

          // The attributes object is disposed as soon as the glyph is drawn.
          using( System.Drawing.Imaging.ImageAttributes iaOpacityAdjusted = new System.Drawing.Imaging.ImageAttributes() )
          {
            iaOpacityAdjusted.SetColorMatrix( cmAdjustedOpacity,
              System.Drawing.Imaging.ColorMatrixFlag.Default,
              System.Drawing.Imaging.ColorAdjustType.Bitmap );

            graphics.DrawImage( m_glyph,
              destRect, 0, 0, m_glyph.Width, m_glyph.Height,
               GraphicsUnit.Pixel, iaOpacityAdjusted );
          }
        }
      }
    }

    /// <summary>
    /// The background and glyph rotate together. SwapEdge is inherited, so edge swaps change only
    /// the background bitmap.
    /// </summary>
    public override void RotateFlip( RotateFlipType rotateFlipType )
    {
      base.RotateFlip( rotateFlipType );
      m_glyph.RotateFlip( rotateFlipType );
    }
  }
  #endregion
}

namespace Xceed.UI.Skins
{
  #region StretchImageStretchGlyphSkin

  using System.Drawing;

  using Graphics = System.Drawing.Graphics;
  using Bitmap = System.Drawing.Bitmap;
  using Rectangle = System.Drawing.Rectangle;
  using Point = System.Drawing.Point;

  using Xceed.Utils.Drawing;

  /// <summary>
  /// Like the glyph skin, except the glyph is kept inside the target, and it does not override
  /// RotateFlip, so only the background rotates.
  /// </summary>
  internal class StretchImageStretchGlyphSkin : StretchImageSkin
  {
    private Bitmap m_glyph;

    internal StretchImageStretchGlyphSkin( Bitmap skinBitmap, Margins skinMargins, Bitmap glyphBitmap )
      : base( skinBitmap, skinMargins )
    {
      m_glyph = glyphBitmap;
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
      base.Paint( graphics, rectangle, opacity );

      if( m_glyph != null )
      {
        Rectangle destRect = new Rectangle( new Point( rectangle.X + ( rectangle.Width - m_glyph.Width ) / 2,
          rectangle.Y + ( rectangle.Height - m_glyph.Height ) / 2 ), m_glyph.Size );
        
        // Clips the centred glyph area to the target. Target (0,0,20,10) with a 16x16 glyph gives
        // (2,-3,16,16), which becomes (2,0,16,10).
        destRect.Intersect( rectangle );

        if( opacity == 1 )
        {
          graphics.DrawImage( m_glyph, destRect );
        }
        else
        {
          System.Drawing.Imaging.ColorMatrix cmAdjustedOpacity = new System.Drawing.Imaging.ColorMatrix(
            new float[][]{
                          new float[]{1,0,0,0,0},
                          new float[]{0,1,0,0,0},
                          new float[]{0,0,1,0,0},
                          new float[]{0,0,0,(float)opacity,0},
                          new float[]{0,0,0,0,1}});

          using( System.Drawing.Imaging.ImageAttributes iaOpacityAdjusted = new System.Drawing.Imaging.ImageAttributes() )
          {
            iaOpacityAdjusted.SetColorMatrix( cmAdjustedOpacity,
              System.Drawing.Imaging.ColorMatrixFlag.Default,
              System.Drawing.Imaging.ColorAdjustType.Bitmap );

            // The whole glyph is mapped onto the clipped area, so a glyph larger than the target
            // is scaled down to fit rather than cropped. The plain draw above scales it the same
            // way.
            graphics.DrawImage( m_glyph,
              destRect, 0, 0, m_glyph.Width, m_glyph.Height,
               GraphicsUnit.Pixel, iaOpacityAdjusted );
          }
        }
      }
    }
  }
  #endregion
}
