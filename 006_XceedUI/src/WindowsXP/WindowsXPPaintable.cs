/*
 * Base for the skinned theme elements. It holds one Skin, set by each subclass constructor, and
 * routes every Paint overload into a static PaintStatic that delegates the drawing to that skin.
 * The background-image path paints the skin over the full rectangle first and then draws the image
 * inside a 2-pixel inset, so the image lands on top. Default colours are the system Control and
 * ControlText colours.
 */
using System.Drawing;
using Xceed.UI.Skins;

namespace Xceed.UI.WindowsXP
{
  internal abstract class WindowsXPPaintable : ThemeElement
  {
    /// <summary>
    /// Starts null. PaintStatic calls skin.Paint directly, so an instance whose Skin was never set
    /// throws NullReferenceException when it is painted.
    /// </summary>
    private Skin m_skin;

    public override Color DefaultBackColor
    {
      get
      {
        return SystemColors.Control;
      }
    }

    public override Color DefaultForeColor
    {
      get
      {
        return SystemColors.ControlText;
      }
    }

    public virtual Skin Skin
    {
      get
      {
        return m_skin;
      }

      set
      {
        m_skin = value;
      }
    }

    public override void Paint( Graphics graphics, Rectangle rectangle )
    {
      // The overload without an opacity parameter paints fully opaque by passing 1.
      WindowsXPPaintable.PaintStatic( graphics, rectangle, this.Skin, 1 );
    }

    public override void Paint( Graphics graphics, Rectangle rectangle, double opacity )
    {
      WindowsXPPaintable.PaintStatic( graphics, rectangle, this.Skin, opacity );
    }

    public override void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, double opacity )
    {
      WindowsXPPaintable.PaintStatic( graphics, rectangle, foreColor, backColor, this.Skin, opacity );
    }

    public override void Paint( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backGroundImage, ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, bool enabled, double opacity )
    {
      WindowsXPPaintable.PaintStatic( graphics, rectangle, foreColor, backColor, backGroundImage, backGroundImageAlignment, backGroundImageStyle, this.Skin, enabled, opacity );
    }

    public static void PaintStatic( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Image backGroundImage, ContentAlignment backGroundImageAlignment, ImageStyle backGroundImageStyle, Skin skin, bool enabled, double opacity )
    {
      Rectangle rect = rectangle;
      // Inflate(-2, -2) shrinks each side by 2, so a 100×20 rectangle at (0, 0) becomes 96×16 at
      // (2, 2). The skin still gets the unshrunk rectangle.
      rect.Inflate( -2, -2 );

      skin.Paint( graphics, rectangle, opacity );
      // The cast converts the ImageStyle argument to the Xceed.Utils.Drawing enum by its
      // underlying value.
      Xceed.Utils.Drawing.DrawTool.DrawImage( graphics, rect, backGroundImage, backGroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backGroundImageStyle, enabled, opacity );
    }

    public static void PaintStatic( Graphics graphics, Rectangle rectangle, Skin skin, double opacity )
    {
      skin.Paint( graphics, rectangle, opacity );
    }

    public static void PaintStatic( Graphics graphics, Rectangle rectangle, Color foreColor, Color backColor, Skin skin, double opacity )
    {
      skin.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
  }
}
