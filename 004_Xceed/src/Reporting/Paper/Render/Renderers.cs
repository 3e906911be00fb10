using System;
using System.Collections;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// The state shared by the renderers of one report while it is rendered: which renderer draws
  /// which element, and the renderers cut off the current page (they go on the next one).
  /// </summary>
  internal class Environment
  {
    private RendererDictionary m_rendererDictionary;
    private readonly ArrayList m_cutOffRenderers = new ArrayList();

    /// <summary>The surface the page is drawn on while it is printed or previewed; null while exporting.</summary>
    public System.Drawing.Graphics Graphics;

    /// <summary>The part of the printed page the content is laid out in (inside the margins).</summary>
    public RectangleD PageBounds;

    public ReportRenderer ReportRenderer;
    public PageRenderer PageRenderer;

    /// <summary>Set to stop the report: no page is printed after the current one.</summary>
    public bool Canceled;

    public RendererDictionary RendererDictionary
    {
      get
      {
        if( m_rendererDictionary == null )
          m_rendererDictionary = new RendererDictionary( this );

        return m_rendererDictionary;
      }
    }

    public IList CutOffRenderers
    {
      get
      {
        return m_cutOffRenderers;
      }
    }
  }

  /// <summary>The stages every renderer goes through for each page of a report.</summary>
  internal interface IRenderer
  {
    bool SetupRender( Environment environment );
    void ResetRender( Environment environment );
    bool PrepareRender( Environment environment );
    bool Render( Environment environment );
    bool Export( Exporter exporter, Environment environment );
    bool EndRender( Environment environment, ref bool inconclusive );
    void CleanupRender( Environment environment );
  }

  /// <summary>A renderer that takes part in the layout of the page.</summary>
  internal interface ILayoutableRenderer : IRenderer, ILayoutable
  {
  }

  /// <summary>A renderer that other renderers repeat with: it counts down the times it is still rendered.</summary>
  internal interface IRepeatWithRenderer
  {
    int DecrementRenderCount();
  }

  /// <summary>The results each render stage of a renderer reported (null: none yet).</summary>
  internal interface IRendererResults
  {
    BooleanObject SetupRenderResult { get; set; }
    BooleanObject PrepareRenderResult { get; set; }
    BooleanObject RenderResult { get; set; }
    bool ExportResult { get; set; }
    BooleanObject EndRenderResult { get; set; }
    bool EndRenderResultInconclusive { get; set; }
  }

  /// <summary>The notifications a renderer raises before and after each render stage.</summary>
  internal interface IRendererEvents
  {
    event RendererEventHandler SetupRenderInvoked;
    event ResultRendererEventHandler SetupRenderCompleted;
    event RendererEventHandler PrepareRenderInvoked;
    event ResultRendererEventHandler PrepareRenderCompleted;
    event RendererRenderEventHandler RenderInvoked;
    event ResultRendererRenderEventHandler RenderCompleted;
    event RendererEventHandler EndRenderInvoked;
    event ResultResetRendererEventHandler EndRenderCompleted;
    event RendererEventHandler CleanupRenderInvoked;
    event RendererEventHandler CleanupRenderCompleted;
  }

  /// <summary>The renderer of an element that has borders: it owns the renderers of those borders.</summary>
  internal interface IBorderMainRenderer
  {
    Border Border { get; set; }
    IList BorderElementRenderers { get; }
    BorderRootRenderer BorderRootRenderer { get; set; }
    void OnBorderKeepTogetherFailed( GroupAreaResults sender, KeepTogetherEventArgs eventArgs );
  }

  /// <summary>
  /// Holds the renderer of an element together with the renderers of its borders, which are laid
  /// out and shown with it; hiding the element hides them too.
  /// </summary>
  internal class BorderRootRenderer
  {
    private readonly ElementRenderer m_mainRenderer;
    private readonly IList m_borderRenderers;

    public BorderRootRenderer( ElementRenderer mainRenderer, IList borderRenderers )
    {
      m_mainRenderer = mainRenderer;
      m_borderRenderers = borderRenderers;
      Visible = true;
    }

    public ElementRenderer MainRenderer
    {
      get
      {
        return m_mainRenderer;
      }
    }

    public IList BorderRenderers
    {
      get
      {
        return m_borderRenderers;
      }
    }

    public bool Visible;
  }

  #region Render events

  internal class RendererEventArgs : EventArgs
  {
    public RendererEventArgs( Environment environment )
    {
      m_environment = environment;
    }

    public Environment Environment
    {
      get
      {
        return m_environment;
      }
    }

    private Environment m_environment;
  }

  /// <summary>The end of a render stage, with the result it reported.</summary>
  internal class ResultRendererEventArgs : RendererEventArgs
  {
    public ResultRendererEventArgs( Environment environment, bool result )
      : base( environment )
    {
      Result = result;
    }

    public bool Result;
  }

  /// <summary>A drawing stage (render or export), with the exporter when the page is exported.</summary>
  internal class RendererRenderEventArgs : RendererEventArgs
  {
    public RendererRenderEventArgs( Environment environment, Exporter exporter )
      : base( environment )
    {
      m_exporter = exporter;
    }

    public Exporter Exporter
    {
      get
      {
        return m_exporter;
      }
    }

    private Exporter m_exporter;
  }

  internal class ResultRendererRenderEventArgs : RendererRenderEventArgs
  {
    public ResultRendererRenderEventArgs( Environment environment, Exporter exporter, bool result )
      : base( environment, exporter )
    {
      Result = result;
    }

    public bool Result;
  }

  /// <summary>The end of EndRender: its result and whether it was inconclusive (the element goes on).</summary>
  internal class ResultResetRendererEventArgs : ResultRendererEventArgs
  {
    public ResultResetRendererEventArgs( Environment environment, bool result, bool inconclusive )
      : base( environment, result )
    {
      Inconclusive = inconclusive;
    }

    public bool Inconclusive;
  }

  internal delegate void RendererEventHandler( object sender, RendererEventArgs eventArgs );
  internal delegate void ResultRendererEventHandler( object sender, ResultRendererEventArgs eventArgs );
  internal delegate void RendererRenderEventHandler( object sender, RendererRenderEventArgs eventArgs );
  internal delegate void ResultRendererRenderEventHandler( object sender, ResultRendererRenderEventArgs eventArgs );
  internal delegate void ResultResetRendererEventHandler( object sender, ResultResetRendererEventArgs eventArgs );

  #endregion Render events

  /// <summary>
  /// The part of the report engine that the renderers notify while the pages are laid out.
  /// </summary>
  /// <summary>
  /// Goes through the element renderers of a chain of parents (a layout's parent list), from the
  /// nearest parent out; other layoutables of the chain are passed over.
  /// </summary>
  internal class MainElementRendererEnumerator : IEnumerator
  {
    private readonly LayoutableCollection m_parents;
    private int m_index;

    public MainElementRendererEnumerator( LayoutableCollection parents )
    {
      m_parents = parents ?? new LayoutableCollection();
      this.Reset();
    }

    public bool MoveNext()
    {
      while( --m_index >= 0 )
      {
        if( m_parents[ m_index ] is ElementRenderer )
          return true;
      }

      return false;
    }

    public void Reset()
    {
      m_index = m_parents.Count;
    }

    public ElementRenderer CurrentElementRenderer
    {
      get
      {
        return (ElementRenderer) m_parents[ m_index ];
      }
    }

    object IEnumerator.Current
    {
      get
      {
        return this.CurrentElementRenderer;
      }
    }
  }

  internal static class Engine
  {
    /// <summary>Called for each layoutable met on the way to a child; sets found to stop the search.</summary>
    public delegate void FindChildDelegate( ref bool found, ILayoutable current, ILayoutable child, int level, int position, object context );

    /// <summary>
    /// Goes depth first through the renderers laid out in the group (and in its groups), calling
    /// the delegate for each, until the delegate reports it found what it looked for or the child
    /// is reached. Level and position tell where the search stopped; true when it stopped there.
    /// </summary>
    public static bool FindChild( ILayoutable child, GroupRenderer group, FindChildDelegate callback, ref int level, ref int position, object context )
    {
      bool found = false;
      return FindChild( child, group, callback, ref level, ref position, context, ref found );
    }

    private static bool FindChild( ILayoutable child, GroupRenderer group, FindChildDelegate callback, ref int level, ref int position, object context, ref bool found )
    {
      GroupAreaResults results = group.Results as GroupAreaResults;
      if( ( results == null ) || ( results.Layoutables == null ) )
        return false;

      int groupLevel = level;
      position = 0;

      foreach( ILayoutable current in results.Layoutables )
      {
        callback( ref found, current, child, groupLevel, position, context );

        if( found || ( current == child ) )
          return true;

        GroupRenderer childGroup = current as GroupRenderer;
        if( childGroup != null )
        {
          level = groupLevel + 1;
          if( FindChild( child, childGroup, callback, ref level, ref position, context, ref found ) )
            return true;

          level = groupLevel;
        }

        position++;
      }

      return false;
    }

    /// <summary>Creates the renderer of a page (of the page's renderer type, if it names one) and sets it up.</summary>
    public static bool SetupRender( Environment environment, Page page, out PageRenderer renderer )
    {
      renderer = null;
      if( page == null )
        return false;

      renderer = ( page.RendererType != null )
        ? (PageRenderer) Activator.CreateInstance( page.RendererType, new object[] { page } )
        : new PageRenderer( page );

      return renderer.SetupRender( environment );
    }

    public static void ResetRender( Environment environment, PageRenderer renderer )
    {
      renderer.ResetRender( environment );
    }

    public static bool PrepareRender( Environment environment, PageRenderer renderer )
    {
      return renderer.PrepareRender( environment );
    }

    public static bool Render( Environment environment, PageRenderer renderer )
    {
      return renderer.Render( environment );
    }

    public static bool Export( Exporter exporter, Environment environment, PageRenderer renderer )
    {
      return renderer.Export( exporter, environment );
    }

    public static bool EndRender( Environment environment, PageRenderer renderer, ref bool inconclusive )
    {
      return renderer.EndRender( environment, ref inconclusive );
    }

    public static void CleanupRender( Environment environment, PageRenderer renderer )
    {
      renderer.CleanupRender( environment );
    }

    /// <summary>
    /// An element whose limits failed to fit again after its first failure cannot fit in any
    /// page: it is shrunk to the constraints on the failing axes so that the report goes on.
    /// </summary>
    public static void OnInadequateSizeLimitsPosted( ElementRenderer renderer, AreaResults sender, SizeLimitsPostedEventArgs eventArgs )
    {
      if( eventArgs.FailureCount > 1 )
      {
        SizeLimits applied = eventArgs.SizeLimits;
        applied.ForceFit( sender.Constraints, eventArgs.NeededSpaceAxes );
        eventArgs.Fit = applied.DoesFit( sender.Constraints, out eventArgs.NeededSpace );
      }
    }

    /// <summary>A renderer cut off the page is kept to be rendered on the next page.</summary>
    public static void OnCutOffFromPage( ElementRenderer renderer, AreaResults sender, LayoutEventArgs eventArgs )
    {
      Environment environment = eventArgs.Context as Environment;

      if( ( environment != null ) && !environment.CutOffRenderers.Contains( renderer ) )
        environment.CutOffRenderers.Add( renderer );
    }
  }
}
