using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Xceed.Grid.Reporting
{
  /// <summary>The thickness of a report line; the double ones are drawn as two lines.</summary>
  public enum ReportLineThickness
  {
    None = 0,
    Thin,
    Medium,
    Thick,
    ThinDouble,
    MediumDouble,
    ThickDouble
  }

  /// <summary>
  /// A line drawn in a report (a header or footer border). Each value counts as defined once it
  /// is assigned; a line with no thickness is not drawn.
  /// </summary>
  public class ReportLine
  {
    public ReportLine()
    {
    }

    [DefaultValue( ReportLineThickness.None )]
    public ReportLineThickness Thickness
    {
      get { return m_thickness; }
      set { m_thickness = value; m_isThicknessDefined = true; }
    }

    [DefaultValue( DashStyle.Solid )]
    public DashStyle DashStyle
    {
      get { return m_dashStyle; }
      set { m_dashStyle = value; m_isDashStyleDefined = true; }
    }

    [XmlIgnore]
    public Color ForeColor
    {
      get { return m_foreColor; }
      set { m_foreColor = value; m_isForeColorDefined = true; }
    }

    [Browsable( false )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [XmlElement( "ForeColor" )]
    public Xceed.Utils.XmlSerialization.XmlColor XmlForeColor
    {
      get { return m_isForeColorDefined ? new Xceed.Utils.XmlSerialization.XmlColor( m_foreColor ) : null; }
      set { if( value != null ) this.ForeColor = value.ToColor(); }
    }

    [Browsable( false )]
    public bool IsThicknessDefined { get { return m_isThicknessDefined; } }

    [Browsable( false )]
    public bool IsDashStyleDefined { get { return m_isDashStyleDefined; } }

    [Browsable( false )]
    public bool IsForeColorDefined { get { return m_isForeColorDefined; } }

    private ReportLineThickness m_thickness = ReportLineThickness.None;
    private DashStyle m_dashStyle = DashStyle.Solid;
    private Color m_foreColor = Color.Black;
    private bool m_isThicknessDefined;
    private bool m_isDashStyleDefined;
    private bool m_isForeColorDefined;
  }
}
