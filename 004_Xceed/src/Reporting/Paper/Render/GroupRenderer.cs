using System;
using System.Collections;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Renders a Group: it creates the renderers of the group's elements, lays them out as the
  /// children of its GroupArea, and passes each render stage on to them.
  /// </summary>
  internal class GroupRenderer : ElementRenderer
  {
    private readonly ArrayList m_childRenderers = new ArrayList();

    // The children visible on the current page: the ones laid out.
    private readonly ArrayList m_visibleRenderers = new ArrayList();

    public GroupRenderer( Element element )
      : base( element )
    {
    }

    protected Group Group
    {
      get
      {
        return (Group) this.Element;
      }
    }

    public IList ChildRenderers
    {
      get
      {
        return m_childRenderers;
      }
    }

    /// <summary>
    /// The renderer of an element: the one the element's handlers supply, else one of the
    /// element's renderer type (or its default renderer); it is registered in the environment.
    /// </summary>
    public static ElementRenderer CreateRenderer( Element element, Environment environment )
    {
      ElementRenderer renderer = element.TriggerCreatingElementRenderer( environment );

      if( renderer == null )
      {
        Type rendererType = element.RendererType ?? DefaultRendererAttribute.GetRendererType( element.GetType() );
        if( rendererType == null )
          throw new InvalidOperationException( "No renderer for the element type " + element.GetType().Name + "." );

        renderer = (ElementRenderer) Activator.CreateInstance( rendererType, new object[] { element } );
      }

      renderer = element.TriggerElementRendererCreated( renderer, environment );
      environment.RendererDictionary[ element ] = renderer;

      // The expressions scheduled on creation (the borders, by default) take their value now.
      renderer.EvaluateExpressions( ExpressionSchedule.OnCreation, environment );

      // An element with borders is laid out and rendered with them.
      if( ( renderer.Borders != null ) && ( renderer.Borders.Count > 0 ) )
        return new BorderLayoutRenderer( renderer, renderer.Borders );

      return renderer;
    }

    public override Area CreateArea( Environment e )
    {
      GroupArea area = new GroupArea( this.Layouter, m_visibleRenderers );
      area.KeepTogether = ( this.Group.KeepTogetherExpression != null )
        ? this.Group.KeepTogetherExpression.EvaluateBoolean( this, e )
        : this.Group.KeepTogether;
      area.Spacing = this.Group.Spacing;
      return area;
    }

    public override AreaResults CreateAreaResults( Area area, Environment e )
    {
      return new GroupAreaResults();
    }

    /// <summary>Creates and sets up the renderers of the visible elements, then the group's area.</summary>
    public override bool SetupRender( Environment environment )
    {
      m_childRenderers.Clear();
      this.CreateChildRenderers( environment );

      return base.SetupRender( environment );
    }

    /// <summary>
    /// Creates and sets up the renderers of the group's elements (those its ElementsExpression
    /// gives, when it has one); those that set up are laid out.
    /// </summary>
    protected virtual void CreateChildRenderers( Environment environment )
    {
      ElementCollection elements = ( this.Group.ElementsExpression != null )
        ? this.Group.ElementsExpression.EvaluateElementCollection( this, environment )
        : this.Group.Elements;

      if( elements == null )
        return;

      foreach( Element element in elements )
      {
        ElementRenderer renderer = CreateRenderer( element, environment );
        if( renderer.SetupRender( environment ) )
          m_childRenderers.Add( renderer );
      }
    }

    public override bool PrepareRender( Environment environment )
    {
      bool visible = base.PrepareRender( environment );

      m_visibleRenderers.Clear();
      foreach( ElementRenderer renderer in m_childRenderers )
      {
        if( renderer.PrepareRender( environment ) )
          m_visibleRenderers.Add( renderer );
      }

      return visible;
    }

    /// <summary>Renders the children laid out on this page.</summary>
    public override bool Render( Environment environment )
    {
      bool rendered = false;

      foreach( ILayoutable child in ( (GroupAreaResults) this.Results ).Layoutables )
      {
        ElementRenderer renderer = child as ElementRenderer;
        if( renderer != null )
          rendered |= renderer.Render( environment );
      }

      return rendered;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      base.Export( exporter, environment );
      bool exported = false;

      foreach( ILayoutable child in ( (GroupAreaResults) this.Results ).Layoutables )
      {
        ElementRenderer renderer = child as ElementRenderer;
        if( renderer != null )
          exported |= renderer.Export( exporter, environment );
      }

      return exported;
    }

    /// <summary>
    /// After a printed page: the children rendered on it that have nothing left are dropped, so
    /// the next page starts with the first child that was cut off (or only partly rendered).
    /// True while children are left.
    /// </summary>
    public override bool EndRender( Environment environment, ref bool inconclusive )
    {
      // The hidden children before the last one laid out (all of them, when every child is
      // hidden) are passed: they are not waited for on the next page.
      int lastLaidOut = -1;
      foreach( ILayoutable child in ( (GroupAreaResults) this.Results ).Layoutables )
        lastLaidOut = Math.Max( lastLaidOut, m_childRenderers.IndexOf( child ) );

      for( int i = m_childRenderers.Count - 1; i >= 0; i-- )
      {
        if( !m_visibleRenderers.Contains( m_childRenderers[ i ] ) && ( ( i < lastLaidOut ) || ( m_visibleRenderers.Count == 0 ) ) )
          m_childRenderers.RemoveAt( i );
      }

      foreach( ILayoutable child in ( (GroupAreaResults) this.Results ).Layoutables )
      {
        ElementRenderer renderer = child as ElementRenderer;
        bool childInconclusive = false;

        // A child repeated with its container stays for the next page.
        if( ( renderer != null ) && !renderer.EndRender( environment, ref childInconclusive ) && !IsRepeating( renderer ) )
          m_childRenderers.Remove( renderer );
      }

      // Only repeated children left: the group is done (they stay, for a container that goes on).
      foreach( ElementRenderer renderer in m_childRenderers )
      {
        if( !IsRepeating( renderer ) )
          return true;
      }

      return false;
    }

    /// <summary>
    /// Whether a renderer only repeats with its container (on each page the container goes on to):
    /// its element repeats with another, or all it holds does.
    /// </summary>
    internal static bool IsRepeating( ElementRenderer renderer )
    {
      if( renderer.RepeatWithElement != null )
        return true;

      BorderLayoutRenderer bordered = renderer as BorderLayoutRenderer;
      if( bordered != null )
        return IsRepeating( bordered.MainRenderer );

      GroupRenderer group = renderer as GroupRenderer;
      if( ( group == null ) || ( group.m_childRenderers.Count == 0 ) )
        return false;

      foreach( ElementRenderer child in group.m_childRenderers )
      {
        if( !IsRepeating( child ) )
          return false;
      }

      return true;
    }

    public override void CleanupRender( Environment environment )
    {
      foreach( ElementRenderer renderer in m_childRenderers )
        renderer.CleanupRender( environment );

      m_childRenderers.Clear();
      m_visibleRenderers.Clear();
      base.CleanupRender( environment );
    }
  }

  /// <summary>Renders a Spacer: its size limits take part in the layout; nothing is drawn.</summary>
  internal class SpacerRenderer : ElementRenderer
  {
    public SpacerRenderer( Element element )
      : base( element )
    {
    }

    public override bool Render( Environment environment )
    {
      return true;
    }
  }
}
