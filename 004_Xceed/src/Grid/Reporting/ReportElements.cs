using System;
using System.Collections;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Grid.Reporting
{
  /// <summary>An internal fault of the grid report (a setting it cannot use).</summary>
  public class GridInternalException : Exception
  {
    public GridInternalException( string message )
      : base( message )
    {
    }
  }

  /// <summary>
  /// The rendering environment of a grid report: the report being printed, whether the pages are
  /// exported, and the rows laid out on the current page so far.
  /// </summary>
  internal class GridReportEnvironment : Environment
  {
    private readonly Report m_gridReport;
    private readonly ArrayList m_spannedList = new ArrayList();
    private int m_spannedPage = -1;

    public GridReportEnvironment( Report gridReport )
    {
      m_gridReport = gridReport;
    }

    public Report GridReport
    {
      get
      {
        return m_gridReport;
      }
    }

    public bool IsExport;

    /// <summary>The rows laid out on the page being laid out (the list starts empty on each page).</summary>
    public IList SpannedList
    {
      get
      {
        int page = ( this.PageRenderer != null ) ? this.PageRenderer.PageCount : 0;

        if( page != m_spannedPage )
        {
          m_spannedList.Clear();
          m_spannedPage = page;
        }

        return m_spannedList;
      }
    }

    /// <summary>The number of the page being laid out, from 1.</summary>
    public int PageNumber
    {
      get
      {
        return ( ( this.PageRenderer != null ) ? this.PageRenderer.PageCount : 0 ) + 1;
      }
    }
  }

  /// <summary>A row of the grid in the report: its cells side by side.</summary>
  [DefaultRenderer( typeof( ReportRowRenderer ) )]
  internal class ReportRow : HorizontalGroup
  {
    private readonly Report m_report;

    public ReportRow( Report report )
    {
      m_report = report;
    }

    public Report Report
    {
      get
      {
        return m_report;
      }
    }
  }

  /// <summary>
  /// Renders a ReportRow; each row printed reports the progression of the report. A row repeated
  /// on each page keeps its cells to print them again.
  /// </summary>
  internal class ReportRowRenderer : GroupRenderer, AreaResults.IAdequateBoundsAssigned
  {
    public ReportRowRenderer( Element element )
      : base( element )
    {
    }

    protected ReportRow ReportRow
    {
      get
      {
        return (ReportRow) this.Element;
      }
    }

    void AreaResults.IAdequateBoundsAssigned.OnAdequateBoundsAssigned( AreaResults sender, BoundsAssignedEventArgs eventArgs )
    {
      GridReportEnvironment environment = eventArgs.Context as GridReportEnvironment;

      if( ( environment != null ) && ( this.RepeatWithElement == null ) )
        environment.SpannedList.Add( this );
    }

    public override bool Render( Environment environment )
    {
      this.ReportProgression( environment );
      return base.Render( environment );
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      this.ReportProgression( environment );
      return base.Export( exporter, environment );
    }

    private void ReportProgression( Environment environment )
    {
      GridReportEnvironment gridEnvironment = environment as GridReportEnvironment;

      if( ( gridEnvironment != null ) && ( this.RepeatWithElement == null )
          && this.ReportRow.Report.ReportRowProgression( GenerateReportStatus.Preparing, gridEnvironment.PageNumber, false ) )
        environment.Canceled = true;
    }

    public override bool EndRender( Environment environment, ref bool inconclusive )
    {
      if( this.RepeatWithElement != null )
        return false;

      return base.EndRender( environment, ref inconclusive );
    }
  }

  /// <summary>A group of the grid (its header rows, content and footer rows) in the report.</summary>
  [DefaultRenderer( typeof( ReportVerticalGroupRenderer ) )]
  internal class ReportVerticalGroup : VerticalGroup
  {
  }

  /// <summary>
  /// Renders a ReportVerticalGroup; a group kept together that cannot fit stops being kept
  /// together when the page holds nothing else (Report.OnKeepTogetherFailed).
  /// </summary>
  internal class ReportVerticalGroupRenderer : GroupRenderer, GroupAreaResults.IKeepTogetherFailed
  {
    public ReportVerticalGroupRenderer( Element element )
      : base( element )
    {
    }

    void GroupAreaResults.IKeepTogetherFailed.OnKeepTogetherFailed( GroupAreaResults sender, KeepTogetherEventArgs eventArgs )
    {
      Report.OnKeepTogetherFailed( sender, eventArgs );
    }
  }

  /// <summary>
  /// Makes the columns fill the page width: when the report's root renderer is created, the page
  /// width is kept for the rows, whose columns are scaled to it (less their indent).
  /// </summary>
  internal class AutoFitHandler
  {
    private readonly GridControl m_gridControl;
    private readonly PropertyManager m_properties;

    public AutoFitHandler( GridControl gridControl, PropertyManager properties )
    {
      m_gridControl = gridControl;
      m_properties = properties;
    }

    public void CreatingElementRenderer( object sender, ElementRendererEventArgs eventArgs )
    {
      m_properties.AutoFitWidth = eventArgs.Environment.PageBounds.Width;
    }
  }
}
