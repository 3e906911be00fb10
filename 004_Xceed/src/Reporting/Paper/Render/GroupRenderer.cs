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
      return renderer;
    }

    public override Area CreateArea( Environment e )
    {
      GroupArea area = new GroupArea( this.Layouter, m_childRenderers );
      area.KeepTogether = this.Group.KeepTogether;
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

      foreach( Element element in this.Group.Elements )
      {
        ElementRenderer renderer = CreateRenderer( element, environment );
        if( renderer.SetupRender( environment ) )
          m_childRenderers.Add( renderer );
      }

      return base.SetupRender( environment );
    }

    public override bool PrepareRender( Environment environment )
    {
      bool visible = base.PrepareRender( environment );

      foreach( ElementRenderer renderer in m_childRenderers )
        renderer.PrepareRender( environment );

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
      foreach( ILayoutable child in ( (GroupAreaResults) this.Results ).Layoutables )
      {
        ElementRenderer renderer = child as ElementRenderer;
        bool childInconclusive = false;

        if( ( renderer != null ) && !renderer.EndRender( environment, ref childInconclusive ) )
          m_childRenderers.Remove( renderer );
      }

      return m_childRenderers.Count > 0;
    }

    public override void CleanupRender( Environment environment )
    {
      foreach( ElementRenderer renderer in m_childRenderers )
        renderer.CleanupRender( environment );

      m_childRenderers.Clear();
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
