/*
 * Rotates drawing on a Graphics about a pivot point for the lifetime of one object. The
 * constructor opens a graphics container, moves the origin to the pivot and applies the angle.
 * EndRotation or Dispose closes the container, which restores the earlier transform. While the
 * rotation is active, shapes are drawn in pivot-relative coordinates (GetTranslatedRectangle), and
 * TransformPoints and GetBoundingRectangle map shapes to page space to find the axis-aligned area
 * a rotated shape covers.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Utils.Drawing
{
  internal class RotatedDrawing : IDisposable
  {
    Graphics m_graphics;
    GraphicsContainer m_container;
    float m_angle;
    /// <summary>
    /// The pivot is kept so that page coordinates can be made pivot-relative before transforming.
    /// </summary>
    PointF m_pivotPoint = PointF.Empty;

    public RotatedDrawing( Graphics graphics, PointF pivotPoint, float angle )
    {
      if( graphics == null )
        throw new ArgumentNullException( "graphics" );

      m_graphics = graphics;
      m_pivotPoint = pivotPoint;

      // The container must begin before the translation so that EndContainer undoes both the
      // translation and the rotation.
      m_container = graphics.BeginContainer();
      graphics.TranslateTransform( pivotPoint.X, pivotPoint.Y );

      // m_angle starts at 0, so an angle of 0 leaves the setter doing nothing. Any other angle is
      // checked and applied there.
      this.Angle = angle;
    }

    public RotatedDrawing( Graphics graphics, Point pivotPoint, float angle )
      : this( graphics, new PointF( ( float )pivotPoint.X, ( float )pivotPoint.Y ), angle )
    {
    }

    public RotatedDrawing( Graphics graphics, RectangleF rectangle, float angle )
      : this( graphics, new PointF( rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2 ), angle )
    {
    }

    /// <summary>
    /// Dividing by 2f keeps half pixels. A width of 5 gives an offset of 2.5 rather than 2.
    /// </summary>
    public RotatedDrawing( Graphics graphics, Rectangle rectangle, float angle )
      : this( graphics, new PointF( rectangle.X + rectangle.Width / 2f, rectangle.Y + rectangle.Height / 2f ), angle )
    {
    }

    /// <summary>
    /// Dispose(false) does nothing, so the finalizer never touches the Graphics. Only Dispose or
    /// EndRotation restores it.
    /// </summary>
    ~RotatedDrawing()
    {
      this.Dispose( false );
    }

    public void Dispose()
    {
      this.Dispose( true );
      GC.SuppressFinalize( this );
    }

    protected virtual void Dispose( bool disposing )
    {
      if( disposing )
      {
        this.EndRotation();
      }
    }

    /// <summary>
    /// Grows a rectangle outward from the first point. Points (2,3), (0,5) and (4,1) go from
    /// (2,3,0,0) to (0,3,2,2), then to (0,1,4,4), which spans x 0..4 and y 1..5. A single point
    /// gives a zero-size rectangle at that point.
    /// </summary>
    public static Rectangle GetBoundingRectangle( Point[] points )
    {
      if( points == null )
        throw new ArgumentNullException( "points" );

      if( points.Length == 0 )
        return Rectangle.Empty;

      Rectangle boundingRectangle = new Rectangle( points[ 0 ], Size.Empty );
      for( int i = 1; i < points.Length; i++ )
      {
        if( points[ i ].X < boundingRectangle.X )
        {
          boundingRectangle.Width += boundingRectangle.X - points[ i ].X;
          boundingRectangle.X = points[ i ].X;
        }
        if( points[ i ].Y < boundingRectangle.Y )
        {
          boundingRectangle.Height += boundingRectangle.Y - points[ i ].Y;
          boundingRectangle.Y = points[ i ].Y;
        }
        if( points[ i ].X - boundingRectangle.X > boundingRectangle.Width )
        {
          boundingRectangle.Width = Math.Abs( points[ i ].X - boundingRectangle.X );
        }
        if( points[ i ].Y - boundingRectangle.Y > boundingRectangle.Height )
        {
          boundingRectangle.Height = Math.Abs( points[ i ].Y - boundingRectangle.Y );
        }
      }

      return boundingRectangle;
    }

    public static RectangleF GetBoundingRectangle( PointF[] points )
    {
      if( points == null )
        throw new ArgumentNullException( "points" );

      if( points.Length == 0 )
        return RectangleF.Empty;

      RectangleF boundingRectangle = new RectangleF( points[ 0 ], SizeF.Empty );
      for( int i = 1; i < points.Length; i++ )
      {
        if( points[ i ].X < boundingRectangle.X )
        {
          boundingRectangle.Width += boundingRectangle.X - points[ i ].X;
          boundingRectangle.X = points[ i ].X;
        }
        if( points[ i ].Y < boundingRectangle.Y )
        {
          boundingRectangle.Height += boundingRectangle.Y - points[ i ].Y;
          boundingRectangle.Y = points[ i ].Y;
        }
        if( points[ i ].X - boundingRectangle.X > boundingRectangle.Width )
        {
          boundingRectangle.Width = Math.Abs( points[ i ].X - boundingRectangle.X );
        }
        if( points[ i ].Y - boundingRectangle.Y > boundingRectangle.Height )
        {
          boundingRectangle.Height = Math.Abs( points[ i ].Y - boundingRectangle.Y );
        }
      }

      return boundingRectangle;
    }

    public float Angle
    {
      get
      {
        return m_angle;
      }
      set
      {
        // The range check runs only when the angle changes.
        if( value != m_angle )
        {
          if( ( value < -360f ) || ( value > 360f ) )
            throw new ArgumentOutOfRangeException( "Angle", value, "The Angle must be comprised between -360 and +360" );

          // The previous rotation is undone before the new one is applied, so angles replace each
          // other instead of adding up. Going from 30 to 45 rotates by -30, then by +45. The
          // rotation is about the pivot because the origin was already moved there.
          m_graphics.RotateTransform( -m_angle );
          m_angle = value;
          m_graphics.RotateTransform( m_angle );
        }
      }
    }

    public void EndRotation()
    {
      // Setting the container to null makes repeated calls harmless, which allows EndRotation and
      // then Dispose on the same object.
      if( m_container != null )
      {
        m_graphics.EndContainer( m_container );
        m_container = null;
      }
    }

    public RectangleF GetTranslatedRectangle( RectangleF rectangle )
    {
      // Turns a page-space rectangle into pivot-relative coordinates for drawing under the
      // rotation; the size is unchanged.
      return new RectangleF( new PointF( rectangle.X - m_pivotPoint.X, rectangle.Y - m_pivotPoint.Y ), rectangle.Size );
    }

    public Rectangle GetTranslatedRectangle( Rectangle rectangle )
    {
      // The pivot is truncated to whole pixels here.
      return new Rectangle( new Point( rectangle.X - ( int )( m_pivotPoint.X ), rectangle.Y - ( int )( m_pivotPoint.Y ) ), rectangle.Size );
    }

    /// <summary>
    /// Takes a rectangle in page space, rotates its four corners and returns their axis-aligned
    /// bounds. A 10x10 square centered on the pivot at 45 degrees gives a box about 14.14 wide.
    /// </summary>
    public RectangleF GetBoundingRectangle( RectangleF rectangle )
    {
      PointF[] rectangleCorners = new PointF[] 
            { 
                rectangle.Location, 
                new PointF( rectangle.Right, rectangle.Y ), 
                new PointF( rectangle.Right, rectangle.Bottom ), 
                new PointF( rectangle.X, rectangle.Bottom ) 
            };
      this.TransformPoints( rectangleCorners );
      return RotatedDrawing.GetBoundingRectangle( rectangleCorners );
    }

    public Rectangle GetBoundingRectangle( Rectangle rectangle )
    {
      Point[] rectangleCorners = new Point[] 
            { 
                rectangle.Location, 
                new Point( rectangle.Right, rectangle.Y ), 
                new Point( rectangle.Right, rectangle.Bottom ), 
                new Point( rectangle.X, rectangle.Bottom ) 
            };
      this.TransformPoints( rectangleCorners );
      return RotatedDrawing.GetBoundingRectangle( rectangleCorners );
    }

    /// <summary>
    /// Changes the caller's array in place. It subtracts the pivot, and then the World-to-Page
    /// transform applies the translation and rotation together.
    /// </summary>
    public void TransformPoints( PointF[] points )
    {
      for( int i = 0; i < points.Length; i++ )
      {
        points[ i ].X -= m_pivotPoint.X;
        points[ i ].Y -= m_pivotPoint.Y;
      }
      m_graphics.TransformPoints( CoordinateSpace.Page, CoordinateSpace.World, points );
    }

    public void TransformPoints( Point[] points )
    {
      for( int i = 0; i < points.Length; i++ )
      {
        // This overload works in whole pixels and truncates the pivot like the Rectangle version
        // of GetTranslatedRectangle.
        points[ i ].X -= ( int )( m_pivotPoint.X );
        points[ i ].Y -= ( int )( m_pivotPoint.Y );
      }
      m_graphics.TransformPoints( CoordinateSpace.Page, CoordinateSpace.World, points );
    }

  }
}
