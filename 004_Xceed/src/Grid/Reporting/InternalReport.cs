/*
 * A report built over a single page that also carries a PropertyManager; its DefaultRenderer
 * attribute pairs it with InternalReportRenderer.
 */
using System.ComponentModel.Design;

using Xceed.Grid;
using Xceed.Grid.Reporting;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;

namespace Xceed.Grid.Reporting
{
  [DefaultRenderer( typeof( InternalReportRenderer ) )]
  internal class InternalReport : Xceed.Reporting.Paper.Report
  {
    private PropertyManager m_properties;

    public InternalReport( PropertyManager properties, Page page )
      : base( page )
    {
      m_properties = properties;
    }

    public PropertyManager Properties
    {
      get
      {
        return m_properties;
      }
    }
  }
}
