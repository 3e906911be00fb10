/*
 * Static GDI+ and Win32 drawing helpers that paint borders, solid fills, gradients, images, glyph
 * text and an inverted drag frame onto a Graphics object or a device context. Most routines come
 * in overload families where the shorter forms fill in defaults and forward to a fuller form; the
 * defaults are opacity 1, the image's own size or the system frame border size. An opacity factor
 * scales only the alpha of each color. Disabled rendering either embosses text with a light pass
 * and a dark pass or maps image pixels through a grey color matrix. The drag-frame path shares one
 * lazily created pattern brush across calls, guarded by a lock, and draws by XOR, so a second
 * identical call erases the first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;

using Xceed.Utils.Win32;

namespace Xceed.Utils.Drawing
{
  /// <summary>
  /// Holds only static members. The shared state is the cached frame brush handle and its lock, the
  /// grey DisabledColorMatrix and GenericDefaultStringFormat, each created once and reused by every
  /// later call.
  /// </summary>
  internal sealed class DrawTool
  {
    /// <summary>
    /// Private constructor, so the class cannot be instantiated; every member is static.
    /// </summary>
    private DrawTool()
    {
    }

    /// <summary>
    /// Draws a one-pixel frame just inside rectangle, with the right and bottom edges in one color
    /// and the left and top edges in another. All four edges go through DrawSolidColorLines with
    /// opacity 1, so each color is still mapped through the device's nearest color.
    /// </summary>
    public static void DrawSolidBorder( Graphics graphics, Rectangle rectangle, Color leftTopColor, Color rightBottomColor )
    {
      // Corners are inclusive pixel positions. For rectangle (0,0,10,5) they are (0,4), (0,0),
      // (9,0) and (9,4), so nothing is drawn outside the rectangle.
      Point bottomLeft = new Point( rectangle.X, rectangle.Y + rectangle.Height - 1 );
      Point topLeft = new Point( rectangle.X, rectangle.Y );
      Point topRight = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y );
      Point bottomRight = new Point( rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 );

      // One Pixel Width Right/Bottom Border
      DrawSolidColorLines( graphics, bottomLeft, bottomRight, rightBottomColor, 1D );
      DrawSolidColorLines( graphics, topRight, bottomRight, rightBottomColor, 1D );

      // One-Pixel width left/top border
      bottomLeft.Y -= 1;
      // Shortening the left edge by one row and the top edge by one column leaves the corner
      // pixels (0,4) and (9,0) in the right/bottom color. In the example the left edge then covers
      // rows 0 to 3 and the top edge columns 0 to 8.
      topRight.X -= 1;

      DrawSolidColorLines( graphics, topLeft, bottomLeft, leftTopColor, 1D );
      DrawSolidColorLines( graphics, topLeft, topRight, leftTopColor, 1D );
    }

    /// <summary>
    /// Turns the two corner points into a rectangle whose size is their plain difference, so
    /// bottomRight lies one pixel beyond the frame: (0,0) and (10,5) give a 10 by 5 rectangle.
    /// Opacity scales each color's alpha before the call; alpha 255 at 0.5 becomes 127 because the
    /// int cast truncates.
    /// </summary>
    public static void DrawSolidBorder(
      Graphics graphics,
      Point topLeft,
      Point bottomRight,
      Color leftTopColor,
      Color rightBottomColor,
      double opacity )
    {
      DrawSolidBorder(
         graphics,
         new Rectangle( topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y ),
         Color.FromArgb( ( int )( leftTopColor.A * opacity ), graphics.GetNearestColor( leftTopColor ) ),
         Color.FromArgb( ( int )( rightBottomColor.A * opacity ), graphics.GetNearestColor( rightBottomColor ) ) );
    }

    /// <summary>
    /// Each color becomes the device's nearest color with its alpha multiplied by opacity. Opacity
    /// is expected in 0 to 1. Above 1, a fully opaque color would get an alpha over 255, which
    /// Color.FromArgb rejects with an ArgumentException.
    /// </summary>
    public static void DrawSolidBorder(
      Graphics graphics,
      Rectangle rectangle,
      Color leftTopColor,
      Color rightBottomColor,
      double opacity )
    {
      leftTopColor = Color.FromArgb( ( int )( leftTopColor.A * opacity ), graphics.GetNearestColor( leftTopColor ) );
      rightBottomColor = Color.FromArgb( ( int )( rightBottomColor.A * opacity ), graphics.GetNearestColor( rightBottomColor ) );
      DrawSolidBorder( graphics, rectangle, leftTopColor, rightBottomColor );
    }

    /// <summary>
    /// Inverts a frame on the whole screen using the system frame border thickness. Calling it
    /// again with the same rectangle restores what was there before.
    /// </summary>
    public static void DrawWindowMoveFrame( Rectangle rectangle )
    {
      DrawWindowMoveFrame( rectangle, SystemInformation.FrameBorderSize );
    }

    /// <summary>
    /// Uses the same thickness for the horizontal and vertical bands.
    /// </summary>
    public static void DrawWindowMoveFrame( Rectangle rectangle, int thickness )
    {
      DrawWindowMoveFrame( rectangle, new Size( thickness, thickness ) );
    }

    public static void DrawWindowMoveFrame( Rectangle rectangle, Size thickness )
    {
      // DCX_WINDOW asks for a context covering the whole desktop window rather than a client area,
      // and DCX_CACHE takes it from the shared cache. The finally block releases it even if
      // drawing throws.
      IntPtr desktopWindow = User32.GetDesktopWindow();
      IntPtr deviceContext = User32.GetDCEx(
        desktopWindow,
        IntPtr.Zero,
        User32.GetDCEX_FLAGS.DCX_WINDOW | User32.GetDCEX_FLAGS.DCX_CACHE | User32.GetDCEX_FLAGS.DCX_LOCKWINDOWUPDATE );

      try
      {
        DrawWindowMoveFrame( deviceContext, rectangle, thickness );
      }
      finally
      {
        User32.ReleaseDC( IntPtr.Zero, deviceContext );
      }
    }

    /// <summary>
    /// Draws the inverted frame through an existing Graphics object, using the system frame border
    /// thickness.
    /// </summary>
    public static void DrawWindowMoveFrame( Graphics graphics, Rectangle rectangle )
    {
      DrawWindowMoveFrame( graphics, rectangle, SystemInformation.FrameBorderSize );
    }

    public static void DrawWindowMoveFrame( Graphics graphics, Rectangle rectangle, int thickness )
    {
      DrawWindowMoveFrame( graphics, rectangle, new Size( thickness, thickness ) );
    }

    /// <summary>
    /// Borrows the Graphics object's HDC for the GDI calls. While the HDC is held the Graphics
    /// object must not be drawn on, and ReleaseHdc in the finally block hands it back before any
    /// further GDI+ drawing.
    /// </summary>
    public static void DrawWindowMoveFrame( Graphics graphics, Rectangle rectangle, Size thickness )
    {
      if( graphics == null )
        throw new ArgumentNullException( "graphics" );

      IntPtr deviceContext = graphics.GetHdc();

      try
      {
        DrawWindowMoveFrame( deviceContext, rectangle, thickness );
      }
      finally
      {
        graphics.ReleaseHdc( deviceContext );
      }
    }

    /// <summary>
    /// Selects the shared pattern brush into the context, inverts each band with PatBlt, then
    /// restores the previously selected brush so the caller's context is left as it was. A zero
    /// handle throws. A rectangle or thickness whose fields are all zero draws nothing. PATINVERT
    /// XORs the brush pattern with the existing pixels, so drawing the same frame twice cancels
    /// out; that is how a drag frame is erased.
    /// </summary>
    public static void DrawWindowMoveFrame( IntPtr deviceContext, Rectangle rectangle, Size thickness )
    {
      if( deviceContext == IntPtr.Zero )
        throw new ArgumentNullException( "deviceContext" );

      if( rectangle.IsEmpty || thickness.IsEmpty )
        return;

      IntPtr previous = Gdi32.SelectObject( deviceContext, DrawTool.WindowMoveFrameBrush );

      try
      {
        // The bands never overlap; a pixel covered by two bands would be inverted twice and come
        // back unchanged.
        Rectangle[] rectangles = GetRectanglesFromThickness( rectangle, thickness );
        int length = rectangles.Length;

        for( int i = 0; i < length; i++ )
        {
          Gdi32.PatBlt( deviceContext, rectangles[ i ].Left, rectangles[ i ].Top, rectangles[ i ].Width, rectangles[ i ].Height, Gdi32.PatBltMask.PATINVERT );
        }
      }
      finally
      {
        Gdi32.SelectObject( deviceContext, previous );
      }
    }

    /// <summary>
    /// Splits rectangle into frame bands of the given thickness. When the rectangle is no wider
    /// than two side bands or no taller than two top/bottom bands there is no hollow middle, so the
    /// whole rectangle is returned as a single band.
    /// </summary>
    static private Rectangle[] GetRectanglesFromThickness( Rectangle rectangle, Size thickness )
    {
      if( ( rectangle.Width <= ( thickness.Width * 2 ) ) || ( rectangle.Height <= ( thickness.Height * 2 ) ) )
      {
        return new Rectangle[] { rectangle };
      }

      // Otherwise the top and bottom bands span the full width and the side bands fit between
      // them. For (0,0,100,50) with thickness 4 the bands are (0,0,100,4), (0,46,100,4),
      // (0,4,4,42) and (96,4,4,42).
      Rectangle[] rectangles = new Rectangle[ 4 ];

      rectangles[ 0 ] = rectangle;
      rectangles[ 0 ].Height = thickness.Height;

      rectangles[ 1 ] = rectangle;
      rectangles[ 1 ].Y = rectangle.Bottom - thickness.Height;
      rectangles[ 1 ].Height = thickness.Height;

      rectangles[ 2 ] = rectangle;
      rectangles[ 2 ].Width = thickness.Width;
      rectangles[ 2 ].Y += thickness.Height;
      rectangles[ 2 ].Height -= ( thickness.Height * 2 );

      rectangles[ 3 ] = rectangle;
      rectangles[ 3 ].X = rectangle.Right - thickness.Width;
      rectangles[ 3 ].Width = thickness.Width;
      rectangles[ 3 ].Y += thickness.Height;
      rectangles[ 3 ].Height -= ( thickness.Height * 2 );

      return rectangles;
    }

    /// <summary>
    /// Lazily creates the pattern brush used for frame inversion. The lock stops two threads from
    /// both creating one, and every later call returns the handle cached in _windowMoveFrameBrush.
    /// </summary>
    private static IntPtr WindowMoveFrameBrush
    {
      get
      {
        lock( ( object )DrawTool._windowMoveFrameBrushMonitor )
        {
          if( DrawTool._windowMoveFrameBrush == IntPtr.Zero )
          {
            // The eight values are the rows of an 8 by 8 bitmap with one bit per pixel, which
            // becomes the brush pattern.
            short[] halfToneBits = new short[] { 0x0055, 0x00AA, 0x0055, 0x00AA, 0x0055, 0x00AA, 0x0055, 0x00AA };

            // Create a monochrome bitmap that the brush will be created from.
            IntPtr halftoneBitmap = Gdi32.CreateBitmap( 8, 8, 1, 1, halfToneBits );

            try
            {
              // The finally block deletes the bitmap whether or not brush creation succeeds; only
              // the brush handle is kept.
              DrawTool._windowMoveFrameBrush = Gdi32.CreatePatternBrush( halftoneBitmap );
            }
            finally
            {
              // Delete the bitmap used for the brush creation.
              Gdi32.DeleteObject( halftoneBitmap );
            }
          }
        }
        return DrawTool._windowMoveFrameBrush;
      }
    }

    /// <summary>
    /// Draws a double frame at full opacity: an outer one-pixel border plus a second border one
    /// pixel inside it.
    /// </summary>
    public static void DrawThreeDimensionalBorder(
      Graphics graphics,
      Rectangle rectangle,
      Color leftTopColor,
      Color rightBottomColor,
      Color insideLeftTopColor,
      Color insideRightBottomColor )
    {
      DrawThreeDimensionalBorder( graphics, rectangle, leftTopColor, rightBottomColor, insideLeftTopColor, insideRightBottomColor, 1 );
    }

    /// <summary>
    /// Applies opacity to all four colors here, then forwards with opacity 1 so the alpha is not
    /// scaled a second time. As in DrawSolidBorder, bottomRight is one past the last pixel.
    /// </summary>
    public static void DrawThreeDimensionalBorder(
      Graphics graphics,
      Point topLeft,
      Point bottomRight,
      Color leftTopColor,
      Color rightBottomColor,
      Color insideLeftTopColor,
      Color insideRightBottomColor,
      double opacity )
    {
      DrawThreeDimensionalBorder(
        graphics,
        new Rectangle( topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y ),
        Color.FromArgb( ( int )( leftTopColor.A * opacity ), graphics.GetNearestColor( leftTopColor ) ),
        Color.FromArgb( ( int )( rightBottomColor.A * opacity ), graphics.GetNearestColor( rightBottomColor ) ),
        Color.FromArgb( ( int )( insideLeftTopColor.A * opacity ), graphics.GetNearestColor( insideLeftTopColor ) ),
        Color.FromArgb( ( int )( insideRightBottomColor.A * opacity ), graphics.GetNearestColor( insideRightBottomColor ) ),
        1 );
    }

    /// <summary>
    /// Draws the outer frame on rectangle, then the inner frame on the rectangle shrunk by one
    /// pixel per side. For example, (0,0,10,10) gives an inner (1,1,8,8), so together the two
    /// frames form a border two pixels deep.
    /// </summary>
    public static void DrawThreeDimensionalBorder(
      Graphics graphics,
      Rectangle rectangle,
      Color leftTopColor,
      Color rightBottomColor,
      Color insideLeftTopColor,
      Color insideRightBottomColor,
      double opacity )
    {
      // Draw the outside
      DrawSolidBorder( graphics, rectangle, leftTopColor, rightBottomColor, opacity );

      Rectangle newRectangle = new Rectangle( rectangle.Left + 1, rectangle.Top + 1, rectangle.Width - 2, rectangle.Height - 2 );

      // Rectangle inside
      DrawSolidBorder( graphics, newRectangle, insideLeftTopColor, insideRightBottomColor, opacity );
    }

    /// <summary>
    /// Outlines rectangle with a one-pixel pen unless the color is Color.Empty or
    /// Color.Transparent. GDI+ DrawRectangle covers Width+1 by Height+1 pixels, so the outline
    /// reaches one pixel past the right and bottom of rectangle.
    /// </summary>
    public static void DrawSolidColorBox( Color color, Graphics graphics, Rectangle rectangle )
    {
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        using( Pen pen = new Pen( color ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }
      }
    }

    /// <summary>
    /// Draws the same outline after mapping the color to the device's nearest color and scaling its
    /// alpha by opacity.
    /// </summary>
    public static void DrawSolidColorBox( Graphics graphics, Rectangle rectangle, Color color, double opacity )
    {
      color = Color.FromArgb( ( int )( color.A * opacity ), graphics.GetNearestColor( color ) );
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        using( Pen pen = new Pen( color ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }
      }
    }

    /// <summary>
    /// Draws a line between two points. A horizontal or vertical line is filled as a one-pixel-wide
    /// rectangle that includes both end points: (3,4) to (7,4) fills 5 by 1 pixels. This expects
    /// point1 to be the left or top end, since reversed points give a width or height of zero or
    /// less. Any other line is drawn with a one-pixel pen.
    /// </summary>
    public static void DrawSolidColorLines( Graphics graphics, Point point1, Point point2, Color color )
    {
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        if( ( ( point1.X == point2.X ) || ( point1.Y == point2.Y ) ) )
        {
          using( Brush brush = new SolidBrush( color ) )
          {
            graphics.FillRectangle( brush, point1.X, point1.Y, ( point2.X - point1.X + 1 ), ( point2.Y - point1.Y + 1 ) );
          }
        }
        else
        {
          using( Pen pen = new Pen( color ) )
          {
            graphics.DrawLine( pen, point1, point2 );
          }
        }
      }
    }

    /// <summary>
    /// Works like the four-argument form after scaling the color's alpha by opacity and taking the
    /// device's nearest color.
    /// </summary>
    public static void DrawSolidColorLines( Graphics graphics, Point point1, Point point2, Color color, double opacity )
    {
      color = Color.FromArgb( ( int )( color.A * opacity ), graphics.GetNearestColor( color ) );
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        if( ( ( point1.X == point2.X ) || ( point1.Y == point2.Y ) ) )
        {
          using( Brush brush = new SolidBrush( color ) )
          {
            graphics.FillRectangle( brush, point1.X, point1.Y, ( point2.X - point1.X + 1 ), ( point2.Y - point1.Y + 1 ) );
          }
        }
        else
        {
          using( Pen pen = new Pen( color ) )
          {
            graphics.DrawLine( pen, point1, point2 );
          }
        }
      }
    }

    /// <summary>
    /// Draws a connected polyline through points with a one-pixel pen, skipped for Color.Empty or
    /// Color.Transparent. DrawGradientMap uses it for its single-stop line.
    /// </summary>
    public static void DrawSolidColorLines( Graphics graphics, Point[] points, Color color )
    {
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        using( Pen pen = new Pen( color ) )
        {
          graphics.DrawLines( pen, points );
        }
      }
    }

    /// <summary>
    /// Draws the polyline with the color's alpha scaled by opacity first.
    /// </summary>
    public static void DrawSolidColorLines( Graphics graphics, Point[] points, Color color, double opacity )
    {
      color = Color.FromArgb( ( int )( color.A * opacity ), graphics.GetNearestColor( color ) );
      if( ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        using( Pen pen = new Pen( color ) )
        {
          graphics.DrawLines( pen, points );
        }
      }
    }

    /// <summary>
    /// Fills rectangle with a solid color. Nothing is drawn when either side is zero or negative or
    /// the color is Empty or Transparent.
    /// </summary>
    public static void DrawSolidColor( Graphics graphics, Rectangle rectangle, Color color )
    {
      if( ( rectangle.Width > 0 ) && ( rectangle.Height > 0 ) && ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        using( SolidBrush brush = new SolidBrush( color ) )
        {
          graphics.FillRectangle( brush, rectangle );
        }
      }
    }

    /// <summary>
    /// Fills the area between two corner points, with bottomRight exclusive: (2,2) and (12,7) fill
    /// a 10 by 5 area. The size and color checks run before opacity is applied.
    /// </summary>
    public static void DrawSolidColor( Graphics graphics, Point topLeft, Point bottomRight, Color color, double opacity )
    {
      Rectangle rectangle = new Rectangle( topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y );

      if( ( rectangle.Width > 0 ) && ( rectangle.Height > 0 ) && ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        color = Color.FromArgb( ( int )( color.A * opacity ), graphics.GetNearestColor( color ) );
        using( SolidBrush brush = new SolidBrush( color ) )
        {
          graphics.FillRectangle( brush, rectangle );
        }
      }
    }

    /// <summary>
    /// Rectangle form of the opacity fill. The checks look at the original color; opacity changes
    /// only the alpha of what is drawn.
    /// </summary>
    public static void DrawSolidColor( Graphics graphics, Rectangle rectangle, Color color, double opacity )
    {
      if( ( rectangle.Width > 0 ) && ( rectangle.Height > 0 ) && ( color != Color.Empty ) && ( color != Color.Transparent ) )
      {
        color = Color.FromArgb( ( int )( color.A * opacity ), graphics.GetNearestColor( color ) );
        using( SolidBrush brush = new SolidBrush( color ) )
        {
          graphics.FillRectangle( brush, rectangle );
        }
      }
    }

    /// <summary>
    /// Fills rectangle with a two-color gradient in one of four directions. Opacity scales only the
    /// alpha of both end colors, and unlike the solid helpers the colors are not mapped to the
    /// device's nearest color. A rectangle under one pixel in either direction draws nothing, and
    /// so does any other style value.
    /// </summary>
    public static void DrawGradient( Graphics graphics, Rectangle rectangle, Color color1, Color color2, GradientStyle gradientStyle, double opacity )
    {
      int rectHeight = rectangle.Height;

      if( ( rectHeight < 1 ) || ( rectangle.Width < 1 ) )
      {
        return;
      }

      Color colorSt = Color.FromArgb( ( int )( color1.A * opacity ), color1.R, color1.G, color1.B );
      Color colorEnd = Color.FromArgb( ( int )( color2.A * opacity ), color2.R, color2.G, color2.B );

      switch( gradientStyle )
      {
        case GradientStyle.Vertical:
        {
          // A one-row rectangle cannot show a gradient, so it gets the average of the two colors
          // from MergeColors.
          if( rectHeight == 1 )
          {
            Color color = DrawTool.MergeColors( new Color[] { colorSt, colorEnd } );

            using( SolidBrush brush = new SolidBrush( color ) )
            {
              Rectangle rect = new Rectangle( rectangle.Left, rectangle.Top, rectangle.Width, 1 );
              graphics.FillRectangle( brush, rect );
            }
          }
          else
          {
            // For taller rectangles the first row is the exact start color and the last row the
            // exact end color. With height 10 those are rows 0 and 9, and the gradient fills rows
            // 1 to 8.
            using( SolidBrush brushStart = new SolidBrush( colorSt ) )
            {
              Rectangle rectStart = new Rectangle( rectangle.Left, rectangle.Top, rectangle.Width, 1 );
              graphics.FillRectangle( brushStart, rectStart );
            }

            using( SolidBrush brushEnd = new SolidBrush( colorEnd ) )
            {
              Rectangle rectEnd = new Rectangle( rectangle.Left, rectangle.Bottom - 1, rectangle.Width, 1 );
              graphics.FillRectangle( brushEnd, rectEnd );
            }

            // Draw the colorfull middle area
            Rectangle middleRectangle = new Rectangle( rectangle.X, rectangle.Y + 1, rectangle.Width, rectHeight - 2 );

            if( middleRectangle.Height >= 1 && middleRectangle.Width >= 1 )
            {
              // The brush spans the full rectangle while only the middle is filled. The middle
              // rows therefore take the colors they would have in a full-height gradient and meet
              // the solid end rows without a jump.
              using( LinearGradientBrush gradient = new LinearGradientBrush( rectangle, colorSt, colorEnd, LinearGradientMode.Vertical ) )
              {
                graphics.FillRectangle( gradient, middleRectangle );
              }
            }
          }
        }
        break;

        case GradientStyle.Horizontal:
        {
          // Horizontal mirrors the vertical case with columns. The gradient fills the interior
          // columns, and the first column gets the start color only when the interior is
          // non-empty. The last column always gets the end color.
          Rectangle rectGradient = new Rectangle( rectangle.X + 1, rectangle.Y, rectangle.Width - 2, rectangle.Height );

          if( rectGradient.Width > 0 )
          {

            using( LinearGradientBrush gradient = new LinearGradientBrush( rectangle, colorSt, colorEnd, LinearGradientMode.Horizontal ) )
            {
              graphics.FillRectangle( gradient, rectGradient );
            }

            // draw line border
            using( SolidBrush brushStart = new SolidBrush( colorSt ) )
            {
              Rectangle rectStart = new Rectangle( rectangle.Left, rectangle.Top, 1, rectangle.Height );
              graphics.FillRectangle( brushStart, rectStart );
            }

          }

          using( SolidBrush brushEnd = new SolidBrush( colorEnd ) )
          {
            Rectangle rectEnd = new Rectangle( rectangle.Right - 1, rectangle.Top, 1, rectangle.Height );
            graphics.FillRectangle( brushEnd, rectEnd );
          }

        }
        break;

        case GradientStyle.DiagonalUp:
        {
          // DiagonalUp runs from the top-left corner to the bottom-right corner. DiagonalDown
          // below runs from the top-right corner to the bottom-left one.
          Point startPoint = rectangle.Location;
          Point endPoint = new Point( rectangle.Right, rectangle.Bottom );

          using( LinearGradientBrush gradient = new LinearGradientBrush( startPoint, endPoint, colorSt, colorEnd ) )
          {
            graphics.FillRectangle( gradient, rectangle );
          }
          break;
        }

        case GradientStyle.DiagonalDown:
        {
          Point startPoint = new Point( rectangle.Right, rectangle.Top );
          Point endPoint = new Point( rectangle.Left, rectangle.Bottom );

          using( LinearGradientBrush gradient = new LinearGradientBrush( startPoint, endPoint, colorSt, colorEnd ) )
          {
            graphics.FillRectangle( gradient, rectangle );
          }
          break;
        }

        default:
        {
          break;
        }
      }
    }

    /// <summary>
    /// Paints a gradient with several stops. offsets are fractions of the rectangle's height for
    /// Vertical, or of its width for every other style, and colors[i] is the color at offsets[i],
    /// so colors needs at least as many entries as offsets. An empty offsets array draws nothing.
    /// </summary>
    public static void DrawGradientMap( Graphics graphics, Rectangle rectangle, GradientStyle gradientStyle, double[] offsets, Color[] colors )
    {
      int offsetCount = offsets.Length;

      if( offsetCount == 0 )
        return;

      // A single stop becomes a line across the rectangle at that position in its color. For
      // example, Y 10, Height 100 and offset 0.25 give a line at y 35.
      if( offsetCount == 1 )
      {
        double offset = offsets[ 0 ];
        Color color = colors[ 0 ];

        if( gradientStyle == GradientStyle.Vertical )
        {
          int y = ( int )( rectangle.Y + ( rectangle.Height * offset ) );
          DrawSolidColorLines( graphics, new Point[] { new Point( rectangle.Left, y ), new Point( rectangle.Right, y ) }, color );
        }
        else
        {
          int x = ( int )( rectangle.X + ( rectangle.Width * offset ) );
          DrawSolidColorLines( graphics, new Point[] { new Point( x, rectangle.Top ), new Point( x, rectangle.Bottom ) }, color );
        }
        return;
      }

      // Each pair of neighbouring stops becomes one band, painted by DrawGradient at opacity 1
      // from the previous stop's color to the next. With Y 0, Height 100, offsets {0, 0.5, 1} and
      // colors {A, B, C}, rows 0 to 50 go from A to B and rows 50 to 100 from B to C. Offsets are
      // expected in ascending order: a band whose end is not below its start has a height under 1,
      // and DrawGradient skips it.
      if( gradientStyle == GradientStyle.Vertical )
      {
        double oldOffset = offsets[ 0 ];
        Color oldColor = colors[ 0 ];
        int y = ( int )( rectangle.Y + ( rectangle.Height * oldOffset ) );

        for( int i = 1; i < offsetCount; i++ )
        {
          Color color1 = oldColor;
          double offset = offsets[ i ];
          Color color2 = colors[ i ];
          int verticalOffset1 = y;
          // The end of each band is computed as Y + Height * offset, like the start of the first
          // band. For example, Y 0 and Height 100 with offset 0.5 gives 50.
          int verticalOffset2 = ( int )( rectangle.Y + ( rectangle.Height * offset ) );
          Rectangle newRectangle = Rectangle.FromLTRB( rectangle.Left, verticalOffset1, rectangle.Right, verticalOffset2 );
          DrawGradient( graphics, newRectangle, color1, color2, gradientStyle, 1 );
          oldOffset = offset;
          oldColor = color2;
          y = verticalOffset2;
          // The loop stops once a boundary passes the bottom edge, so an offset above 1 ends it
          // after the band that crosses the edge.
          if( y > rectangle.Bottom )
          {
            break;
          }
        }
      }
      else
      {
        // Bands along the width work the same way, and the caller's style is passed to
        // DrawGradient unchanged for each band.
        double oldOffset1 = offsets[ 0 ];
        Color oldColor = colors[ 0 ];
        int x = ( int )( rectangle.X + ( rectangle.Width * oldOffset1 ) );

        for( int i = 1; i < offsetCount; i++ )
        {
          Color color1 = oldColor;
          double verticalOffset = offsets[ i ];
          Color color2 = colors[ i ];
          int horizontalOffset2 = x;
          int horizontalOffset3 = ( int )( rectangle.X + ( rectangle.Width * verticalOffset ) );
          Rectangle rect = Rectangle.FromLTRB( horizontalOffset2, rectangle.Top, horizontalOffset3, rectangle.Bottom );
          DrawGradient( graphics, rect, color1, color2, gradientStyle, 1 );
          oldOffset1 = verticalOffset;
          oldColor = color2;
          x = horizontalOffset3;
          if( x > rectangle.Right )
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns a glyphSize rectangle placed inside rectangle by alignment. Centering uses integer
    /// division, so rectangle (0,0,20,20) with a 10 by 6 glyph at MiddleCenter gives (5,7,10,6). A
    /// glyph larger than the rectangle gets negative offsets and overhangs it. An alignment value
    /// outside the nine cases keeps the top-left position.
    /// </summary>
    public static Rectangle CalculateGlyphWithAlign( Rectangle rectangle, Size glyphSize, ContentAlignment alignment )
    {
      int top = rectangle.Top;
      int left = rectangle.Left;

      switch( alignment )
      {
        case ContentAlignment.BottomCenter:
        {
          top = rectangle.Bottom - glyphSize.Height;
          left += ( rectangle.Width - glyphSize.Width ) / 2;
          break;
        }

        case ContentAlignment.BottomLeft:
        {
          top = rectangle.Bottom - glyphSize.Height;
          break;
        }

        case ContentAlignment.BottomRight:
        {
          top = rectangle.Bottom - glyphSize.Height;
          left = rectangle.Right - glyphSize.Width;
          break;
        }

        case ContentAlignment.MiddleCenter:
        {
          top = top + ( ( rectangle.Height - glyphSize.Height ) / 2 );
          left = left + ( ( rectangle.Width - glyphSize.Width ) / 2 );
          break;
        }

        case ContentAlignment.MiddleLeft:
        {
          top = top + ( ( rectangle.Height - glyphSize.Height ) / 2 );
          break;
        }

        case ContentAlignment.MiddleRight:
        {
          top = top + ( ( rectangle.Height - glyphSize.Height ) / 2 );
          left = rectangle.Right - glyphSize.Width;
          break;
        }

        case ContentAlignment.TopCenter:
        {
          left = left + ( ( rectangle.Width - glyphSize.Width ) / 2 );
          break;
        }

        case ContentAlignment.TopLeft:
        {
          break;
        }

        case ContentAlignment.TopRight:
        {
          left = rectangle.Right - glyphSize.Width;
          break;
        }
      }

      return new Rectangle( left, top, glyphSize.Width, glyphSize.Height );
    }

    /// <summary>
    /// Draws an image in the given style at its own size, with no aspect-ratio handling. A null
    /// image draws nothing.
    /// </summary>
    public static void DrawImage( Graphics graphics, Rectangle rectangle, Image backGroundImage, ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, bool enabled, double opacity )
    {
      if( backGroundImage == null )
        return;

      DrawImage( graphics, rectangle, backGroundImage, backGroundImageAlignment, backGroundImageStyle, enabled, opacity, false, backGroundImage.Size );
    }

    /// <summary>
    /// Dispatches on style. Stretch scales the whole image into rectangle, Tile repeats it across
    /// rectangle, and Align draws it at paintSize, positioned by alignment. Only Align reads
    /// alignment and paintSize, and only Stretch reads preserveImageAspectRatio. Any other style
    /// draws nothing.
    /// </summary>
    public static void DrawImage( Graphics graphics, Rectangle rectangle, Image backGroundImage, ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, bool enabled, double opacity, bool preserveImageAspectRatio, Size paintSize )
    {
      if( backGroundImage == null )
        return;

      switch( backGroundImageStyle )
      {
        case ImageStyle.Stretch:
          DrawStretchImage( graphics, new Rectangle( 0, 0, backGroundImage.Width, backGroundImage.Height ), rectangle, backGroundImage, enabled, opacity, preserveImageAspectRatio );
          break;

        case ImageStyle.Tile:
          DrawTileImage( graphics, new Rectangle( 0, 0, backGroundImage.Width, backGroundImage.Height ), rectangle, backGroundImage, enabled, opacity );
          break;

        case ImageStyle.Align:
          DrawTrueImage( graphics, rectangle, backGroundImage, backGroundImageAlignment, enabled, opacity, paintSize );
          break;
      }
    }

    /// <summary>
    /// Scales imageSize uniformly to the largest size that fits in availableSize by taking the
    /// smaller of the width and height ratios. For example, available 200 by 100 with a 50 by 50
    /// image gives ratios 4 and 2, so 2 is used and the result is 100 by 100. Each side is divided
    /// by the image size, so the image must not have a zero side.
    /// </summary>
    internal static Size GetAspectRatioSize( Size availableSize, Size imageSize )
    {
      //width/height.
      double availableWidth = availableSize.Width;
      double availableHeight = availableSize.Height;
      double imageWidth = imageSize.Width;
      double imageHeight = imageSize.Height;

      double ratioW = availableWidth / imageWidth;
      double ratioH = availableHeight / imageHeight;

      double paintWidth;
      double paintHeight;

      if( ratioW < ratioH )
      {
        paintWidth = imageWidth * ratioW;
        paintHeight = imageHeight * ratioW;
      }
      else
      {
        paintWidth = imageWidth * ratioH;
        paintHeight = imageHeight * ratioH;
      }

      // Convert.ChangeType to int rounds to the nearest integer, with halves going to the even
      // neighbour, rather than truncating like a cast.
      return new Size( ( int )Convert.ChangeType( paintWidth, typeof( int ) ), ( int )Convert.ChangeType( paintHeight, typeof( int ) ) );
    }

    /// <summary>
    /// Draws the image at its own size, positioned by alignment.
    /// </summary>
    public static void DrawTrueImage( Graphics graphics, Rectangle rectangle, Image skinImage, ContentAlignment alignment, bool enabled, double opacity )
    {
      if( skinImage == null )
        return;

      DrawTrueImage( graphics, rectangle, skinImage, alignment, enabled, opacity, skinImage.Size );
    }

    /// <summary>
    /// Places a paintSize box inside rectangle by alignment, using the same arithmetic as
    /// CalculateGlyphWithAlign, then stretches the whole image into that box. It calls
    /// DrawStretchImage with aspect-ratio preservation off, which stops the loop when
    /// DrawStretchImage calls back into this method.
    /// </summary>
    public static void DrawTrueImage( Graphics graphics, Rectangle rectangle, Image skinImage, ContentAlignment alignment, bool enabled, double opacity, Size paintSize )
    {
      if( skinImage == null )
        return;

      int left = rectangle.Left;
      int top = rectangle.Top;

      switch( alignment )
      {
        case ContentAlignment.BottomCenter:
        {
          top = rectangle.Bottom - paintSize.Height;
          left += ( rectangle.Width - paintSize.Width ) / 2;
          break;
        }

        case ContentAlignment.BottomLeft:
        {
          top = rectangle.Bottom - paintSize.Height;
          break;
        }

        case ContentAlignment.BottomRight:
        {
          top = rectangle.Bottom - paintSize.Height;
          left = rectangle.Right - paintSize.Width;
          break;
        }

        case ContentAlignment.MiddleCenter:
        {
          top += ( rectangle.Height - paintSize.Height ) / 2;
          left += ( rectangle.Width - paintSize.Width ) / 2;
          break;
        }

        case ContentAlignment.MiddleLeft:
        {
          top += ( rectangle.Height - paintSize.Height ) / 2;
          break;
        }

        case ContentAlignment.TopCenter:
        {
          left += ( rectangle.Width - paintSize.Width ) / 2;
          break;
        }

        case ContentAlignment.TopLeft:
        {
          break;
        }

        case ContentAlignment.TopRight:
        {
          left = rectangle.Right - paintSize.Width;
          break;
        }

        case ContentAlignment.MiddleRight:
        {
          top += ( rectangle.Height - paintSize.Height ) / 2;
          left = rectangle.Right - paintSize.Width;
          break;
        }
      }
      DrawStretchImage( graphics, new Rectangle( 0, 0, skinImage.Width, skinImage.Height ), new Rectangle( left, top, paintSize.Width, paintSize.Height ), skinImage, enabled, opacity, false );
    }

    /// <summary>
    /// Tiles the sourceBounds part of the image across destBounds. That part is first copied into a
    /// temporary bitmap of the source size, with opacity or disabled coloring applied during the
    /// copy. The temporary bitmap then becomes a TextureBrush, so the color work is done once per
    /// call rather than once per tile.
    /// </summary>
    public static void DrawTileImage( Graphics graphics, Rectangle sourceBounds, Rectangle destBounds, Image bitmap, bool enabled, double opacity )
    {
      using( Image newImage = new Bitmap( sourceBounds.Width, sourceBounds.Height ) )
      {
        using( Graphics graphics2 = Graphics.FromImage( newImage ) )
        {
          // When the image is enabled and fully opaque, the copy is plain. Otherwise the enabled
          // path scales alpha through a matrix whose only change from identity is the alpha
          // factor, so opacity 0.5 turns pixel alpha 200 into 100. The disabled path uses the grey
          // matrix from GetDisabledImageAttributes.
          if( ( opacity == 1 ) && ( enabled != false ) )
          {
            graphics2.DrawImage( bitmap,
                     new Rectangle( 0, 0, sourceBounds.Width, sourceBounds.Height ),
                     sourceBounds.Left,
                     sourceBounds.Top,
                     sourceBounds.Width,
                     sourceBounds.Height,
                     GraphicsUnit.Pixel );
          }
          else
          {
            if( enabled )
            {
              ColorMatrix matrix1 = new ColorMatrix( new float[][]{
                                                                 new float[]{1, 0, 0, 0, 0},
                                                                 new float[]{0, 1, 0, 0, 0},
                                                                 new float[]{0, 0, 1, 0, 0},
                                                                 new float[]{0, 0, 0, (float)opacity, 0},
                                                                 new float[]{0, 0, 0, 0, 1}
                                                               } );

              using( ImageAttributes attributes1 = new ImageAttributes() )
              {
                attributes1.SetColorMatrix( matrix1, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
                graphics2.DrawImage( bitmap,
                         new Rectangle( 0, 0, sourceBounds.Width, sourceBounds.Height ),
                         sourceBounds.Left,
                         sourceBounds.Top,
                         sourceBounds.Width,
                         sourceBounds.Height,
                         GraphicsUnit.Pixel,
                         attributes1 );
              }
            }
            else
            {
              ImageAttributes imageAttributes = DrawTool.GetDisabledImageAttributes( ( float )opacity );

              graphics2.DrawImage( bitmap,
                       new Rectangle( 0, 0, sourceBounds.Width, sourceBounds.Height ),
                       sourceBounds.Left,
                       sourceBounds.Top,
                       sourceBounds.Width,
                       sourceBounds.Height,
                       GraphicsUnit.Pixel,
                       imageAttributes );

              if( opacity != 1.0 )
              {
                imageAttributes.Dispose();
              }
            }
          }
          using( TextureBrush brush = new TextureBrush( newImage ) )
          {
            // Texture brushes tile from the world origin, so the transform is moved to the
            // top-left of destBounds before filling and moved back afterwards. Without this the
            // tiles would start at (0,0) of the surface instead of at the corner of destBounds.
            graphics.TranslateTransform( ( float )destBounds.Left, ( float )destBounds.Top );
            graphics.FillRectangle( brush, 0, 0, destBounds.Width, destBounds.Height );
            graphics.TranslateTransform( ( float )( -destBounds.Left ), ( float )( -destBounds.Top ) );
          }
        }
      }
    }

    /// <summary>
    /// Stretches the whole image into destBounds; a null image draws nothing.
    /// </summary>
    public static void DrawStretchImage( Graphics graphics, Rectangle destBounds, Image image, bool enabled, double opacity )
    {
      if( image == null )
        return;

      DrawStretchImage( graphics, new Rectangle( 0, 0, image.Width, image.Height ), destBounds, image, enabled, opacity, false );
    }

    /// <summary>
    /// Stretches the sourceBounds part of the image into destBounds without preserving the aspect
    /// ratio.
    /// </summary>
    public static void DrawStretchImage( Graphics graphics, Rectangle sourceBounds, Rectangle destBounds, Image image, bool enabled, double opacity )
    {
      DrawStretchImage( graphics, sourceBounds, destBounds, image, enabled, opacity, false );
    }

    /// <summary>
    /// Main stretch routine. It returns without drawing for a null image, a source with neither
    /// side positive, or a destination with no height. The remaining branches are tried in order: a
    /// one-pixel-wide destination of matching height goes to DrawTileImage, aspect preservation
    /// goes to DrawTrueImage centered, full opacity draws directly, and any other opacity draws
    /// through a color matrix.
    /// </summary>
    public static void DrawStretchImage( Graphics graphics, Rectangle sourceBounds, Rectangle destBounds, Image image, bool enabled, double opacity, bool preserveImageAspectRatio )
    {
      if( ( image == null ) ||
        ( ( sourceBounds.Width <= 0 ) && ( sourceBounds.Height <= 0 ) ) ||
        ( destBounds.Height <= 0 ) )
      {
        return;
      }

      if( ( destBounds.Width == 1 ) && ( sourceBounds.Height == destBounds.Height ) )
      {
        DrawTileImage( graphics, sourceBounds, destBounds, image, enabled, opacity );
        return;
      }

      // GetAspectRatioSize picks the fitted size, and DrawTrueImage centers it in destBounds. For
      // a destBounds of 200 by 100 at (0,0) and a 50 by 50 image, that is a 100 by 100 image
      // starting 50 pixels in.
      if( preserveImageAspectRatio )
      {
        Size size = GetAspectRatioSize( destBounds.Size, image.Size );
        DrawTrueImage( graphics, destBounds, image, ContentAlignment.MiddleCenter, enabled, opacity, size );
        return;
      }

      if( opacity == 1D )
      {
        // Full-opacity drawing switches to nearest-neighbor sampling with HighQuality pixel
        // offset, so scaled pixels are copied without blending. The finally block puts the
        // caller's modes back even if drawing throws.
        InterpolationMode oldMode = graphics.InterpolationMode;
        PixelOffsetMode oldOffsetMode = graphics.PixelOffsetMode;
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        try
        {
          if( enabled )
          {
            graphics.DrawImage( image, destBounds, sourceBounds, GraphicsUnit.Pixel );
          }
          else
          {
            using( ImageAttributes attributes = DrawTool.GetDisabledImageAttributes() )
            {
              // The upper-left, upper-right and lower-left corners describe the same destination
              // as destBounds, in the parallelogram form of DrawImage.
              Point[] points = new Point[ 3 ];

              points[ 0 ] = destBounds.Location;
              points[ 1 ] = new Point( destBounds.Right, destBounds.Top );
              points[ 2 ] = new Point( destBounds.Left, destBounds.Bottom );

              graphics.DrawImage( image, points, sourceBounds, GraphicsUnit.Pixel, attributes );
            }
          }
        }
        finally
        {
          graphics.InterpolationMode = oldMode;
          graphics.PixelOffsetMode = oldOffsetMode;
        }
      }
      else
      {
        // For partial opacity, an enabled image gets a fresh ImageAttributes with only the alpha
        // scaled. A disabled image gets the grey matrix with opacity as its alpha factor, and the
        // using block disposes either one. This branch keeps the Graphics object's current
        // interpolation settings.
        using( ImageAttributes attributes1 = ( enabled ? new ImageAttributes() : DrawTool.GetDisabledImageAttributes( ( float )opacity ) ) )
        {
          if( enabled )
          {
            ColorMatrix matrix1 = new ColorMatrix( new float[][]{
                                                               new float[]{1, 0, 0, 0, 0},
                                                               new float[]{0, 1, 0, 0, 0},
                                                               new float[]{0, 0, 1, 0, 0},
                                                               new float[]{0, 0, 0, ( float )opacity, 0},
                                                               new float[]{0, 0, 0, 0, 1}
                                                             } );

            attributes1.SetColorMatrix( matrix1, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
          }

          graphics.DrawImage(
            image, destBounds,
            sourceBounds.Left, sourceBounds.Top,
            sourceBounds.Width, sourceBounds.Height,
            GraphicsUnit.Pixel, attributes1 );
        }
      }
    }

    /// <summary>
    /// Multiplies matrix a by matrix b, giving a result with a's row count and b's column count.
    /// The inner sum runs over b's row count, which is expected to equal a's column count.
    /// GetDisabledColor uses it to multiply a 1 by 5 color row by a 5 by 5 matrix.
    /// </summary>
    public static float[,] CrossProduct( float[,] a, float[,] b )
    {
      int rowsA = a.GetLength( 0 );
      int colsB = b.GetLength( 1 );
      int colsA = b.GetLength( 0 );
      float[,] crossProduct = new float[ rowsA, colsB ];

      for( int i = 0; i < rowsA; i++ )
      {
        for( int j = 0; j < colsB; j++ )
        {
          crossProduct[ i, j ] = 0;
          for( int k = 0; k < colsA; k++ )
          {
            crossProduct[ i, j ] += a[ i, k ] * b[ k, j ];
          }
        }
      }

      return crossProduct;
    }

    /// <summary>
    /// Returns the highlight color for a background. If backColor is exactly the system Control
    /// color, this is the system ControlLightLight; otherwise it is a lightened backColor from
    /// ControlPaint.
    /// </summary>
    public static Color GetHighlightTextColor( Color backColor )
    {
      if( backColor == SystemColors.Control )
      {
        return SystemColors.ControlLightLight;
      }
      else
      {
        return ControlPaint.LightLight( backColor );
      }
    }

    /// <summary>
    /// Returns the shadow color for a background. If backColor is exactly the system Control color,
    /// this is the system ControlDark; otherwise it is a darkened backColor from ControlPaint.
    /// </summary>
    public static Color GetButtonShadowColor( Color backColor )
    {
      if( backColor == SystemColors.Control )
      {
        return SystemColors.ControlDark;
      }
      else
      {
        return ControlPaint.Dark( backColor );
      }
    }

    /// <summary>
    /// Maps a color to its grey disabled form by treating (R, G, B, A, 1), each channel scaled to 0
    /// to 1, as a row vector and multiplying it by matrix A. Each of the new R, G and B becomes
    /// 0.2125 R + 0.2577 G + 0.0361 B + 0.38, so the result is always grey, and alpha passes
    /// through unchanged.
    /// </summary>
    public static Color GetDisabledColor( Color baseColor )
    {
      // Create the Color matrix needed to get the corect
      // gray scale.

      // [+r +g +b +0 +0]
      // [+r +g +b +0 +0]
      // [+r +g +b +0 +0]
      // [+0 +0 +0 +1 +0]
      // [+a +a +a +0 +1]

      float[,] A = new float[ , ]{
                {0.2125f, 0.2125f, 0.2125f, 0, 0},
                {0.2577f, 0.2577f, 0.2577f, 0, 0},
                {0.0361f, 0.0361f, 0.0361f, 0, 0},
                {0, 0, 0, 1, 0},
                {0.380f, 0.3800f, 0.3800f, 0, 1}};

      float[,] colorBase = new float[ 1, 5 ]{
                {(float)baseColor.R/255f,
                (float)baseColor.G/255f,
                (float)baseColor.B/255f,
                (float)baseColor.A/255f,
                1} };

      // Worked example: white gives 0.2125 + 0.2577 + 0.0361 + 0.38 = 0.8863, which becomes 226
      // after multiplying by 255 and casting to int, so white turns into (255, 226, 226, 226).
      // Black gets only the 0.38 offset and becomes 96 on each channel.
      float[,] disabledColor = DrawTool.CrossProduct( colorBase, A );

      // The result row is in R, G, B, A order, so index 3 supplies the alpha, which Color.FromArgb
      // takes first.
      return Color.FromArgb(
        ( int )( disabledColor[ 0, 3 ] * 255 ),
        ( int )( disabledColor[ 0, 0 ] * 255 ),
        ( int )( disabledColor[ 0, 1 ] * 255 ),
        ( int )( disabledColor[ 0, 2 ] * 255 ) );

    }

    /// <summary>
    /// Creates ImageAttributes that draw a bitmap in grey through the shared DisabledColorMatrix,
    /// with alpha unchanged; any color key is cleared first. The caller owns and disposes the
    /// returned object.
    /// </summary>
    public static ImageAttributes GetDisabledImageAttributes()
    {
      ImageAttributes imageAttributes = new ImageAttributes();
      imageAttributes.ClearColorKey();

      // Create an image attribute to override the color transformation.
      imageAttributes.SetColorMatrix( DrawTool.DisabledColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
      return imageAttributes;
    }

    /// <summary>
    /// Applies the same grey mapping with the alpha factor set to opacity. Exactly 1 falls back to
    /// the shared-matrix version; any other value builds a new matrix on each call. The caller owns
    /// the returned attributes.
    /// </summary>
    public static ImageAttributes GetDisabledImageAttributes( float opacity )
    {
      if( opacity == 1.0 )
      {

        return DrawTool.GetDisabledImageAttributes();
      }

      ColorMatrix clrMatrix = new ColorMatrix( new float[][]
            {
                new float[]{0.2125f, 0.2125f, 0.2125f, 0, 0},
                new float[]{0.2577f, 0.2577f, 0.2577f, 0, 0},
                new float[]{0.0361f, 0.0361f, 0.0361f, 0, 0},
                new float[]{0, 0, 0, opacity, 0},
                new float[]{0.38f, 0.38f, 0.38f, 0, 1}
            } );

      ImageAttributes imgAttributes = new ImageAttributes();
      imgAttributes.ClearColorKey();
      imgAttributes.SetColorMatrix( clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap );
      return imgAttributes;
    }

    /// <summary>
    /// Draws text centered in rectangle with a font sized from the rectangle, and only when both
    /// sides exceed 2 pixels. The pixel size is the smaller side times coverRatio, floored at 0.1
    /// and then rounded. A 20 by 16 rectangle at 0.75 gives min(15, 12), so a 12-pixel font.
    /// </summary>
    public static void DrawStringAsGlyph( Graphics graphics, Rectangle rectangle, string fontName, float coverRatio, string text, Color foreColor, Color backColor, bool enabled, double opacity )
    {
      if( ( rectangle.Width > 2 ) && ( rectangle.Height > 2 ) )
      {
        int fontSize = ( int )Math.Round( Math.Max( 0.1, ( double )Math.Min( rectangle.Width * coverRatio, rectangle.Height * coverRatio ) ) );
        using( Font font = new Font( fontName, fontSize, GraphicsUnit.Pixel ) )
        {
          using( StringFormat sf = new StringFormat() )
          {
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // FitBlackBox lets parts of glyphs overhang the layout rectangle, and no trimming is
            // applied, so a glyph larger than the area is neither cut nor given an ellipsis.
            sf.FormatFlags = StringFormatFlags.FitBlackBox;
            sf.Trimming = StringTrimming.None;

            if( enabled )
            {
              using( Brush brush = new SolidBrush( foreColor ) )
              {
                graphics.DrawString( text, font, brush, rectangle, sf );
              }
            }
            else
            {
              // Draw the 3d-darker-like text.
              rectangle.Offset( 1, 1 );
              // Disabled text is drawn twice: first in the highlight color shifted one pixel right
              // and down, then in the shadow color at the original spot on top. rectangle is a
              // copy of the caller's struct, so the offsets do not reach the caller.
              using( SolidBrush brushHighLight = new SolidBrush( DrawTool.GetHighlightTextColor( backColor ) ) )
              {
                graphics.DrawString( text, font, brushHighLight, rectangle, sf );
                rectangle.Offset( -1, -1 );
                brushHighLight.Color = DrawTool.GetButtonShadowColor( backColor );
                graphics.DrawString( text, font, brushHighLight, rectangle, sf );
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Works like DrawStringAsGlyph, except the font comes from PrivateFontManager.CreateFont
    /// rather than the Font constructor; the using block disposes it after drawing.
    /// </summary>
    public static void DrawStringAsGlyphWithPrivateFontManager( Graphics graphics, Rectangle rectangle, string fontName, float coverRatio, string text, Color foreColor, Color backColor, bool enabled, double opacity )
    {
      if( ( rectangle.Width > 2 ) && ( rectangle.Height > 2 ) )
      {
        int fontSize = ( int )Math.Round( Math.Max( 0.1, ( double )Math.Min( rectangle.Width * coverRatio, rectangle.Height * coverRatio ) ) );
        using( Font font = PrivateFontManager.CreateFont( fontName, fontSize, GraphicsUnit.Pixel ) )
        {
          using( StringFormat sf = new StringFormat() )
          {
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            sf.FormatFlags = StringFormatFlags.FitBlackBox;
            sf.Trimming = StringTrimming.None;

            if( enabled )
            {
              using( Brush brush = new SolidBrush( foreColor ) )
              {
                graphics.DrawString( text, font, brush, rectangle, sf );
              }
            }
            else
            {
              // Draw the 3d-darker-like text.
              rectangle.Offset( 1, 1 );
              using( SolidBrush brushHighLight = new SolidBrush( DrawTool.GetHighlightTextColor( backColor ) ) )
              {
                graphics.DrawString( text, font, brushHighLight, rectangle, sf );
                rectangle.Offset( -1, -1 );
                brushHighLight.Color = DrawTool.GetButtonShadowColor( backColor );
                graphics.DrawString( text, font, brushHighLight, rectangle, sf );
              }
            }
          }
        }
      }
    }

    private static void DrawStringAsGlyph( Graphics graphics, Rectangle rectangle, Font font, float coverRatio, string text, Color foreColor, bool enabled, double opacity )
    {
      using( StringFormat sf = new StringFormat() )
      {
        sf.Alignment = StringAlignment.Center;
        sf.LineAlignment = StringAlignment.Center;
        sf.FormatFlags = StringFormatFlags.FitBlackBox;
        sf.Trimming = StringTrimming.None;

        if( !enabled )
        {
          foreColor = DrawTool.GetDisabledColor( foreColor );

          using( Brush brush = new SolidBrush( foreColor ) )
          {
            graphics.DrawString( text, font, brush, rectangle, sf );
          }
        }
      }
    }

    /// <summary>
    /// A single clone of the generic default format, held for the class's lifetime. The shorter
    /// DrawString overload and MeasureString write their alignment into it, so the last alignment
    /// written stays set for the next caller.
    /// </summary>
    private static readonly StringFormat GenericDefaultStringFormat = ( StringFormat ) System.Drawing.StringFormat.GenericDefault.Clone();

    /// <summary>
    /// Draws text aligned in rectangle by mapping contentAlignment to StringFormat settings. Left,
    /// Center and Right become Near, Center and Far horizontally, and Top, Middle and Bottom map
    /// the same way vertically. The alignment is written into baseStringFormat itself, so the
    /// caller's format keeps those values afterwards. An alignment outside the nine cases leaves
    /// the format unchanged.
    /// </summary>
    public static void DrawString( Graphics graphics, Rectangle rectangle, string text, Font font, Color foreColor, Color backColor, bool enabled, ContentAlignment contentAlignment, StringFormat baseStringFormat )
    {
      StringFormat format = baseStringFormat;

      switch( contentAlignment )
      {
        case ContentAlignment.BottomCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Far;
          break;
        }

        case ContentAlignment.TopCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Near;
          break;
        }

        case ContentAlignment.MiddleCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Center;
          break;
        }

        case ContentAlignment.BottomLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Far;
          break;
        }

        case ContentAlignment.TopLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Near;
          break;
        }

        case ContentAlignment.MiddleLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Center;
          break;
        }

        case ContentAlignment.BottomRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Far;
          break;
        }

        case ContentAlignment.TopRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Near;
          break;
        }

        case ContentAlignment.MiddleRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Center;
          break;
        }
      }

      // Enabled text is drawn once in foreColor. Disabled text ignores foreColor and uses the
      // highlight-then-shadow pair derived from backColor, as in DrawStringAsGlyph.
      if( enabled )
      {
        using( Brush brush = new SolidBrush( foreColor ) )
        {
          graphics.DrawString( text, font, brush, rectangle, format );
        }
        return;
      }

      rectangle.Offset( 1, 1 );
      using( SolidBrush brush = new SolidBrush( DrawTool.GetHighlightTextColor( backColor ) ) )
      {
        graphics.DrawString( text, font, brush, rectangle, format );
        rectangle.Offset( -1, -1 );
        brush.Color = DrawTool.GetButtonShadowColor( backColor );
        graphics.DrawString( text, font, brush, rectangle, format );
      }
    }

    public static void DrawString( Graphics graphics, Rectangle rectangle, string text, Font font, Color foreColor, Color backColor, bool enabled, ContentAlignment contentAlignment )
    {
      DrawString( graphics, rectangle, text, font, foreColor, backColor, enabled, contentAlignment, DrawTool.GenericDefaultStringFormat );
    }

    /// <summary>
    /// Returns the rectangle the text would occupy inside rectangle for the given alignment. The
    /// text is measured with rectangle's width as the wrapping limit, then placed with the same
    /// arithmetic as CalculateGlyphWithAlign but in floats. Every field is truncated to int at the
    /// end.
    /// </summary>
    public static Rectangle MeasureString( Graphics graphics, Rectangle rectangle, string text, Font font, ContentAlignment contentAlignment )
    {
      StringFormat format = DrawTool.GenericDefaultStringFormat;

      SizeF stringSize = graphics.MeasureString( text, font, rectangle.Width, format );
      float left = rectangle.Left;
      float top = rectangle.Top;

      // The alignment written into the shared format here comes after the measurement above, so it
      // does not change this result; it stays in GenericDefaultStringFormat for later calls.
      // Example: a 100 by 20 rectangle at (0,0) with text measured at 40.5 by 12, aligned
      // MiddleCenter, gives left 29.75 and top 4, returned as (29, 4, 40, 12).
      switch( contentAlignment )
      {
        case ContentAlignment.BottomCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Far;
          top = rectangle.Bottom - stringSize.Height;
          left += ( rectangle.Width - stringSize.Width ) / 2;
          break;
        }

        case ContentAlignment.TopCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Near;
          left += ( rectangle.Width - stringSize.Width ) / 2;
          break;
        }

        case ContentAlignment.MiddleCenter:
        {
          format.Alignment = StringAlignment.Center;
          format.LineAlignment = StringAlignment.Center;
          top += ( rectangle.Height - stringSize.Height ) / 2;
          left += ( rectangle.Width - stringSize.Width ) / 2;
          break;
        }

        case ContentAlignment.BottomLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Far;
          top = rectangle.Bottom - stringSize.Height;
          break;
        }

        case ContentAlignment.TopLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Near;
          break;
        }

        case ContentAlignment.MiddleLeft:
        {
          format.Alignment = StringAlignment.Near;
          format.LineAlignment = StringAlignment.Center;
          top += ( rectangle.Height - stringSize.Height ) / 2;
          break;
        }

        case ContentAlignment.BottomRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Far;
          top = rectangle.Bottom - stringSize.Height;
          left = rectangle.Right - stringSize.Width;
          break;
        }

        case ContentAlignment.TopRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Near;
          left = rectangle.Right - stringSize.Width;
          break;
        }

        case ContentAlignment.MiddleRight:
        {
          format.Alignment = StringAlignment.Far;
          format.LineAlignment = StringAlignment.Center;
          top += ( rectangle.Height - stringSize.Height ) / 2;
          left = rectangle.Right - stringSize.Width;
          break;
        }
      }

      return new Rectangle( ( int )left, ( int )top, ( int )stringSize.Width, ( int )stringSize.Height );
    }

    /// <summary>
    /// Averages the colors channel by channel with integer division. In ARGB order, {(255,255,0,0),
    /// (255,0,0,255)} gives (255,127,0,127). An empty array divides by zero and throws
    /// DivideByZeroException.
    /// </summary>
    public static Color MergeColors( Color[] colors )
    {
      int numberColors = colors.Length;
      int red = 0;
      int green = 0;
      int blue = 0;
      int alpha = 0;

      for( int i = 0; i < numberColors; i++ )
      {
        Color color = colors[ i ];

        alpha += color.A;
        red += color.R;
        green += color.G;
        blue += color.B;
      }

      alpha = alpha / numberColors;
      red = red / numberColors;
      green = green / numberColors;
      blue = blue / numberColors;
      return Color.FromArgb( alpha, red, green, blue );
    }

    /// <summary>
    /// Handle of the shared frame brush. It stays zero until WindowMoveFrameBrush first creates the
    /// brush, then keeps that handle for the rest of the process.
    /// </summary>
    private static IntPtr _windowMoveFrameBrush = IntPtr.Zero;
    /// <summary>
    /// Lock object that serializes creation of the frame brush.
    /// </summary>
    private static object _windowMoveFrameBrushMonitor = new object();

    /// <summary>
    /// Grey matrix shared by every ImageAttributes from the parameterless
    /// GetDisabledImageAttributes. It has the same coefficients as GetDisabledColor, with alpha
    /// left at 1.
    /// </summary>
    private static ColorMatrix DisabledColorMatrix = new ColorMatrix( new float[][]
            {
                new float[]{0.2125f, 0.2125f, 0.2125f, 0, 0},
                new float[]{0.2577f, 0.2577f, 0.2577f, 0, 0},
                new float[]{0.0361f, 0.0361f, 0.0361f, 0, 0},
                new float[]{0, 0, 0, 1, 0},
                new float[]{0.38f, 0.38f, 0.38f, 0, 1}
            } );
  }
}
