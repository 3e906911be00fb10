using System;
using System.Collections;
using System.Drawing;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// The look of a grid report: the page header and footer, and the styles of the grid, of its
  /// kinds of rows and of its group levels. Grid styles set on the grid itself go over these.
  /// </summary>
  public class ReportStyleSheet
  {
    private HeaderFooter m_pageHeader = new HeaderFooter();
    private HeaderFooter m_pageFooter = new HeaderFooter();
    private GridReportStyle m_grid = new GridReportStyle();

    public HeaderFooter PageHeader
    {
      get
      {
        return m_pageHeader;
      }
      set
      {
        m_pageHeader = ( value == null ) ? new HeaderFooter() : value;
      }
    }

    public HeaderFooter PageFooter
    {
      get
      {
        return m_pageFooter;
      }
      set
      {
        m_pageFooter = ( value == null ) ? new HeaderFooter() : value;
      }
    }

    public GridReportStyle Grid
    {
      get
      {
        return m_grid;
      }
      set
      {
        m_grid = ( value == null ) ? new GridReportStyle() : value;
      }
    }
  }

  /// <summary>
  /// The report style of a group level (or of the grid, the outermost group): its rows' look, the
  /// margin its content is indented by, whether its rows are kept together on a page and whether
  /// only its header and footer rows are printed (collapsed). Only the values set are applied.
  /// </summary>
  public class GroupReportStyle : RowReportStyle
  {
    private RowReportStyle m_headerRow, m_footerRow, m_groupManagerRow, m_columnManagerRow, m_summaryRow;

    /// <summary>Width of the margin, in hundredths of an inch, that indents the content of the level's groups.</summary>
    public int SideMarginWidth { get { return this.Get( "SideMarginWidth", 20 ); } set { this.Set( "SideMarginWidth", value ); } }
    public bool KeepTogether { get { return this.Get( "KeepTogether", false ); } set { this.Set( "KeepTogether", value ); } }
    public bool Collapsed { get { return this.Get( "Collapsed", false ); } set { this.Set( "Collapsed", value ); } }

    public RowReportStyle HeaderRow { get { return m_headerRow ?? ( m_headerRow = new RowReportStyle() ); } }
    public RowReportStyle FooterRow { get { return m_footerRow ?? ( m_footerRow = new RowReportStyle() ); } }
    public RowReportStyle GroupManagerRow { get { return m_groupManagerRow ?? ( m_groupManagerRow = new RowReportStyle() ); } }
    public RowReportStyle ColumnManagerRow { get { return m_columnManagerRow ?? ( m_columnManagerRow = new RowReportStyle() ); } }
    public RowReportStyle SummaryRow { get { return m_summaryRow ?? ( m_summaryRow = new RowReportStyle() ); } }

    public bool IsHeaderRowDefined { get { return m_headerRow != null; } }
    public bool IsFooterRowDefined { get { return m_footerRow != null; } }
    public bool IsGroupManagerRowDefined { get { return m_groupManagerRow != null; } }
    public bool IsColumnManagerRowDefined { get { return m_columnManagerRow != null; } }
    public bool IsSummaryRowDefined { get { return m_summaryRow != null; } }
  }

  /// <summary>
  /// The report style of the grid: the group-level style of the grid itself, its background image,
  /// the styles of its fixed header and footer rows, and one style per group level, outermost first.
  /// </summary>
  public class GridReportStyle : GroupReportStyle
  {
    private RowReportStyle m_fixedHeaderRow, m_fixedFooterRow;
    private readonly ArrayList m_groups = new ArrayList();

    public Image BackgroundImage { get { return this.Get<Image>( "BackgroundImage", null ); } set { this.Set( "BackgroundImage", value ); } }
    public ContentAlignment BackgroundImageAlignment { get { return this.Get( "BackgroundImageAlignment", ContentAlignment.TopLeft ); } set { this.Set( "BackgroundImageAlignment", value ); } }
    public ImageStyle BackgroundImageStyle { get { return this.Get( "BackgroundImageStyle", ImageStyle.Tile ); } set { this.Set( "BackgroundImageStyle", value ); } }

    public RowReportStyle FixedHeaderRow { get { return m_fixedHeaderRow ?? ( m_fixedHeaderRow = new RowReportStyle() ); } }
    public RowReportStyle FixedFooterRow { get { return m_fixedFooterRow ?? ( m_fixedFooterRow = new RowReportStyle() ); } }

    public bool IsFixedHeaderRowDefined { get { return m_fixedHeaderRow != null; } }
    public bool IsFixedFooterRowDefined { get { return m_fixedFooterRow != null; } }

    /// <summary>The styles of the group levels (and detail grids) under the grid, outermost first.</summary>
    public IList Groups
    {
      get
      {
        return m_groups;
      }
    }
  }
}
