using System;
using System.ComponentModel;
using System.Globalization;

namespace Xceed.Grid.Reporting.Design
{
  /// <summary>
  /// Shows a ReportLine in a property grid as its thickness, dash style and color, expandable to
  /// each of them.
  /// </summary>
  public class ReportLineConverter : ExpandableObjectConverter
  {
    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      ReportLine line = value as ReportLine;

      if( ( line != null ) && ( destinationType == typeof( string ) ) )
      {
        if( line.Thickness == ReportLineThickness.None )
          return line.Thickness.ToString();

        return string.Format( culture, "{0}, {1}, {2}", line.Thickness, line.DashStyle, line.ForeColor.Name );
      }

      return base.ConvertTo( context, culture, value, destinationType );
    }
  }
}
