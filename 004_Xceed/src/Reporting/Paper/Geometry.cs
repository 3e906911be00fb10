using System;
using System.Drawing;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// The axes of the page: a layout request, a break or a force-fit names one of them or both.
  /// PageBreak keeps it in two bits, so the values stay within 0 to 3.
  /// </summary>
  [Flags]
  internal enum Axis
  {
    None = 0,
    Horizontal = 1,
    Vertical = 2,
    Both = Horizontal | Vertical
  }

  /// <summary>The parts of a rectangle, as flags (four bits).</summary>
  [Flags]
  internal enum RectangleFlags
  {
    None = 0,
    X = 1,
    Y = 2,
    Width = 4,
    Height = 8
  }

  /// <summary>
  /// A point on the page in double precision. NaN coordinates mark a position that is not set.
  /// </summary>
  internal struct PointD
  {
    public double X;
    public double Y;

    public PointD( double x, double y )
    {
      X = x;
      Y = y;
    }

    public bool IsValid
    {
      get
      {
        return !double.IsNaN( X ) && !double.IsNaN( Y );
      }
    }

    public static explicit operator PointF( PointD point )
    {
      return new PointF( (float) point.X, (float) point.Y );
    }

    public static explicit operator PointD( PointF point )
    {
      return new PointD( point.X, point.Y );
    }

    public override string ToString()
    {
      return "{X=" + X + ",Y=" + Y + "}";
    }
  }

  /// <summary>
  /// A size on the page in double precision. A NaN dimension is not set (for a maximum: unbounded).
  /// </summary>
  internal struct SizeD
  {
    public double Width;
    public double Height;

    public SizeD( double width, double height )
    {
      Width = width;
      Height = height;
    }

    public static explicit operator SizeF( SizeD size )
    {
      return new SizeF( (float) size.Width, (float) size.Height );
    }

    public static explicit operator SizeD( SizeF size )
    {
      return new SizeD( size.Width, size.Height );
    }

    public override string ToString()
    {
      return "{Width=" + Width + ",Height=" + Height + "}";
    }
  }

  /// <summary>
  /// A rectangle on the page in double precision.
  /// </summary>
  internal struct RectangleD
  {
    public double X;
    public double Y;
    public double Width;
    public double Height;

    public RectangleD( double x, double y, double width, double height )
    {
      X = x;
      Y = y;
      Width = width;
      Height = height;
    }

    public RectangleD( PointD location, SizeD size )
      : this( location.X, location.Y, size.Width, size.Height )
    {
    }

    public double Left { get { return X; } }
    public double Top { get { return Y; } }
    public double Right { get { return X + Width; } }
    public double Bottom { get { return Y + Height; } }

    public PointD Location
    {
      get
      {
        return new PointD( X, Y );
      }
      set
      {
        X = value.X;
        Y = value.Y;
      }
    }

    public SizeD Size
    {
      get
      {
        return new SizeD( Width, Height );
      }
      set
      {
        Width = value.Width;
        Height = value.Height;
      }
    }

    public bool IsValid
    {
      get
      {
        return !double.IsNaN( X ) && !double.IsNaN( Y ) && !double.IsNaN( Width ) && !double.IsNaN( Height );
      }
    }

    public static explicit operator RectangleF( RectangleD rectangle )
    {
      return new RectangleF( (float) rectangle.X, (float) rectangle.Y, (float) rectangle.Width, (float) rectangle.Height );
    }

    public static explicit operator RectangleD( RectangleF rectangle )
    {
      return new RectangleD( rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height );
    }

    public override string ToString()
    {
      return "{X=" + X + ",Y=" + Y + ",Width=" + Width + ",Height=" + Height + "}";
    }
  }

  /// <summary>
  /// The smallest, largest and preferred sizes of an area. A NaN dimension is not set: no minimum,
  /// no maximum (unbounded) or no preference.
  /// </summary>
  internal class MinMax
  {
    public SizeD MinSize;
    public SizeD MaxSize;
    public SizeD DefaultSize;

    public MinMax()
    {
      MinSize = new SizeD( double.NaN, double.NaN );
      MaxSize = new SizeD( double.NaN, double.NaN );
      DefaultSize = new SizeD( double.NaN, double.NaN );
    }

    public MinMax( double minWidth, double minHeight, double maxWidth, double maxHeight, double defaultWidth, double defaultHeight )
    {
      MinSize = new SizeD( minWidth, minHeight );
      MaxSize = new SizeD( maxWidth, maxHeight );
      DefaultSize = new SizeD( defaultWidth, defaultHeight );
    }

    public void CopyFrom( MinMax source )
    {
      MinSize = source.MinSize;
      MaxSize = source.MaxSize;
      DefaultSize = source.DefaultSize;
    }

    /// <summary>
    /// Takes in the limits of one more contributor: the minimum becomes the larger of the two,
    /// the maximum the smaller, and a preference not set here is taken from the other.
    /// </summary>
    public void Add( MinMax other )
    {
      MinSize.Width = Larger( MinSize.Width, other.MinSize.Width );
      MinSize.Height = Larger( MinSize.Height, other.MinSize.Height );
      MaxSize.Width = Smaller( MaxSize.Width, other.MaxSize.Width );
      MaxSize.Height = Smaller( MaxSize.Height, other.MaxSize.Height );

      if( double.IsNaN( DefaultSize.Width ) )
        DefaultSize.Width = other.DefaultSize.Width;

      if( double.IsNaN( DefaultSize.Height ) )
        DefaultSize.Height = other.DefaultSize.Height;
    }

    private static double Larger( double x, double y )
    {
      if( double.IsNaN( x ) )
        return y;

      if( double.IsNaN( y ) )
        return x;

      return Math.Max( x, y );
    }

    private static double Smaller( double x, double y )
    {
      if( double.IsNaN( x ) )
        return y;

      if( double.IsNaN( y ) )
        return x;

      return Math.Min( x, y );
    }
  }

  /// <summary>
  /// The limits an area posts for its size, or the constraints its parent gives it. A fixed width
  /// or height sets the minimum, maximum and preferred value of that dimension at once.
  /// </summary>
  internal class SizeLimits : MinMax
  {
    public SizeLimits()
    {
    }

    public SizeLimits( double minWidth, double minHeight, double maxWidth, double maxHeight, double defaultWidth, double defaultHeight )
      : base( minWidth, minHeight, maxWidth, maxHeight, defaultWidth, defaultHeight )
    {
    }

    public SizeLimits( MinMax source )
    {
      CopyFrom( source );
    }

    /// <summary>The width when minimum and maximum agree; NaN otherwise.</summary>
    public double FixedWidth
    {
      get
      {
        return MinSize.Width == MaxSize.Width ? MinSize.Width : double.NaN;
      }
      set
      {
        MinSize.Width = MaxSize.Width = DefaultSize.Width = value;
      }
    }

    /// <summary>The height when minimum and maximum agree; NaN otherwise.</summary>
    public double FixedHeight
    {
      get
      {
        return MinSize.Height == MaxSize.Height ? MinSize.Height : double.NaN;
      }
      set
      {
        MinSize.Height = MaxSize.Height = DefaultSize.Height = value;
      }
    }

    public SizeD FixedSizeD
    {
      get
      {
        return new SizeD( FixedWidth, FixedHeight );
      }
      set
      {
        FixedWidth = value.Width;
        FixedHeight = value.Height;
      }
    }

    /// <summary>
    /// Whether these limits fit within the maximum of the constraints. The space still needed on
    /// each axis (0 where it fits) comes back in neededSpace.
    /// </summary>
    public bool DoesFit( SizeLimits constraints, out SizeD neededSpace )
    {
      neededSpace = new SizeD( Needed( MinSize.Width, constraints.MaxSize.Width ), Needed( MinSize.Height, constraints.MaxSize.Height ) );

      return ( neededSpace.Width == 0 ) && ( neededSpace.Height == 0 );
    }

    private static double Needed( double minimum, double available )
    {
      if( double.IsNaN( minimum ) || double.IsNaN( available ) || ( minimum <= available ) )
        return 0;

      return minimum - available;
    }

    /// <summary>
    /// Shrinks these limits on the given axes so that they fit within the maximum of the
    /// constraints: no minimum, maximum or preference stays above the space available.
    /// </summary>
    public void ForceFit( SizeLimits constraints, Axis axes )
    {
      if( ( axes & Axis.Horizontal ) != 0 )
      {
        double available = constraints.MaxSize.Width;
        MinSize.Width = Clamp( MinSize.Width, available );
        MaxSize.Width = Clamp( MaxSize.Width, available );
        DefaultSize.Width = Clamp( DefaultSize.Width, available );
      }

      if( ( axes & Axis.Vertical ) != 0 )
      {
        double available = constraints.MaxSize.Height;
        MinSize.Height = Clamp( MinSize.Height, available );
        MaxSize.Height = Clamp( MaxSize.Height, available );
        DefaultSize.Height = Clamp( DefaultSize.Height, available );
      }
    }

    private static double Clamp( double value, double available )
    {
      if( double.IsNaN( available ) )
        return value;

      if( double.IsNaN( value ) )
        return value;

      return Math.Min( value, available );
    }
  }

  /// <summary>
  /// The values that mark positions, sizes and limits as not set, and the empty bounds.
  /// </summary>
  internal static class Limits
  {
    public static readonly PointD InvalidPosition = new PointD( double.NaN, double.NaN );
    public static readonly SizeD InvalidSize = new SizeD( double.NaN, double.NaN );
    public static readonly RectangleD InvalidBounds = new RectangleD( double.NaN, double.NaN, double.NaN, double.NaN );
    public static readonly RectangleD EmptyBounds = new RectangleD( 0, 0, 0, 0 );

    /// <summary>Limits with nothing set; a new object each time, since its users change theirs.</summary>
    public static MinMax InvalidMinMax
    {
      get
      {
        return new SizeLimits();
      }
    }
  }
}
