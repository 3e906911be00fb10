/*
 * Walks a report's pages one at a time, holding at most one PageRenderer and driving it through
 * the Engine's setup, prepare, render or export, end and cleanup steps. SetupRender must run
 * first, because it creates the page enumerator that the other methods advance. PrepareRender then
 * finds the next page whose setup succeeds, and EndRender cleans up a finished page renderer and
 * moves on to the next page. Both of these return whether work remains.
 */
using System;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Collections;

namespace Xceed.Reporting.Paper.Render
{
  internal class ReportRenderer : IRenderer
  {
    protected Report ReportInternal;
    /// <summary>
    /// Stays -1 until something assigns a real count.
    /// </summary>
    public int TotalNumberOfPages;

    protected IEnumerator m_pages;

    protected PageRenderer m_renderer;

    public ReportRenderer( Report report )
    {
      this.ReportInternal = report;
      this.TotalNumberOfPages = -1;
    }

    public virtual bool SetupRender( Environment environment )
    {
      // The renderer is registered in the environment before any page is touched.
      environment.ReportRenderer = this;

      m_pages = this.ReportInternal.Pages.GetEnumerator();
      // The enumerator is rewound and then advanced onto the first page; the result is false for a
      // report with no pages.
      m_pages.Reset();
      return m_pages.MoveNext();
    }

    /// <summary>
    /// Requires an enumerator from SetupRender. It releases the current page renderer and positions
    /// the enumerator on the first page again.
    /// </summary>
    public virtual void ResetRender( Environment environment )
    {
      if( m_renderer != null)
        Engine.CleanupRender( environment, m_renderer );
      m_renderer = null;

      m_pages.Reset();
      m_pages.MoveNext();
    }

    public virtual bool PrepareRender( Environment environment )
    {
      bool hasMorePages;

      // With no active page renderer, pages are tried from the current one onward. A page whose
      // setup fails is cleaned up and skipped, and if none succeeds the loop ends with false. The
      // first page that sets up has its renderer published to the environment, reset and prepared,
      // and the prepare result becomes the return value.
      if( m_renderer == null )
      {
        do
        {
          Page page = m_pages.Current as Page;

          if( hasMorePages = Engine.SetupRender( environment, page, out m_renderer ) )
          {
            environment.PageRenderer = m_renderer;
            Engine.ResetRender( environment, m_renderer );
            hasMorePages = Engine.PrepareRender( environment, m_renderer );
            break;
          }
          else
          {
            if( m_renderer != null )
            {
              Engine.CleanupRender( environment, m_renderer );
              m_renderer = null;
            }
            environment.PageRenderer = null;
          }
        }
        while( hasMorePages = m_pages.MoveNext() );
      }
      else
      {
        // With a page renderer already active, only its prepare step runs again.
        hasMorePages = Engine.PrepareRender( environment, m_renderer );
      }

      return hasMorePages;
    }

    public virtual bool Render( Environment environment )
    {
      return Engine.Render( environment, m_renderer );
    }

    public virtual bool Export( Exporter exporter, Environment environment )
    {
      return Engine.Export( exporter, environment, m_renderer );
    }

    public virtual bool EndRender( Environment environment, ref bool inconclusive )
    {
      bool hasMorePages;

      if( m_renderer != null )
      {
        // When the page renderer reports it has finished, it is cleaned up and the enumerator
        // advances, so the result then tells whether another page exists; inconclusive is handed
        // to the Engine by reference.
        if( !( hasMorePages = Engine.EndRender( environment, m_renderer, ref inconclusive ) ) )
        {
          Engine.CleanupRender( environment, m_renderer );
          m_renderer = null;
          hasMorePages = m_pages.MoveNext();
        }
      }
      else
      {
        hasMorePages = m_pages.MoveNext();
      }

      return hasMorePages;
    }

    public virtual void CleanupRender( Environment environment )
    {
      // Rewinds and then drops the enumerator, so SetupRender must run again before any other
      // step; CurrentPage returns null after this.
      this.ResetRender( environment );
      m_pages = null;
    }

    public Report Report
    {
      get
      {
        return this.ReportInternal;
      }
    }

    public PageRenderer CurrentPageRenderer
    {
      get
      {
        return m_renderer;
      }
    }

    public Page CurrentPage
    {
      get
      {
        if( m_pages != null )
          return ( (Page)m_pages.Current );
        return null;
      }
    }

    public bool CalculateTotalNumberOfPages
    {
      get
      {
        return ( this.Report.CalculateTotalNumberOfPages );
      }
    }
  }
}
