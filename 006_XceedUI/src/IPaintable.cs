/*
 * Contract for objects that draw themselves into a rectangle on a Graphics surface. The Paint
 * overloads add, in turn, an opacity, then explicit fore and back colors, then a background image
 * with its alignment, style and an enabled flag.
 */
using System;

namespace Xceed.UI
{
	internal interface IPaintable
	{
    void Paint( 
      System.Drawing.Graphics graphics, 
      System.Drawing.Rectangle rectangle );

    void Paint( 
      System.Drawing.Graphics graphics, 
      System.Drawing.Rectangle rectangle, 
      System.Double opacity );

    void Paint( 
      System.Drawing.Graphics graphics, 
      System.Drawing.Rectangle rectangle, 
      System.Drawing.Color foreColor, 
      System.Drawing.Color backColor, 
      System.Double opacity );

    void Paint( 
      System.Drawing.Graphics graphics, 
      System.Drawing.Rectangle rectangle, 
      System.Drawing.Color foreColor, 
      System.Drawing.Color backColor, 
      System.Drawing.Image backGroundImage, 
      System.Drawing.ContentAlignment backGroundImageAlignment,
      ImageStyle backGroundImageStyle,
      System.Boolean enabled,
      System.Double opacity );

    /// <summary>
    /// Default color pair the implementer reports; the interface does not tie these to any
    /// particular Paint overload.
    /// </summary>
    System.Drawing.Color DefaultBackColor { get; }
    System.Drawing.Color DefaultForeColor { get; }
	}
}
