/*
 * Defines a base for paintable theme elements. Subclasses implement both full Paint overloads, and
 * the shorter overloads route to the five-argument one with the default colors and, when no
 * opacity is given, an opacity of 1.0.
 */
using System.Drawing;

namespace Xceed.UI
{
  internal abstract class ThemeElement : IPaintable
  {
    protected ThemeElement()
    {
    }

    public abstract void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity );
    public abstract void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backGroundImage, ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, bool enabled, double opacity );

    /// <summary>
    /// Color.Empty unless a subclass overrides it; the shorter Paint overloads pass it on as the
    /// back color.
    /// </summary>
    public virtual Color DefaultBackColor
    {
      get
      {
        return Color.Empty;
      }
    }

    public virtual Color DefaultForeColor
    {
      get
      {
        return Color.Empty;
      }
    }

    public virtual void Paint( Graphics graphics, Rectangle rectangle )
    {
      Paint( graphics, rectangle, DefaultForeColor, DefaultBackColor, 1.0 );
    }

    public virtual void Paint( Graphics graphics, Rectangle rectangle, double opacity )
    {
      Paint( graphics, rectangle, DefaultForeColor, DefaultBackColor, opacity );
    }
  }
}
