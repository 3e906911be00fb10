/*
 * Pairs a colour with a System.Drawing brush; Equals matches a link against a colour.
 */
using System.Drawing;

namespace Xceed.Pdf.Utils.Resources
{
  public class BrushLink
  {
    // Fields
    private Color _color;
    private Brush _brush;

    // Constructors
    public BrushLink()
      : this(Color.Transparent, null)
    {
    }

    public BrushLink(Color color, Brush brush)
    {
      _color = color;
      _brush = brush;
    }

    // Properties
    public Color Color
    {
      get { return _color; }
      set { _color = value; }
    }

    public Brush Brush
    {
      get { return _brush; }
      set { _brush = value; }
    }

    // Methods
    public bool Equals(Color color)
    {
      // Only R, G and B are compared, so alpha is ignored: Color.FromArgb(128, 255, 0, 0) matches
      // Color.Red.
      if (_color.R == color.R && _color.G == color.G && _color.B == color.B)
        return true;

      return false;
    }
  }
}
