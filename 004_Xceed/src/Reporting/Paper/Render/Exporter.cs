using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Xceed.Reporting.Paper.Render
{
  using Image = System.Drawing.Image;

  /// <summary>
  /// Writes the rendered elements of a report into another format. A renderer sets the bounds
  /// and the drawing state (text, font, brush, pen, alignment) and then calls one Export method
  /// for the shape it draws.
  /// </summary>
  internal abstract class Exporter : IDisposable
  {
    /// <summary>A shared brush that exporters recolour when the element's brush is no SolidBrush.</summary>
    protected static readonly SolidBrush SolidBrush = new SolidBrush( System.Drawing.Color.Black );

    public RectangleD Bounds;
    public string Text = string.Empty;
    public Font Font;
    public Brush Brush;
    public Color Color = System.Drawing.Color.Black;
    public Pen Pen;
    public StringAlignment HorizontalAlignment = StringAlignment.Near;
    public StringAlignment VerticalAlignment = StringAlignment.Near;
    public bool WordWrap = true;
    public bool TextDirectionRightToLeft;

    public abstract void ExportText( bool multiline );

    public abstract void ExportImage( string filename, Image image, ImageAttributes attributes, WrapMode wrapMode, RectangleD targetBounds, RectangleD portionBounds );

    public abstract void ExportFill();

    public abstract void ExportLine( double x1, double y1, double x2, double y2 );

    public abstract void ExportSpace();

    public void Dispose()
    {
      this.Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>The drawing state is not owned by the exporter, so the base holds nothing to free.</summary>
    protected virtual void Dispose( bool disposeManagedResources )
    {
    }
  }
}
