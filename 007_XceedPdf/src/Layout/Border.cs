/*
 * Describes one edge line of a block by width, color and dash pattern; the default is a zero-width
 * transparent solid line.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Xceed.Pdf.Layout
{
  public class Border
  {
    private float _width;
    private Color _color;
    private DashStyle _pattern;
    
    
    public Border()
      : this(0, Color.Transparent, DashStyle.Solid)
    {
    }
    
    
    public Border(float width, Color color)
      : this(width, color, DashStyle.Solid)
    {
    }
    
    
    public Border(float width, Color color, DashStyle pattern)
    {
      _width = width;
      _color = color;
      _pattern = pattern;
    }
    
    
    public float Width
    {
      get { return _width; }
      set { _width = value; }
    }
    
    
    public Color Color
    {
      get { return _color; }
      set { _color = value; }
    }
    
    
    public DashStyle Pattern
    {
      get { return _pattern; }
      set { _pattern = value; }
    }
    
    
    /// <summary>
    /// Assigning copies the other border's width, color and pattern into this instance and ignores
    /// null, so a.Value = b leaves a and b as separate objects; reading returns this same object.
    /// </summary>
    public Border Value
    {
      get { return this;}
      set
      {
        if(value != null)
        {
          _width = value.Width;
          _color = value.Color;
          _pattern = value.Pattern;
        }
      }
    }
  }
}
