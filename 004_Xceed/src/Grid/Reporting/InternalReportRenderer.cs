/*
 * Renderer for InternalReport that rewinds the shared data row position at the start of each
 * render run.
 */
using System;
using Xceed.Grid.Reporting;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Grid.Reporting
{
  internal class InternalReportRenderer : ReportRenderer
  {
    public InternalReportRenderer( InternalReport internalReport )
      : base( internalReport )
    {
    }

    /// <summary>
    /// DataRowIndex is reset before the base setup moves to the first page, so a second render
    /// starts from row zero rather than where the previous run stopped; the cast holds because the
    /// constructor accepts only an InternalReport.
    /// </summary>
    public override bool SetupRender( Environment environment )
    {
      ( (InternalReport)this.Report ).Properties.DataRowIndex = 0;

      return base.SetupRender( environment );
    }
  }
}
