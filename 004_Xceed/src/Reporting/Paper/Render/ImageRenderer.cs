/*
 * Turns an Image element into size limits for layout and then draws or exports it in the bounds
 * the layout assigned (Results.Bounds). GetMinMax maps each axis setting through AreaLength.
 * Render and Export share TargetBounds in the clamped case; a tiling wrap mode uses the whole
 * bounds instead. Render needs a Graphics, while Export passes the image, its attributes, wrap
 * mode, target rectangle and full source rectangle to the exporter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Renders an Image. Its area asks, on each axis, for nothing, the image's size or any size
  /// (its Min/Max/DefaultImageArea settings). The image is drawn at its own size placed by
  /// AutoOffset (Fixed or Image sizing), or stretched over the bounds (Flexible sizing), keeping
  /// its aspect ratio when asked; a wrap mode other than Clamp tiles it over the bounds.
  /// </summary>
  internal class ImageRenderer : ElementRenderer
  {
    public ImageRenderer( Element element )
      : base( element )
    {
    }

    protected Image Image
    {
      get
      {
        return (Image) this.Element;
      }
    }

    /// <summary>
    /// Zero asks for no length and ImageSize for the image's own length on that axis. Any other
    /// sizing gives NaN, which leaves that limit open; for example, ImageSize with an ImageWidth of
    /// 120 gives 120.
    /// </summary>
    private static double AreaLength( ImageAreaSizing sizing, double imageLength )
    {
      switch( sizing )
      {
        case ImageAreaSizing.Zero:
          return 0;
        case ImageAreaSizing.ImageSize:
          return imageLength;
        default:
          return double.NaN;
      }
    }

    public override void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
      Image image = this.Image;
      double width = image.ImageWidth;
      double height = image.ImageHeight;

      // The pairs go in as minimum, maximum and default, width before height.
      minmax.Add( new SizeLimits(
        AreaLength( image.MinImageAreaWidth, width ), AreaLength( image.MinImageAreaHeight, height ),
        AreaLength( image.MaxImageAreaWidth, width ), AreaLength( image.MaxImageAreaHeight, height ),
        AreaLength( image.DefaultImageAreaWidth, width ), AreaLength( image.DefaultImageAreaHeight, height ) ) );
    }

    /// <summary>The rectangle of the bounds the image is drawn in.</summary>
    protected RectangleD TargetBounds( RectangleD bounds )
    {
      Image image = this.Image;
      double width = ( image.ImageWidthSizing == ImageSizing.Flexible ) ? bounds.Width : image.ImageWidth;
      double height = ( image.ImageHeightSizing == ImageSizing.Flexible ) ? bounds.Height : image.ImageHeight;

      // Either flag scales both axes by the same factor, and the positive-size check avoids
      // dividing by zero. For example, a 200x100 image in Flexible 100x100 bounds gets scale
      // min(0.5, 1) = 0.5 and is drawn at 100x50. With Fixed sizing the scale stays 1.
      if( ( image.PreserveAspectRatioOnHorizontalAxis || image.PreserveAspectRatioOnVerticalAxis ) && ( image.ImageWidth > 0 ) && ( image.ImageHeight > 0 ) )
      {
        double scale = Math.Min( width / image.ImageWidth, height / image.ImageHeight );
        width = image.ImageWidth * scale;
        height = image.ImageHeight * scale;
      }

      double x = bounds.X;
      double y = bounds.Y;
      // For example, MiddleCenter (32) adds half the free space on both axes, and TopLeft (1) adds
      // nothing. An image larger than the bounds gives a negative offset, so it starts before
      // them.
      int alignment = (int) image.AutoOffset;

      // ContentAlignment: 1, 2, 4 top; 16, 32, 64 middle; 256, 512, 1024 bottom; left, center, right in each.
      if( ( alignment & ( 2 | 32 | 512 ) ) != 0 )
        x += ( bounds.Width - width ) / 2;
      else if( ( alignment & ( 4 | 64 | 1024 ) ) != 0 )
        x += bounds.Width - width;

      if( ( alignment & ( 16 | 32 | 64 ) ) != 0 )
        y += ( bounds.Height - height ) / 2;
      else if( ( alignment & ( 256 | 512 | 1024 ) ) != 0 )
        y += bounds.Height - height;

      return new RectangleD( x, y, width, height );
    }

    public override bool Render( Environment environment )
    {
      System.Drawing.Image image = this.Image.SystemImage;
      // Without a Graphics (for example, when only exporting) or without a loaded image, nothing
      // is drawn and false is returned.
      if( ( environment.Graphics == null ) || ( image == null ) )
        return false;

      RectangleD bounds = this.Results.Bounds;

      if( this.Image.WrapMode != WrapMode.Clamp )
      {
        using( TextureBrush brush = new TextureBrush( image, this.Image.WrapMode ) )
        {
          // Moves the tiling origin to the bounds' corner, so the tiles start there instead of at
          // the page origin.
          brush.TranslateTransform( (float) bounds.X, (float) bounds.Y );
          environment.Graphics.FillRectangle( brush, (RectangleF) bounds );
        }
      }
      else
      {
        RectangleF target = (RectangleF) this.TargetBounds( bounds );

        // This DrawImage overload takes an integer Rectangle, so the target is rounded; the source
        // is the whole image in pixels.
        if( this.Image.Attributes != null )
          environment.Graphics.DrawImage( image, Rectangle.Round( target ), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.Image.Attributes );
        else
          environment.Graphics.DrawImage( image, target );
      }

      return true;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      base.Export( exporter, environment );

      System.Drawing.Image image = this.Image.SystemImage;
      if( image == null )
        return false;

      RectangleD bounds = this.Results.Bounds;
      // Tiled images are exported over the whole bounds, as Render fills them.
      RectangleD target = ( this.Image.WrapMode != WrapMode.Clamp ) ? bounds : this.TargetBounds( bounds );

      exporter.ExportImage( this.Image.Filename, image, this.Image.Attributes, this.Image.WrapMode, target,
        new RectangleD( 0, 0, image.Width, image.Height ) );
      return true;
    }
  }
}
