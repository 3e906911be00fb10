using System;
using System.Collections;

namespace Xceed.Grid.Reporting
{
  /// <summary>
  /// The report properties in force at one level of a grid report (the grid, or a group or detail
  /// grid level under it), by name: one table for the body rows and one per kind of row. A value
  /// not found in a row's own table is taken from the body rows. Booleans are kept as the shared
  /// TrueValue and FalseValue boxes, so they compare by reference.
  /// </summary>
  internal class PropertyManager
  {
    public const string BackColor = "BackColor";
    public const string ForeColor = "ForeColor";
    public const string Font = "Font";
    public const string HorizontalAlignment = "HorizontalAlignment";
    public const string VerticalAlignment = "VerticalAlignment";
    public const string BackgroundImage = "BackgroundImage";
    public const string BackgroundImageAlignment = "BackgroundImageAlignment";
    public const string BackgroundImageStyle = "BackgroundImageStyle";
    public const string SideMarginWidth = "SideMarginWidth";
    public const string KeepTogether = "KeepTogether";
    public const string Collapsed = "Collapsed";
    public const string RepeatOnEachPage = "RepeatOnEachPage";
    public const string Visible = "Visible";

    public static readonly object TrueValue = true;
    public static readonly object FalseValue = false;

    // The properties that nested levels (and the page header and footer) inherit.
    private static readonly string[] AmbientProperties = new string[] { Font, ForeColor, HorizontalAlignment, VerticalAlignment };

    private readonly GridReportStyle m_gridStyle;
    private readonly SharedState m_shared;
    private readonly int m_level;
    private DetailGrid m_detailGrid;
    private double m_indent;

    private Hashtable m_bodyRow = new Hashtable();
    private Hashtable m_headerRow = new Hashtable();
    private Hashtable m_footerRow = new Hashtable();
    private Hashtable m_groupManagerRow = new Hashtable();
    private Hashtable m_columnManagerRow = new Hashtable();
    private Hashtable m_summaryRow = new Hashtable();

    public PropertyManager( GridReportStyle gridStyle )
    {
      m_gridStyle = ( gridStyle == null ) ? new GridReportStyle() : gridStyle;
      m_shared = new SharedState();
      this.ApplyGroupStyle( m_gridStyle );
    }

    private PropertyManager( PropertyManager source, int level )
    {
      m_gridStyle = source.m_gridStyle;
      m_shared = source.m_shared;
      m_level = level;
      m_detailGrid = source.m_detailGrid;
    }

    public IDictionary BodyRow { get { return m_bodyRow; } }
    public IDictionary HeaderRow { get { return m_headerRow; } }
    public IDictionary FooterRow { get { return m_footerRow; } }
    public IDictionary GroupManagerRow { get { return m_groupManagerRow; } }
    public IDictionary ColumnManagerRow { get { return m_columnManagerRow; } }
    public IDictionary SummaryRow { get { return m_summaryRow; } }

    /// <summary>The group level these properties are for: 0 for the grid.</summary>
    public int Level
    {
      get
      {
        return m_level;
      }
    }

    /// <summary>The detail grid whose rows these properties are for; null in the master grid.</summary>
    public DetailGrid DetailGrid
    {
      get
      {
        return m_detailGrid;
      }
    }

    /// <summary>Whether the columns are scaled to fill the page width (shared by all levels of the report).</summary>
    public bool AutoFit
    {
      get
      {
        return m_shared.AutoFit;
      }
      set
      {
        m_shared.AutoFit = value;
      }
    }

    /// <summary>The width the columns are scaled to fill with AutoFit (the page width).</summary>
    public double AutoFitWidth
    {
      get
      {
        return m_shared.AutoFitWidth;
      }
      set
      {
        m_shared.AutoFitWidth = value;
      }
    }

    /// <summary>How far the rows of this level are indented: the side margins of the levels above.</summary>
    public double Indent
    {
      get
      {
        return m_indent;
      }
    }

    /// <summary>The data rows laid out so far in the current pass of the report.</summary>
    public int DataRowIndex
    {
      get
      {
        return m_shared.DataRowIndex;
      }
      set
      {
        m_shared.DataRowIndex = value;
      }
    }

    /// <summary>The table of the rows printed at a location: header rows, footer rows, or the body rows.</summary>
    public IDictionary GetTable( RowLocation rowLocation )
    {
      switch( rowLocation )
      {
        case RowLocation.FixedHeader:
        case RowLocation.GroupHeader:
          return m_headerRow;

        case RowLocation.FixedFooter:
        case RowLocation.GroupFooter:
          return m_footerRow;

        default:
          return m_bodyRow;
      }
    }

    /// <summary>A property of the rows at a location; from the body rows when their table has none; null when not set.</summary>
    public object GetValue( RowLocation rowLocation, string name )
    {
      IDictionary table = this.GetTable( rowLocation );

      if( table.Contains( name ) )
        return table[ name ];

      return m_bodyRow[ name ];
    }

    /// <summary>
    /// A property of a row: its own report style's, else its kind of row's (column manager rows),
    /// else the one of its location.
    /// </summary>
    public object GetValue( Row row, RowLocation rowLocation, string name )
    {
      if( ( row != null ) && row.ReportStyle.IsPropertyDefined( name ) )
        return Normalize( typeof( RowReportStyle ).GetProperty( name ).GetValue( row.ReportStyle, null ) );

      if( ( row is ColumnManagerRow ) && m_columnManagerRow.Contains( name ) )
        return m_columnManagerRow[ name ];

      return this.GetValue( rowLocation, name );
    }

    /// <summary>Removes from the table of a location the properties that nested levels do not inherit.</summary>
    public void RemoveNonAmbientProperties( RowLocation rowLocation )
    {
      IDictionary table = this.GetTable( rowLocation );

      foreach( object key in new ArrayList( table.Keys ) )
      {
        if( Array.IndexOf( AmbientProperties, key ) < 0 )
          table.Remove( key );
      }
    }

    /// <summary>Copies the values set on a report style into a table, over those already there.</summary>
    public static void UpdatePropertyTable( IDictionary table, ReportStyle reportStyle )
    {
      if( reportStyle == null )
        return;

      foreach( System.Collections.Generic.KeyValuePair<string, object> value in reportStyle.DefinedProperties )
        table[ value.Key ] = Normalize( value.Value );
    }

    public PropertyManager Clone()
    {
      PropertyManager clone = new PropertyManager( this, m_level );
      clone.m_indent = m_indent;
      clone.m_bodyRow = (Hashtable) m_bodyRow.Clone();
      clone.m_headerRow = (Hashtable) m_headerRow.Clone();
      clone.m_footerRow = (Hashtable) m_footerRow.Clone();
      clone.m_groupManagerRow = (Hashtable) m_groupManagerRow.Clone();
      clone.m_columnManagerRow = (Hashtable) m_columnManagerRow.Clone();
      clone.m_summaryRow = (Hashtable) m_summaryRow.Clone();
      return clone;
    }

    /// <summary>
    /// The properties of the next level (the groups in this one, or a detail grid's rows): the
    /// ambient ones of this level, with the style of that level applied over them.
    /// </summary>
    public PropertyManager CreateNextGroupPropertyManager( DetailGrid detailGrid )
    {
      PropertyManager next = new PropertyManager( this, m_level + 1 );

      if( detailGrid != null )
        next.m_detailGrid = detailGrid;

      CopyAmbient( m_bodyRow, next.m_bodyRow );
      CopyAmbient( m_headerRow, next.m_headerRow );
      CopyAmbient( m_footerRow, next.m_footerRow );
      CopyAmbient( m_groupManagerRow, next.m_groupManagerRow );
      CopyAmbient( m_columnManagerRow, next.m_columnManagerRow );
      CopyAmbient( m_summaryRow, next.m_summaryRow );

      if( m_level < m_gridStyle.Groups.Count )
        next.ApplyGroupStyle( (GroupReportStyle) m_gridStyle.Groups[ m_level ] );

      object sideMargin = next.m_bodyRow[ SideMarginWidth ];
      next.m_indent = m_indent + ( ( sideMargin != null ) ? (int) sideMargin : Report.GroupReportStyleDefaults.SideMarginWidth );

      return next;
    }

    private void ApplyGroupStyle( GroupReportStyle style )
    {
      if( style == null )
        return;

      UpdatePropertyTable( m_bodyRow, style );

      if( style.IsHeaderRowDefined )
        UpdatePropertyTable( m_headerRow, style.HeaderRow );

      if( style.IsFooterRowDefined )
        UpdatePropertyTable( m_footerRow, style.FooterRow );

      if( style.IsGroupManagerRowDefined )
        UpdatePropertyTable( m_groupManagerRow, style.GroupManagerRow );

      if( style.IsColumnManagerRowDefined )
        UpdatePropertyTable( m_columnManagerRow, style.ColumnManagerRow );

      if( style.IsSummaryRowDefined )
        UpdatePropertyTable( m_summaryRow, style.SummaryRow );
    }

    private static void CopyAmbient( IDictionary source, IDictionary target )
    {
      foreach( string name in AmbientProperties )
      {
        if( source.Contains( name ) )
          target[ name ] = source[ name ];
      }
    }

    private static object Normalize( object value )
    {
      if( value is bool )
        return ( (bool) value ) ? TrueValue : FalseValue;

      return value;
    }

    /// <summary>What all the levels of one report share.</summary>
    private class SharedState
    {
      public bool AutoFit;
      public double AutoFitWidth;
      public int DataRowIndex;
    }
  }
}
