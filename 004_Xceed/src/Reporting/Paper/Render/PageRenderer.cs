using System;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Renders the printed pages of one Page: on each, it lays out what is left of the page's root
  /// element within the page bounds, renders (or exports) what fitted, and keeps what was cut
  /// off for the next printed page.
  /// </summary>
  internal class PageRenderer : IRenderer
  {
    protected Page PageInternal;

    /// <summary>The renderer laid out on each printed page.</summary>
    protected ElementRenderer RendererInternal;

    /// <summary>The renderer of the page's root element.</summary>
    protected ElementRenderer PageRootElementRendererInternal;

    /// <summary>The renderer of the page's borders around the root element, when it has any.</summary>
    protected ILayoutableRenderer PageBordersRendererInternal;

    private int m_pageCount;

    public PageRenderer( Page page )
    {
      this.PageInternal = page;
    }

    public Page Page
    {
      get
      {
        return this.PageInternal;
      }
    }

    /// <summary>The printed pages done so far from this Page.</summary>
    public int PageCount
    {
      get
      {
        return m_pageCount;
      }
    }

    public virtual bool SetupRender( Environment environment )
    {
      if( this.PageInternal.RootElement == null )
        return false;

      this.PageRootElementRendererInternal = GroupRenderer.CreateRenderer( this.PageInternal.RootElement, environment );
      this.RendererInternal = this.PageRootElementRendererInternal;

      // The page's headers, footers and layers are printed around its content on every printed page.
      if( ( this.PageInternal.Borders != null ) && ( this.PageInternal.Borders.Count > 0 ) )
      {
        BorderLayoutRenderer bordersRenderer = new BorderLayoutRenderer( this.PageRootElementRendererInternal, this.PageInternal.Borders );
        this.PageBordersRendererInternal = bordersRenderer;
        this.RendererInternal = bordersRenderer;
      }

      m_pageCount = 0;
      return this.RendererInternal.SetupRender( environment );
    }

    public virtual void ResetRender( Environment environment )
    {
      if( this.RendererInternal != null )
        this.RendererInternal.ResetRender( environment );
    }

    /// <summary>
    /// Lays out the content left within the page bounds; false when nothing of it is visible or
    /// nothing found room.
    /// </summary>
    public virtual bool PrepareRender( Environment environment )
    {
      ElementRenderer renderer = this.RendererInternal;
      environment.CutOffRenderers.Clear();

      if( !renderer.PrepareRender( environment ) )
        return false;

      RectangleD page = environment.PageBounds;
      SizeLimits constraints = new SizeLimits( 0, 0, page.Width, page.Height, page.Width, page.Height );

      SizeLimits limits = renderer.Area.Layouter.AskSizeLimits( renderer, constraints, null, environment );
      double height = Math.Min( page.Height, double.IsNaN( limits.MinSize.Height ) ? 0 : limits.MinSize.Height );

      // With its headers and footers, the page's content takes the whole page (the footers at its bottom).
      if( ( renderer == this.PageBordersRendererInternal ) && !double.IsNaN( page.Height ) )
        height = page.Height;
      renderer.Area.Layouter.AssignBounds( renderer, new RectangleD( page.X, page.Y, page.Width, height ), null, environment );

      return renderer.Results.Fit;
    }

    public virtual bool Render( Environment environment )
    {
      return this.RendererInternal.Render( environment );
    }

    public virtual bool Export( Exporter exporter, Environment environment )
    {
      return this.RendererInternal.Export( exporter, environment );
    }

    /// <summary>
    /// Ends a printed page; true while content is left for another one (within the page's
    /// MaxBreaks when it sets one).
    /// </summary>
    public virtual bool EndRender( Environment environment, ref bool inconclusive )
    {
      m_pageCount++;
      bool more = this.RendererInternal.EndRender( environment, ref inconclusive );

      if( ( this.PageInternal.MaxBreaks >= 0 ) && ( m_pageCount > this.PageInternal.MaxBreaks ) )
        more = false;

      return more;
    }

    public virtual void CleanupRender( Environment environment )
    {
      if( this.RendererInternal != null )
        this.RendererInternal.CleanupRender( environment );

      this.RendererInternal = null;
      this.PageRootElementRendererInternal = null;
      this.PageBordersRendererInternal = null;
    }
  }
}
