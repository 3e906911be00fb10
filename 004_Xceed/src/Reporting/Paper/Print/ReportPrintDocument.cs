using System;
using System.Drawing;
using System.Drawing.Printing;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper.Print
{
  /// <summary>
  /// Prints (or previews) a report: each printed page gets the report's next page laid out in
  /// its margin bounds and drawn on its graphics, until the report has no content left.
  /// </summary>
  internal class ReportPrintDocument : PrintDocument
  {
    private Report m_report;
    private Environment m_environment;
    private ReportRenderer m_renderer;
    private bool m_hasPages;

    public ReportPrintDocument( Report report, Environment environment )
    {
      m_report = report;
      m_environment = environment;
    }

    public Report Report
    {
      get
      {
        return m_report;
      }
      set
      {
        m_report = value;
      }
    }

    public Environment Environment
    {
      get
      {
        return m_environment;
      }
      set
      {
        m_environment = value;
      }
    }

    /// <summary>The renderer of the report: of its renderer type (its DefaultRenderer), else a ReportRenderer.</summary>
    protected virtual ReportRenderer CreateReportRenderer()
    {
      Type rendererType = DefaultRendererAttribute.GetRendererType( m_report.GetType() );

      if( rendererType == null )
        return new ReportRenderer( m_report );

      return (ReportRenderer) Activator.CreateInstance( rendererType, new object[] { m_report } );
    }

    protected override void OnBeginPrint( PrintEventArgs e )
    {
      base.OnBeginPrint( e );

      if( e.Cancel )
        return;

      if( m_environment == null )
        m_environment = new Environment();

      m_renderer = this.CreateReportRenderer();
      m_hasPages = m_renderer.SetupRender( m_environment );
    }

    protected override void OnPrintPage( PrintPageEventArgs e )
    {
      base.OnPrintPage( e );

      if( e.Cancel || !m_hasPages )
      {
        e.HasMorePages = false;
        return;
      }

      m_environment.Graphics = e.Graphics;
      m_environment.PageBounds = (RectangleD) (RectangleF) e.MarginBounds;

      // Nothing left that finds room on a page ends the document.
      if( m_renderer.PrepareRender( m_environment ) )
      {
        this.RenderPage( m_renderer, m_environment );

        bool inconclusive = false;
        m_hasPages = m_renderer.EndRender( m_environment, ref inconclusive );
      }
      else
      {
        m_hasPages = false;
      }

      e.HasMorePages = m_hasPages;
    }

    /// <summary>Draws the page laid out on the printed page's graphics.</summary>
    protected virtual void RenderPage( ReportRenderer renderer, Environment environment )
    {
      renderer.Render( environment );
    }

    protected override void OnEndPrint( PrintEventArgs e )
    {
      if( m_renderer != null )
      {
        m_renderer.CleanupRender( m_environment );
        m_renderer = null;
      }

      m_environment.Graphics = null;
      base.OnEndPrint( e );
    }
  }

  /// <summary>
  /// A report printed to another format: with an exporter, each laid out page is exported to it
  /// rather than drawn; without one, the pages are drawn for the print controller (to images).
  /// </summary>
  internal class ExportPrintDocument : ReportPrintDocument
  {
    public ExportPrintDocument( Report report, Environment environment )
      : base( report, environment )
    {
    }

    public Exporter Exporter;

    protected override void RenderPage( ReportRenderer renderer, Environment environment )
    {
      if( this.Exporter != null )
        renderer.Export( this.Exporter, environment );
      else
        base.RenderPage( renderer, environment );
    }
  }
}
