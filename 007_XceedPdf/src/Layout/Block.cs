/*
 * A rectangular layout element with a position and size relative to its parent block, plus
 * spacings, borders, paddings and a background colour. Parent links form a tree: Root walks up to
 * the top block. LeftOffset and TopOffset add up the ancestors' positions, starting from the
 * site's view origin when the top block has a site. ClientToView and ViewToClient use those
 * offsets, or the block's own site when it has one, to convert between block-local and view
 * coordinates. Static helpers paint the background and borders of a given rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Pdf.Layout
{
  public class Block:Element
  {
    /// <summary>
    /// Null for a top-level block; Left and Top are measured from the parent.
    /// </summary>
    protected Block _parent;
    protected float _left;
    protected float _top;
    protected float _width;
    protected float _widthPercentage;
    protected float _height;
    /// <summary>
    /// Fixed dimensions survive DropLayout; the others are reset to zero so layout can compute them
    /// again.
    /// </summary>
    protected bool _widthIsFixed;
    protected bool _heightIsFixed;
    protected Spacings _spacings;
    protected Borders _borders;
    protected Paddings _paddings;
    protected Color _backColor;

    public Block()
    {
      _parent = null;
      _left = 0.0F;
      _top = 0.0F;
      _width = 0.0F;
      _widthPercentage = 0.0F;
      _height = 0.0F;
      _widthIsFixed = false;
      _heightIsFixed = false;
      _spacings = new Spacings();
      _borders = new Borders();
      _paddings = new Paddings();
      _backColor = Color.Transparent;
    }

    public Block Parent
    {
      get { return _parent; }
      set { _parent = value; }
    }

    /// <summary>
    /// Follows Parent links recursively and stops at the first block without a parent.
    /// </summary>
    public Block Root
    {
      get
      {
        if( _parent != null )
        {
          return _parent.Root;
        }

        return this;
      }
    }

    public float Left
    {
      get { return _left; }
      set { _left = value; }
    }

    public float Top
    {
      get { return _top; }
      set { _top = value; }
    }

    public float Width
    {
      get { return _width; }
      set { _width = value; }
    }

    public float WidthPercentage
    {
      get { return _widthPercentage; }
      set { _widthPercentage = value; }
    }

    public float Height
    {
      get { return _height; }
      set { _height = value; }
    }

    public bool WidthIsFixed
    {
      get { return _widthIsFixed; }
      set { _widthIsFixed = value; }
    }

    public bool HeightIsFixed
    {
      get { return _heightIsFixed; }
      set { _heightIsFixed = value; }
    }

    public Spacings Spacings
    {
      get { return _spacings; }
    }

    public Borders Borders
    {
      get { return _borders; }
    }

    public Paddings Paddings
    {
      get { return _paddings; }
    }

    public Color BackColor
    {
      get { return _backColor; }
      set { _backColor = value; }
    }

    /// <summary>
    /// Combines the block's position and size with the rotation settings kept by Element.
    /// </summary>
    public override Location Location
    {
      get { return new Location( _left, _top, _width, _height, _rotationAngle, _rotationBase ); }
    }

    /// <summary>
    /// A transparent colour draws nothing; otherwise the rectangle is filled with a zero-width
    /// transparent pen so no outline shows.
    /// </summary>
    static public void DrawBackground( Graphics graphics, float left, float top, float width, float height, Color color )
    {
      if( color != Color.Transparent )
      {
        graphics.Pen = new Pen( Color.Transparent, 0.0F );
        graphics.Brush = new SolidBrush( color );
        graphics.FillRectangle( left, top, width, height );
      }
    }

    /// <summary>
    /// Each side is drawn only when its width is above zero and its colour is not transparent,
    /// using its own width and dash pattern. Lines run along the rectangle's edges, so the right
    /// border goes from (left + width, top) to (left + width, top + height).
    /// </summary>
    static public void DrawBorders( Graphics graphics, float left, float top, float width, float height, Borders borders )
    {
      if( borders.Left.Width > 0.0F && borders.Left.Color != Color.Transparent )
      {
        Pen pen = new Pen( borders.Left.Color, borders.Left.Width );
        pen.DashStyle = borders.Left.Pattern;
        graphics.Pen = pen;
        graphics.DrawLine( left, top, left, top + height );
      }
      if( borders.Right.Width > 0.0F && borders.Right.Color != Color.Transparent )
      {
        Pen pen = new Pen( borders.Right.Color, borders.Right.Width );
        pen.DashStyle = borders.Right.Pattern;
        graphics.Pen = pen;
        graphics.DrawLine( left + width, top, left + width, top + height );
      }
      if( borders.Top.Width > 0.0F && borders.Top.Color != Color.Transparent )
      {
        Pen pen = new Pen( borders.Top.Color, borders.Top.Width );
        pen.DashStyle = borders.Top.Pattern;
        graphics.Pen = pen;
        graphics.DrawLine( left, top, left + width, top );
      }
      if( borders.Bottom.Width > 0.0F && borders.Bottom.Color != Color.Transparent )
      {
        Pen pen = new Pen( borders.Bottom.Color, borders.Bottom.Width );
        pen.DashStyle = borders.Bottom.Pattern;
        graphics.Pen = pen;
        graphics.DrawLine( left, top + height, left + width, top + height );
      }
    }

    /// <summary>
    /// Clears measured sizes before passing on to the base, so the next Measure starts from zero.
    /// </summary>
    public override void DropLayout()
    {
      if( !_widthIsFixed )
      {
        _width = 0.0F;
      }
      if( !_heightIsFixed )
      {
        _height = 0.0F;
      }

      base.DropLayout();
    }

    /// <summary>
    /// Sums Left over every ancestor plus the top block's site origin. A block whose parent has
    /// Left 10, and whose grandparent is a root with Left 20 and no site, gets 10 + 20 = 30.
    /// </summary>
    public float LeftOffset
    {
      get
      {
        if( _parent != null )
        {
          return _parent.Left + _parent.LeftOffset;
        }

        if( _site != null )
        {
          return _site.SiteToView( 0.0F, 0.0F ).X;
        }

        return 0.0F;
      }
    }

    public float TopOffset
    {
      get
      {
        if( _parent != null )
        {
          return _parent.Top + _parent.TopOffset;
        }

        if( _site != null )
        {
          return _site.SiteToView( 0.0F, 0.0F ).Y;
        }

        return 0.0F;
      }
    }

    /// <summary>
    /// A block with its own site delegates to it with its own Left and Top added; otherwise the
    /// ancestors' offset is added, so with LeftOffset 30 and Left 5, x = 1 maps to 36.
    /// </summary>
    public PointF ClientToView( float x, float y )
    {
      if( _site != null )
      {
        return _site.SiteToView( _left + x, _top + y );
      }

      return new PointF( x + LeftOffset + _left, y + TopOffset + _top );
    }

    public PointF ClientToView( PointF position )
    {
      if( _site != null )
      {
        return _site.SiteToView( _left + position.X, _top + position.Y );
      }

      return new PointF( position.X + LeftOffset + _left, position.Y + TopOffset + _top );
    }

    /// <summary>
    /// Reverses ClientToView, so under the same offsets view x = 36 maps back to 1.
    /// </summary>
    public PointF ViewToClient( float x, float y )
    {
      if( _site != null )
      {
        return _site.ViewToSite( x - _left, y - _top );
      }

      return new PointF( x - LeftOffset - _left, y - TopOffset - _top );
    }

    public PointF ViewToClient( PointF position )
    {
      if( _site != null )
      {
        return _site.ViewToSite( position.X - _left, position.Y - _top );
      }

      return new PointF( position.X - LeftOffset - _left, position.Y - TopOffset - _top );
    }
  }
}
