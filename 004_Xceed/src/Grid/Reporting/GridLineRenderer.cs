/*
 * Draws a grid line element onto a Graphics surface when rendering, or through an exporter when
 * exporting. Both paths share one Draw method, which passes the non-null target to
 * LineRenderer.DrawLine.
 */
using System;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// Renders a GridLine: one line of its pen, or two separated by GridLine.DoubleGap for the
  /// double thicknesses.
  /// </summary>
  internal class GridLineRenderer : ElementRenderer
  {
    public GridLineRenderer( Element element )
      : base( element )
    {
    }

    protected GridLine GridLine
    {
      get
      {
        return (GridLine) this.Element;
      }
    }

    private void Draw( System.Drawing.Graphics graphics, Exporter exporter )
    {
      GridLine line = this.GridLine;

      if( line.Double )
      {
        // Each of the two strokes is shifted from the centre by half of the pen width plus the
        // gap, so their centres lie pen width plus DoubleGap apart. For example, a width of 1 and
        // a gap of 2 give offsets of -1.5 and 1.5.
        double offset = ( line.Pen.Width + GridLine.DoubleGap ) / 2;
        LineRenderer.DrawLine( graphics, exporter, line.Pen, line.Vertical, this.Results.Bounds, -offset );
        LineRenderer.DrawLine( graphics, exporter, line.Pen, line.Vertical, this.Results.Bounds, offset );
      }
      else
      {
        LineRenderer.DrawLine( graphics, exporter, line.Pen, line.Vertical, this.Results.Bounds, 0 );
      }
    }

    public override bool Render( Environment environment )
    {
      this.Draw( environment.Graphics, null );
      return true;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      base.Export( exporter, environment );
      this.Draw( null, exporter );
      return true;
    }
  }
}
