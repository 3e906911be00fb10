using System;
using System.Drawing;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Renders a Line: a line of the element's pen through the middle of its bounds, across them
  /// (horizontal) or down them (vertical). The line needs at least the pen's width across it.
  /// </summary>
  internal class LineRenderer : ElementRenderer
  {
    public LineRenderer( Element element )
      : base( element )
    {
    }

    protected Line Line
    {
      get
      {
        return (Line) this.Element;
      }
    }

    /// <summary>The pen of this page: the one the pen expression gave, else the element's.</summary>
    public Pen Pen
    {
      get
      {
        if( PropertyTable.Contains( s_penPropertyKey ) )
          return (Pen) PropertyTable[ s_penPropertyKey ];

        return this.Line.Pen;
      }
      set
      {
        PropertyTable[ s_penPropertyKey ] = value;
      }
    }

    public override void EvaluateExpressions( ExpressionSchedule currentTime, Environment environment )
    {
      base.EvaluateExpressions( currentTime, environment );

      PenExpression penExpression = this.Line.PenExpression;
      if( penExpression != null )
      {
        ExpressionSchedule schedule = penExpression.EvaluationSchedule;
        if( schedule == ExpressionSchedule.Default )
          schedule = this.Line.PenExpressionSchedule;
        if( schedule == currentTime )
          this.Pen = penExpression.EvaluatePen( this, environment );
      }
    }

    public override void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
      minmax.Add( LineLimits( this.Line.Vertical, this.Pen.Width ) );
    }

    internal static SizeLimits LineLimits( bool vertical, double thickness )
    {
      return vertical
        ? new SizeLimits( thickness, double.NaN, double.NaN, double.NaN, thickness, double.NaN )
        : new SizeLimits( double.NaN, thickness, double.NaN, double.NaN, double.NaN, thickness );
    }

    public override bool Render( Environment environment )
    {
      DrawLine( environment.Graphics, null, this.Pen, this.Line.Vertical, this.Results.Bounds, 0 );
      return true;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      base.Export( exporter, environment );
      DrawLine( null, exporter, this.Pen, this.Line.Vertical, this.Results.Bounds, 0 );
      return true;
    }

    /// <summary>
    /// Draws (on the graphics) or exports (to the exporter) a line through the bounds, moved by
    /// offset from their middle.
    /// </summary>
    internal static void DrawLine( Graphics graphics, Exporter exporter, Pen pen, bool vertical, RectangleD bounds, double offset )
    {
      double x1, y1, x2, y2;

      if( vertical )
      {
        x1 = x2 = bounds.X + bounds.Width / 2 + offset;
        y1 = bounds.Top;
        y2 = bounds.Bottom;
      }
      else
      {
        y1 = y2 = bounds.Y + bounds.Height / 2 + offset;
        x1 = bounds.Left;
        x2 = bounds.Right;
      }

      if( graphics != null )
        graphics.DrawLine( pen, (float) x1, (float) y1, (float) x2, (float) y2 );

      if( exporter != null )
      {
        exporter.Pen = pen;
        exporter.ExportLine( x1, y1, x2, y2 );
      }
    }

    private static readonly object s_penPropertyKey = new object();
  }

  /// <summary>
  /// Renders a PageBreak: on its axis it asks for all the space left, so that what follows it
  /// goes on the next page. It draws nothing.
  /// </summary>
  internal class PageBreakRenderer : ElementRenderer
  {
    public PageBreakRenderer( Element element )
      : base( element )
    {
    }

    public override void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
      Axis axis = ( (PageBreak) this.Element ).Axis;
      double width = ( ( axis & Axis.Horizontal ) != 0 ) ? constraints.MaxSize.Width : double.NaN;
      double height = ( ( axis & Axis.Vertical ) != 0 ) ? constraints.MaxSize.Height : double.NaN;

      minmax.Add( new SizeLimits( width, height, double.NaN, double.NaN, width, height ) );
    }

    public override bool Render( Environment environment )
    {
      return true;
    }
  }
}
