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

      // The total number of pages is known before the first page when the report asks for it:
      // the report is laid out once without being drawn, page by page, to count them.
      if( m_report.CalculateTotalNumberOfPages && ( m_renderer.TotalNumberOfPages < 0 ) )
        m_renderer.TotalNumberOfPages = this.CountPages();

      // Nothing left that finds room on a page ends the document.
      if( m_renderer.PrepareRender( m_environment ) )
      {
        this.RenderPage( m_renderer, m_environment );

        bool inconclusive = false;
        m_hasPages = m_renderer.EndRender( m_environment, ref inconclusive ) && !m_environment.Canceled;
      }
      else
      {
        m_hasPages = false;
      }

      e.HasMorePages = m_hasPages;
    }

    private int CountPages()
    {
      ReportRenderer counter = this.CreateReportRenderer();
      int count = 0;

      if( counter.SetupRender( m_environment ) )
      {
        bool inconclusive = false;

        while( counter.PrepareRender( m_environment ) )
        {
          count++;

          if( !counter.EndRender( m_environment, ref inconclusive ) )
            break;
        }
      }

      counter.CleanupRender( m_environment );
      m_environment.ReportRenderer = m_renderer;
      m_environment.PageRenderer = null;
      return count;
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
      this.PrintController = new ExportPrintController();
    }

    public Exporter Exporter;

    /// <summary>The properties of the exported document, for the formats that keep them.</summary>
    public string Title = string.Empty;
    public string Author = string.Empty;
    public string Description = string.Empty;
    public string Keywords = string.Empty;
    public string Generator = string.Empty;

    protected override void RenderPage( ReportRenderer renderer, Environment environment )
    {
      if( this.Exporter != null )
        renderer.Export( this.Exporter, environment );
      else
        base.RenderPage( renderer, environment );
    }
  }

  /// <summary>
  /// Prints the pages of an export on images in memory (one per page, at 100 dots per inch, the
  /// unit of the page settings), so that nothing goes to a printer.
  /// </summary>
  internal class ExportPrintController : PrintController
  {
    private Bitmap m_page;
    private Graphics m_graphics;

    public override Graphics OnStartPage( PrintDocument document, PrintPageEventArgs e )
    {
      Rectangle bounds = e.PageBounds;
      m_page = new Bitmap( Math.Max( 1, bounds.Width ), Math.Max( 1, bounds.Height ) );
      m_page.SetResolution( 100, 100 );
      m_graphics = Graphics.FromImage( m_page );
      return m_graphics;
    }

    public override void OnEndPage( PrintDocument document, PrintPageEventArgs e )
    {
      m_graphics.Dispose();
      m_page.Dispose();
      m_graphics = null;
      m_page = null;
      base.OnEndPage( document, e );
    }
  }

  /// <summary>
  /// Exports a report to an HTML file: each page becomes a block of the page's size holding the
  /// exported elements, and the style rules the exporter collected go in the file's head. Images
  /// are written beside the file.
  /// </summary>
  internal class HTML4ExportPrintDocument : ExportPrintDocument
  {
    private readonly string m_fileName;
    private HTML4Exporter m_exporter;

    public HTML4ExportPrintDocument( Report report, Environment environment, string fileName )
      : base( report, environment )
    {
      m_fileName = fileName;
    }

    protected override void OnBeginPrint( PrintEventArgs e )
    {
      string directory = System.IO.Path.GetDirectoryName( System.IO.Path.GetFullPath( m_fileName ) );
      m_exporter = new HTML4Exporter( directory, System.IO.Path.GetFileNameWithoutExtension( m_fileName ) );
      this.Exporter = m_exporter;
      base.OnBeginPrint( e );
    }

    protected override void RenderPage( ReportRenderer renderer, Environment environment )
    {
      RectangleD page = environment.PageBounds;
      WriteBody( string.Format( System.Globalization.CultureInfo.InvariantCulture,
        "<div style=\"position: relative; width: {0}px; height: {1}px; page-break-after: always\">",
        (int) ( page.Right + page.X ), (int) ( page.Bottom + page.Y ) ) );
      base.RenderPage( renderer, environment );
      WriteBody( "</div>" );
    }

    private void WriteBody( string text )
    {
      byte[] bytes = new System.Text.UTF8Encoding( false ).GetBytes( text + "\r\n" );
      System.IO.MemoryStream body = m_exporter.Body;
      body.Write( bytes, 0, bytes.Length );
    }

    protected override void OnEndPrint( PrintEventArgs e )
    {
      base.OnEndPrint( e );

      using( System.IO.StreamWriter writer = new System.IO.StreamWriter( m_fileName, false, new System.Text.UTF8Encoding( false ) ) )
      {
        writer.WriteLine( "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\">" );
        writer.WriteLine( "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">" );
        writer.WriteLine( "<title>{0}</title>", System.Net.WebUtility.HtmlEncode( this.Title ) );
        writer.WriteLine( "<style type=\"text/css\">" );

        foreach( System.Collections.IDictionary styles in new System.Collections.IDictionary[] {
          m_exporter.CSSCommonStyles, m_exporter.CSSFontStyles, m_exporter.CSSLineStyles, m_exporter.CSSImageStyles, m_exporter.CSSFillStyles } )
        {
          foreach( string rule in styles.Values )
            writer.WriteLine( rule );
        }

        writer.WriteLine( "</style></head><body>" );
        writer.Flush();
        m_exporter.Body.WriteTo( writer.BaseStream );
        writer.WriteLine( "</body></html>" );
      }

      m_exporter.Dispose();
      m_exporter = null;
      this.Exporter = null;
    }
  }
}
