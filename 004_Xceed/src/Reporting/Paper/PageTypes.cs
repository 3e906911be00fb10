using System;
using System.Collections;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper
{
  /// <summary>The pages of a report, each the template of one or more printed pages.</summary>
  internal class PageCollection : CollectionBase
  {
    public PageCollection()
    {
    }

    public PageCollection( Page[] pages )
    {
      if( pages != null )
      {
        foreach( Page page in pages )
          this.Add( page );
      }
    }

    public Page this[ int index ]
    {
      get
      {
        return (Page) this.List[ index ];
      }
    }

    public int Add( Page page )
    {
      return this.List.Add( page );
    }
  }

  /// <summary>The objects that keep the content of a page in step with other pages.</summary>
  internal class SynchronizerCollection : CollectionBase
  {
    public object this[ int index ]
    {
      get
      {
        return this.List[ index ];
      }
    }

    public int Add( object synchronizer )
    {
      return this.List.Add( synchronizer );
    }
  }

  /// <summary>The borders of a page: its headers, footers and background layers.</summary>
  internal class PageBorderCollection : BorderCollection
  {
    /// <summary>A header: printed at the top of every printed page, above the page's content.</summary>
    public int AddVerticalHeader( Element header )
    {
      return this.AddTopBorder( header, 0, true );
    }

    /// <summary>A footer: printed at the bottom of every printed page.</summary>
    public int AddVerticalFooter( Element footer )
    {
      return this.AddBottomBorder( footer, 0, true );
    }

    /// <summary>A layer printed under the whole page (headers and footers included).</summary>
    public int AddBackgroundLayer( Layer layer )
    {
      return this.Add( layer );
    }
  }

  /// <summary>
  /// The borders of a page whose renderers are about to be created (handlers may change them),
  /// or the root renderer built around them (handlers may replace it).
  /// </summary>
  internal class PageBorderRenderersEventArgs : EventArgs
  {
    public PageBorderRenderersEventArgs( PageRenderer pageRenderer, Environment environment )
      : this( pageRenderer, null, environment )
    {
    }

    public PageBorderRenderersEventArgs( PageRenderer pageRenderer, ILayoutableRenderer rootRenderer, Environment environment )
    {
      m_pageRenderer = pageRenderer;
      RootRenderer = rootRenderer;
      m_environment = environment;
      Borders = ( pageRenderer != null ) ? pageRenderer.Page.Borders : null;
    }

    public PageRenderer PageRenderer
    {
      get
      {
        return m_pageRenderer;
      }
    }

    public Environment Environment
    {
      get
      {
        return m_environment;
      }
    }

    public PageBorderCollection Borders;
    public ILayoutableRenderer RootRenderer;

    private PageRenderer m_pageRenderer;
    private Environment m_environment;
  }

  internal delegate void PageBorderRenderersEventHandler( object sender, PageBorderRenderersEventArgs eventArgs );
}
