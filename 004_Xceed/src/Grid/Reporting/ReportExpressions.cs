/*
 * Builds the expressions that a paper report evaluates to print a grid's rows, detail grids,
 * groups and page header and footer text. Each row or group expression holds an IndexForExpression
 * and a list, and reads the list item at the current Index when it is evaluated. The expressions
 * of one row share a PropertyManager, which resolves style values by row and location and keeps
 * the running DataRowIndex count. DetailGridCreatorExpression and GroupCreatorExpression build
 * nested content by wiring these same row expressions, or by calling Report.PopulateGroup, for
 * each turn. HeaderFooterTextExpression works apart from the rows: it replaces percent-delimited
 * variables in a fixed text with page values.
 */
using System;
using System.Collections;
using System.Drawing;
using Xceed.Grid.Collections;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;
using PaperLabel = Xceed.Reporting.Paper.Label;

namespace Xceed.Grid.Reporting
{
  // The expressions of a grid report's rows and groups. A RepeatElement sets up one copy of its
  // element per turn of its loop; the expressions below read the row (or group) of the turn from
  // their IndexForExpression, so they are evaluated while the copy is set up (or created).

  /// <summary>The cells of a row: one label per visible column, in the columns' visible order.</summary>
  internal class RowCreatorExpression : ElementCollectionExpression
  {
    /// <summary>
    /// Shared with the other expressions of the same row element; its Index picks the item of
    /// m_rowList that this evaluation prints.
    /// </summary>
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;
    private readonly Report m_report;
    private readonly RowLocation m_rowLocation;
    /// <summary>
    /// Resolves row and location style values; this expression also writes its DataRowIndex
    /// counter.
    /// </summary>
    private readonly PropertyManager m_properties;

    public RowCreatorExpression( IndexForExpression index, IList rowList, Report report, RowLocation rowLocation, PropertyManager properties )
    {
      m_index = index;
      m_rowList = rowList;
      m_report = report;
      m_rowLocation = rowLocation;
      m_properties = properties;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    /// <summary>The width of a column in the report: its report width, else its width in the grid.</summary>
    public static double GetColumnWidth( Column column )
    {
      // A report width of zero or less falls back to the grid width; for example, a
      // ReportStyle.Width of 0 with a grid width of 80 gives ConvertWidth(80).
      int width = ( column.ReportStyle.Width > 0 ) ? column.ReportStyle.Width : column.Width;
      return Report.ConvertWidth( width );
    }

    /// <summary>
    /// Collects the row's cells that have a visible column, sorts them by visible index and turns
    /// each into a fixed-width label styled from the cell, column or row values.
    /// </summary>
    public override ElementCollection EvaluateElementCollection( ElementRenderer elementRenderer, Environment environment )
    {
      ElementCollection cells = new ElementCollection();
      // Items that are not CellRow give a null here and so an empty collection.
      CellRow row = m_rowList[ m_index.Index ] as CellRow;

      if( row == null )
        return cells;

      // Each evaluation of a data row adds one to the shared counter, so evaluating the same row
      // twice counts it twice.
      if( row is DataRow )
        m_properties.DataRowIndex++;

      ArrayList orderedCells = new ArrayList();
      foreach( Cell cell in row.Cells )
      {
        // Cells with no parent column are left out here, which keeps ParentColumn non-null for the
        // comparer and the loop below.
        if( ( cell.ParentColumn != null ) && cell.ParentColumn.Visible )
          orderedCells.Add( cell );
      }

      // ArrayList.Sort is not stable, so cells whose columns share a visible index may come out in
      // any order.
      orderedCells.Sort( new VisibleIndexComparer() );

      // The row-level values are looked up once per row and serve as the last fallback of
      // CellValue for every cell.
      object rowFont = m_properties.GetValue( row, m_rowLocation, PropertyManager.Font );
      object rowForeColor = m_properties.GetValue( row, m_rowLocation, PropertyManager.ForeColor );
      object rowAlignment = m_properties.GetValue( row, m_rowLocation, PropertyManager.HorizontalAlignment );
      object rowVerticalAlignment = m_properties.GetValue( row, m_rowLocation, PropertyManager.VerticalAlignment );
      // With AutoFit, the columns are scaled to fill the width left beside the row's indent.
      double ratio = 1;
      if( m_properties.AutoFit )
      {
        double columnsWidth = 0;
        foreach( Cell cell in orderedCells )
          columnsWidth += GetColumnWidth( cell.ParentColumn );

        // For example, an AutoFitWidth of 700 with an Indent of 20 and columns of 300 and 200
        // gives a ratio of 680 / 500 = 1.36; the ratio drops below 1 when the columns are wider
        // than the space.
        double width = m_properties.AutoFitWidth - m_properties.Indent;
        // When either width is zero or less, the ratio stays 1 and the columns keep their own
        // widths.
        if( ( columnsWidth > 0 ) && ( width > 0 ) )
          ratio = width / columnsWidth;
      }

      foreach( Cell cell in orderedCells )
      {
        Column column = cell.ParentColumn;
        // A null display text prints as an empty label rather than being passed on as null.
        PaperLabel label = new PaperLabel( cell.GetDisplayText() ?? string.Empty );
        label.RendererType = typeof( Report.LabelRenderer );
        label.Width = GetColumnWidth( column ) * ratio;
        label.WordWrap = cell.WordWrap;
        // Text that does not fit is cut at a whole line and ends with an ellipsis instead of
        // overflowing the column width.
        label.ClipPartialLine = true;
        label.Trimming = StringTrimming.EllipsisCharacter;

        object font = CellValue( cell, column, PropertyManager.Font, rowFont );
        // A value that is not a Font, including no value at all, falls back to the report's
        // default font.
        label.Font = ( font as Font ) ?? Report.DefaultFont;

        object foreColor = CellValue( cell, column, PropertyManager.ForeColor, rowForeColor );
        // A non-Color or empty color leaves the label's color unchanged.
        if( ( foreColor is Color ) && !( (Color) foreColor ).IsEmpty )
          label.Color = (Color) foreColor;

        object alignment = CellValue( cell, column, PropertyManager.HorizontalAlignment, rowAlignment );
        // A missing or Default alignment falls back to the cell's own HorizontalAlignment; Right
        // then maps to Far, Center to Center and every other value to Near.
        HorizontalAlignment horizontalAlignment = ( ( alignment is HorizontalAlignment ) && ( (HorizontalAlignment) alignment != HorizontalAlignment.Default ) )
          ? (HorizontalAlignment) alignment
          : cell.HorizontalAlignment;
        label.HorizontalAlignment = ( horizontalAlignment == HorizontalAlignment.Right ) ? StringAlignment.Far
          : ( horizontalAlignment == HorizontalAlignment.Center ) ? StringAlignment.Center
          : StringAlignment.Near;

        object verticalAlignment = CellValue( cell, column, PropertyManager.VerticalAlignment, rowVerticalAlignment );
        // Top maps to Near and Bottom to Far; any other value, including none, centers the text
        // vertically.
        label.VerticalAlignment = ( ( verticalAlignment is VerticalAlignment ) && ( (VerticalAlignment) verticalAlignment == VerticalAlignment.Top ) ) ? StringAlignment.Near
          : ( ( verticalAlignment is VerticalAlignment ) && ( (VerticalAlignment) verticalAlignment == VerticalAlignment.Bottom ) ) ? StringAlignment.Far
          : StringAlignment.Center;

        // A cell's own back color is painted under its text, over the row's.
        if( cell.ReportStyle.IsPropertyDefined( PropertyManager.BackColor ) && ( cell.ReportStyle.BackColor.A > 0 ) )
          label.Borders.AddLayer( new Fill( cell.ReportStyle.BackColor ) );

        // Labels are added in sorted order, so the printed cells follow the columns' visible
        // order.
        cells.Add( label );
      }

      return cells;
    }

    /// <summary>A style value of a cell: set on the cell, else on its column, else the row's.</summary>
    private static object CellValue( Cell cell, Column column, string name, object rowValue )
    {
      // The name is read as a property name through reflection, so each name passed here must be a
      // public property of both CellReportStyle and ColumnReportStyle.
      if( cell.ReportStyle.IsPropertyDefined( name ) )
        return typeof( CellReportStyle ).GetProperty( name ).GetValue( cell.ReportStyle, null );

      if( column.ReportStyle.IsPropertyDefined( name ) )
        return typeof( ColumnReportStyle ).GetProperty( name ).GetValue( column.ReportStyle, null );

      return rowValue;
    }

    private class VisibleIndexComparer : IComparer
    {
      public int Compare( object x, object y )
      {
        // Compares by the parent column's VisibleIndex; both items must be Cell objects with a
        // non-null ParentColumn.
        return ( (Cell) x ).ParentColumn.VisibleIndex.CompareTo( ( (Cell) y ).ParentColumn.VisibleIndex );
      }
    }
  }

  /// <summary>Whether a row is printed: a visible row with cells, not hidden by its report style.</summary>
  internal class RowVisibleExpression : BooleanExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;
    private readonly RowLocation m_rowLocation;
    private readonly PropertyManager m_properties;

    public RowVisibleExpression( IndexForExpression index, IList rowList, RowLocation rowLocation, PropertyManager properties )
    {
      m_index = index;
      m_rowList = rowList;
      m_rowLocation = rowLocation;
      m_properties = properties;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override bool EvaluateBoolean( ElementRenderer elementRenderer, Environment environment )
    {
      // The cast requires every item of the list to be a Row.
      Row row = (Row) m_rowList[ m_index.Index ];

      // Any Visible style value other than the FalseValue object, including no value, leaves a
      // visible cell row printed.
      return row.Visible && ( row is CellRow )
        && ( m_properties.GetValue( row, m_rowLocation, PropertyManager.Visible ) != PropertyManager.FalseValue );
    }
  }

  /// <summary>A row repeated on each page (RepeatOnEachPage) repeats with the element that contains it.</summary>
  internal class RowRepeatWithExpression : ElementExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;
    private readonly RowLocation m_rowLocation;
    private readonly PropertyManager m_properties;
    private readonly Element m_containingElement;

    public RowRepeatWithExpression( IndexForExpression index, IList rowList, RowLocation rowLocation, PropertyManager properties, Element containingElement )
    {
      m_index = index;
      m_rowList = rowList;
      m_rowLocation = rowLocation;
      m_properties = properties;
      m_containingElement = containingElement;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override Element EvaluateElement( ElementRenderer elementRenderer, Environment environment )
    {
      Row row = (Row) m_rowList[ m_index.Index ];

      // Only the TrueValue object turns repetition on; any other value returns null and the row
      // does not repeat.
      return ( m_properties.GetValue( row, m_rowLocation, PropertyManager.RepeatOnEachPage ) == PropertyManager.TrueValue )
        ? m_containingElement
        : null;
    }
  }

  /// <summary>
  /// The borders of a printed row: the indent of a group's rows, the row's back color under it and
  /// a line of the grid's line color below it.
  /// </summary>
  internal class RowBordersExpression : BorderCollectionExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;
    private readonly RowLocation m_rowLocation;
    private readonly BooleanExpression m_visibleExpression;
    private readonly PropertyManager m_properties;
    /// <summary>
    /// True only for rows that take their group's indent; the master row of a detail grid is built
    /// with false.
    /// </summary>
    private readonly bool m_shouldIndent;

    public RowBordersExpression( IndexForExpression index, IList rowList, RowLocation rowLocation, BooleanExpression visibleExpression, PropertyManager properties, bool shouldIndent )
    {
      m_index = index;
      m_rowList = rowList;
      m_rowLocation = rowLocation;
      m_visibleExpression = visibleExpression;
      m_properties = properties;
      m_shouldIndent = shouldIndent;
    }

    /// <summary>The element that prints a report line.</summary>
    public static Element GetGridLine( ReportLine reportLine )
    {
      // Wraps the line in a GridLine element so it can be used as a border.
      return new GridLine( reportLine );
    }

    public override BorderCollection EvaluateBorderCollection( ElementRenderer elementRenderer, Environment environment )
    {
      BorderCollection borders = new BorderCollection();

      // A row that is not printed gets no borders.
      if( ( m_visibleExpression != null ) && !m_visibleExpression.EvaluateBoolean( elementRenderer, environment ) )
        return borders;

      Row row = (Row) m_rowList[ m_index.Index ];

      if( m_shouldIndent )
      {
        // The margin is looked up by location only, not by row; a null falls back to the group
        // default, and any other value must be a boxed int for the cast.
        object sideMargin = m_properties.GetValue( m_rowLocation, PropertyManager.SideMarginWidth );
        Spacer indent = new Spacer();
        indent.Width = ( sideMargin != null ) ? (int) sideMargin : Report.GroupReportStyleDefaults.SideMarginWidth;
        borders.Add( new LeftBorder( indent, 0 ) );
      }

      object backColor = m_properties.GetValue( row, m_rowLocation, PropertyManager.BackColor );
      // A fully transparent color (alpha 0) adds no fill layer.
      if( ( backColor is Color ) && ( ( (Color) backColor ).A > 0 ) )
        borders.AddLayer( new Fill( (Color) backColor ) );

      // A row with no grid control gets no bottom line, since the line color comes from the grid.
      if( row.GridControl != null )
      {
        ReportLine line = new ReportLine();
        line.Thickness = ReportLineThickness.Thin;
        line.ForeColor = row.GridControl.GridLineColor;
        borders.AddBottomBorder( GetGridLine( line ), 0, true );
      }

      return borders;
    }
  }

  /// <summary>The least height of a printed row: its height in the grid.</summary>
  internal class RowMinHeightExpression : DoubleExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;

    /// <summary>
    /// The location and property manager are not used; the height comes from the row alone.
    /// </summary>
    public RowMinHeightExpression( IndexForExpression index, IList rowList, RowLocation rowLocation, PropertyManager properties )
    {
      m_index = index;
      m_rowList = rowList;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override double EvaluateDouble( ElementRenderer elementRenderer, Environment environment )
    {
      return Report.ConvertHeight( ( (Row) m_rowList[ m_index.Index ] ).Height );
    }
  }

  /// <summary>The greatest height of a printed row: its height in the grid, unless its height follows its content.</summary>
  internal class RowMaxHeightExpression : DoubleExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;

    public RowMaxHeightExpression( IndexForExpression index, IList rowList, RowLocation rowLocation, PropertyManager properties )
    {
      m_index = index;
      m_rowList = rowList;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override double EvaluateDouble( ElementRenderer elementRenderer, Environment environment )
    {
      Row row = (Row) m_rowList[ m_index.Index ];
      DataRow dataRow = row as DataRow;

      // Data rows whose height follows their content return NaN instead of the grid height.
      if( ( dataRow != null ) && ( dataRow.AutoHeightMode != AutoHeightMode.None ) )
        return double.NaN;

      return Report.ConvertHeight( row.Height );
    }
  }

  /// <summary>A data row with detail grids: the row, then each of its detail grids (unless collapsed), indented.</summary>
  internal class DetailGridCreatorExpression : ElementCollectionExpression
  {
    private readonly IndexForExpression m_index;
    private readonly IList m_rowList;
    private readonly Report m_report;
    private readonly BooleanExpression m_visibleExpression;
    private readonly PropertyManager m_properties;

    public DetailGridCreatorExpression( IndexForExpression index, IList rowList, Report report, BooleanExpression visibleExpression, PropertyManager properties )
    {
      m_index = index;
      m_rowList = rowList;
      m_report = report;
      m_visibleExpression = visibleExpression;
      m_properties = properties;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override ElementCollection EvaluateElementCollection( ElementRenderer elementRenderer, Environment environment )
    {
      ElementCollection elements = new ElementCollection();

      if( ( m_visibleExpression != null ) && !m_visibleExpression.EvaluateBoolean( elementRenderer, environment ) )
        return elements;

      // The cast requires the items of this list to be DataRow objects.
      DataRow row = (DataRow) m_rowList[ m_index.Index ];

      // The master row, as a list of its own.
      IndexForExpression rowIndex = new IndexForExpression( 1 );
      // A one-item list lets the row expressions, which index into a list, print this single row.
      IList rows = new ArrayList( new object[] { row } );
      ReportRow masterRow = new ReportRow( m_report );
      masterRow.ElementsExpression = new RowCreatorExpression( rowIndex, rows, m_report, RowLocation.Body, m_properties );
      masterRow.VisibleExpression = new RowVisibleExpression( rowIndex, rows, RowLocation.Body, m_properties );
      // The master row's borders depend on its own visible expression and get no indent; the
      // detail groups below get their own.
      masterRow.BordersExpression = new RowBordersExpression( rowIndex, rows, RowLocation.Body, masterRow.VisibleExpression, m_properties, false );
      masterRow.MinHeightExpression = new RowMinHeightExpression( rowIndex, rows, RowLocation.Body, m_properties );
      masterRow.MaxHeightExpression = new RowMaxHeightExpression( rowIndex, rows, RowLocation.Body, m_properties );
      // The master row comes first, so each detail grid prints under it.
      elements.Add( masterRow );

      foreach( DetailGrid detailGrid in row.DetailGrids )
      {
        // Each detail grid gets the next level's property manager, so its collapse flag and margin
        // are read from that level.
        PropertyManager detailProperties = m_properties.CreateNextGroupPropertyManager( detailGrid );

        // A collapsed detail grid prints nothing at all.
        if( detailProperties.GetValue( RowLocation.Body, PropertyManager.Collapsed ) == PropertyManager.TrueValue )
          continue;

        ReportVerticalGroup detailGroup = new ReportVerticalGroup();
        detailGroup.Spacing = Report.DefaultVerticalSpacingList;
        m_report.PopulateGroup( detailGroup, detailGrid, detailGroup.Elements, detailProperties, false );

        // The same fallback as the row indent: a null margin uses the group default width.
        object sideMargin = detailProperties.GetValue( RowLocation.Body, PropertyManager.SideMarginWidth );
        Spacer indent = new Spacer();
        indent.Width = ( sideMargin != null ) ? (int) sideMargin : Report.GroupReportStyleDefaults.SideMarginWidth;
        detailGroup.Borders.Add( new LeftBorder( indent, 0 ) );

        elements.Add( detailGroup );
      }

      return elements;
    }
  }

  /// <summary>The content of a group: its header rows, its groups (or rows) and its footer rows.</summary>
  internal class GroupCreatorExpression : ElementCollectionExpression
  {
    private readonly IndexForExpression m_index;
    private readonly ReadOnlyGroupList m_groups;
    private readonly Report m_report;
    private readonly PropertyManager m_properties;

    public GroupCreatorExpression( IndexForExpression index, ReadOnlyGroupList groups, Report report, PropertyManager properties )
    {
      m_index = index;
      m_groups = groups;
      m_report = report;
      m_properties = properties;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override ElementCollection EvaluateElementCollection( ElementRenderer elementRenderer, Environment environment )
    {
      ElementCollection elements = new ElementCollection();
      // Fills the collection for the group at the current index, with the element being set up
      // passed as the container.
      m_report.PopulateGroup( elementRenderer.Element, m_groups[ m_index.Index ], elements, m_properties, false );
      return elements;
    }
  }

  /// <summary>Whether a group is printed: when at least one of its rows is visible.</summary>
  internal class GroupVisibleExp : BooleanExpression
  {
    private readonly IndexForExpression m_index;
    private readonly ReadOnlyGroupList m_groups;

    public GroupVisibleExp( IndexForExpression index, ReadOnlyGroupList groups, PropertyManager properties )
    {
      m_index = index;
      m_groups = groups;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override bool EvaluateBoolean( ElementRenderer elementRenderer, Environment environment )
    {
      return HasVisibleRows( m_groups[ m_index.Index ] );
    }

    /// <summary>
    /// Recursive: true as soon as one sorted data row of the group or of any group under it is
    /// visible; a group with no rows and no subgroups gives false.
    /// </summary>
    private static bool HasVisibleRows( GroupBase group )
    {
      foreach( DataRow row in group.GetSortedDataRows( true ) )
      {
        if( row.Visible )
          return true;
      }

      foreach( Group child in group.Groups )
      {
        if( HasVisibleRows( child ) )
          return true;
      }

      return false;
    }
  }

  /// <summary>Whether a group is kept together on a page: its level's KeepTogether.</summary>
  internal class GroupKeepTogetherExpression : BooleanExpression
  {
    private readonly PropertyManager m_properties;

    /// <summary>
    /// The index and group list are not kept, so every group of the level gets the same answer.
    /// </summary>
    public GroupKeepTogetherExpression( IndexForExpression index, ReadOnlyGroupList groups, PropertyManager properties )
    {
      m_properties = properties;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    public override bool EvaluateBoolean( ElementRenderer elementRenderer, Environment environment )
    {
      return m_properties.GetValue( RowLocation.Body, PropertyManager.KeepTogether ) == PropertyManager.TrueValue;
    }
  }

  /// <summary>The borders of a printed group: its level's back color under it.</summary>
  internal class GroupBordersExpression : BorderCollectionExpression
  {
    private readonly BooleanExpression m_visibleExpression;
    private readonly PropertyManager m_properties;

    /// <summary>
    /// Only the visible expression and property manager are kept; the back color is the level's
    /// body row value, the same for each group.
    /// </summary>
    public GroupBordersExpression( IndexForExpression index, ReadOnlyGroupList groups, BooleanExpression visibleExpression, PropertyManager properties )
    {
      m_visibleExpression = visibleExpression;
      m_properties = properties;
    }

    public override BorderCollection EvaluateBorderCollection( ElementRenderer elementRenderer, Environment environment )
    {
      BorderCollection borders = new BorderCollection();

      if( ( m_visibleExpression != null ) && !m_visibleExpression.EvaluateBoolean( elementRenderer, environment ) )
        return borders;

      object backColor = m_properties.BodyRow[ PropertyManager.BackColor ];
      if( ( backColor is Color ) && ( ( (Color) backColor ).A > 0 ) )
        borders.AddLayer( new Fill( (Color) backColor ) );

      return borders;
    }
  }

  /// <summary>The element printed for each group of a list of groups (a RepeatElement's turn).</summary>
  internal class GroupListExpression : ElementExpression
  {
    private readonly IndexForExpression m_index;
    private readonly ReadOnlyGroupList m_groups;
    private readonly Element m_groupElement;

    public GroupListExpression( IndexForExpression index, ReadOnlyGroupList groups, Element groupElement, PropertyManager properties )
    {
      m_index = index;
      m_groups = groups;
      m_groupElement = groupElement;
      this.EvaluationSchedule = ExpressionSchedule.OnSetup;
    }

    /// <summary>Starts the list again at its first group (a new pass over the report).</summary>
    public void Reset()
    {
      // The index object is shared with the expressions of each group copy, so this moves all of
      // them back to the first group.
      m_index.Index = 0;
    }

    public override Element EvaluateElement( ElementRenderer elementRenderer, Environment environment )
    {
      // Returns the group element while the index is inside the list and null once it reaches
      // Count; an empty list gives null at once.
      return ( m_index.Index < m_groups.Count ) ? m_groupElement : null;
    }
  }

  /// <summary>
  /// The text of a page header or footer element: its variables between percent signs take their
  /// value for the page (%Page%, %TotalPages%, %Title%, with an optional "format=" part); "%%"
  /// prints a percent sign. Handlers of QueryVariableText may give another text.
  /// </summary>
  internal class HeaderFooterTextExpression : StringExpression
  {
    /// <summary>
    /// Matches a variable name followed by an optional format part, ignoring case; for example,
    /// "Page format=000" gives the name "Page" and the format "000".
    /// </summary>
    public static readonly System.Text.RegularExpressions.Regex VariableRegEx = new System.Text.RegularExpressions.Regex(
      @"^\s*(?<FctName>\w+)(\s+format\s*=\s*(?<Format>.*?))?\s*$",
      System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant );

    private readonly Report m_report;
    private readonly IFormatProvider m_formatProvider;
    private readonly string m_text;

    public HeaderFooterTextExpression( Report report, IFormatProvider formatProvider, string text )
    {
      m_report = report;
      m_formatProvider = formatProvider;
      m_text = text;
    }

    public override string EvaluateString( ElementRenderer elementRenderer, Environment environment )
    {
      GridReportEnvironment gridEnvironment = environment as GridReportEnvironment;
      // Outside a GridReportEnvironment the page number is taken as 1, and without a renderer the
      // page count is -1, which means unknown.
      int pageNumber = ( gridEnvironment != null ) ? gridEnvironment.PageNumber : 1;
      int pageCount = ( environment.ReportRenderer != null ) ? environment.ReportRenderer.TotalNumberOfPages : -1;

      System.Text.StringBuilder result = new System.Text.StringBuilder( m_text.Length );
      int start = 0;
      // Scans from one percent sign to the next; for example, "Page %Page% of %TotalPages%" on
      // page 3 of 10 gives "Page 3 of 10".
      int open = m_text.IndexOf( '%' );

      while( open != -1 )
      {
        int close = m_text.IndexOf( '%', open + 1 );
        // A last percent sign with no closing one ends the scan, and the text from start is copied
        // as it is below.
        if( close == -1 )
          break;

        result.Append( m_text, start, open - start );

        // Two adjacent percent signs print a single percent sign.
        if( close == open + 1 )
        {
          result.Append( '%' );
        }
        else
        {
          string variable = m_text.Substring( open + 1, close - open - 1 );
          System.Text.RegularExpressions.Match match = VariableRegEx.Match( variable );

          // A variable that does not match the pattern appends nothing, so neither it nor its
          // percent signs are printed.
          if( match.Success )
          {
            // Upper-casing with the invariant culture makes the names match in any case.
            string name = match.Groups[ "FctName" ].Value.ToUpper( System.Globalization.CultureInfo.InvariantCulture );
            string format = match.Groups[ "Format" ].Value;
            string text;

            switch( name )
            {
              case "PAGE":
                text = Format( pageNumber, format );
                break;

              case "TOTALPAGES":
                // When the page count is unknown the variable prints as an empty string.
                text = ( pageCount >= 0 ) ? Format( pageCount, format ) : string.Empty;
                break;

              case "TITLE":
                text = m_report.GridControl.Title;
                break;

              default:
                // An unknown name keeps its text with its percent signs, but handlers still get
                // the chance to replace it.
                text = "%" + variable + "%";
                break;
            }

            // Handlers receive the upper-cased name, the format and the default text; whatever
            // e.VariableText holds after they run is appended.
            QueryVariableTextEventArgs e = new QueryVariableTextEventArgs( m_formatProvider, format, pageNumber, pageCount, name, text );
            m_report.InvokeQueryVariableText( e );
            result.Append( e.VariableText );
          }
        }

        // The next scan starts after the closing percent sign, so that sign never opens another
        // variable.
        start = close + 1;
        open = m_text.IndexOf( '%', start );
      }

      // Copies the text after the last handled variable, or the whole text when it has no complete
      // pair of percent signs.
      result.Append( m_text, start, m_text.Length - start );
      return result.ToString();
    }

    private string Format( int value, string format )
    {
      // The current culture is used when no provider was given; for example, 7 with the format
      // "000" prints "007", and with no format prints "7".
      IFormatProvider provider = m_formatProvider ?? System.Globalization.CultureInfo.CurrentCulture;
      return ( format.Length > 0 ) ? value.ToString( format, provider ) : value.ToString( provider );
    }
  }

  /// <summary>The width of a page header or footer element: an equal share of the page width.</summary>
  internal class HeaderFooterElementWidthExpression : DoubleExpression
  {
    private readonly int m_elementCount;

    public HeaderFooterElementWidthExpression( int elementCount )
    {
      m_elementCount = elementCount;
    }

    public override double EvaluateDouble( ElementRenderer elementRenderer, Environment environment )
    {
      // Each element gets an equal share, so three elements take a third of the width each; a
      // count of zero or less is treated as 1, which gives the whole width.
      return environment.PageBounds.Width / Math.Max( 1, m_elementCount );
    }
  }
}
