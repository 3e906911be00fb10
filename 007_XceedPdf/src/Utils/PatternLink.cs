/*
 * Pairs a System.Drawing brush with a Pattern; Equals tests whether a given brush is the one this
 * link holds.
 */
using System.Drawing;

namespace Xceed.Pdf.Utils
{
  public class PatternLink
  {
    // Fields
    private System.Drawing.Brush _brush;
    private Pattern _pattern;

    // Constructors
    public PatternLink()
      : this(null, null)
    {
    }

    public PatternLink(System.Drawing.Brush brush, Pattern pattern)
    {
      _brush = brush;
      _pattern = pattern;
    }

    // Properties
    public System.Drawing.Brush Brush
    {
      get { return _brush; }
      set { _brush = value; }
    }

    public Pattern Pattern
    {
      get { return _pattern; }
      set { _pattern = value; }
    }

    // Methods
    public bool Equals(System.Drawing.Brush brush)
    {
      if (_pattern == null)
        return false;

      if (brush == null)
        return false;

      // Casting to object forces a reference comparison, so a different Brush instance never
      // matches even if it looks equal. A link without a Pattern never matches.
      if ((object)brush != (object)_brush)
        return false;

      return true;
    }
  }
}
