/*
 * Implements IPaintable with every Paint overload empty and both default colors set to
 * Color.Empty. It can be handed out wherever an IPaintable is needed but nothing should be drawn.
 */
using System.Drawing;

namespace Xceed.UI
{
  internal class EmptyPaintable : IPaintable
  {
    public Color DefaultBackColor
    {
      get
      {
        // Color.Empty rather than a real color, so callers checking IsEmpty see that no default is
        // set.
        return Color.Empty;
      }
    }

    public Color DefaultForeColor
    {
      get
      {
        return Color.Empty;
      }
    }

		#region Paint Methods

    public void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity ){}

    public void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, System.Drawing.Image backGroundImage, System.Drawing.ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, bool enabled, double opacity ){}

    public void Paint( Graphics graphics, Rectangle rectangle )
    {
    }

    public void Paint( Graphics graphics, Rectangle rectangle, double opacity ){}
		#endregion
	}
}
