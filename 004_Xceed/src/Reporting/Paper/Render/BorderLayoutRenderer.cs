using System;
using System.Collections;
using System.Drawing;

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>
  /// Lays out and renders an element with its borders: the top borders above it, the bottom ones
  /// below, the left and right ones beside it, and its layers over its whole area (under it or over
  /// it). The borders are printed again on every page the element goes on to; hiding the element
  /// hides them too.
  /// </summary>
  internal class BorderLayoutRenderer : GroupRenderer
  {
    private readonly ElementRenderer m_main;
    private readonly BorderCollection m_borders;
    private readonly ArrayList m_layers = new ArrayList();
    private ElementRenderer m_middle;

    public BorderLayoutRenderer( ElementRenderer main, BorderCollection borders )
      : base( new VerticalGroup() )
    {
      m_main = main;
      m_borders = borders;
    }

    /// <summary>The renderer of the bordered element.</summary>
    public ElementRenderer MainRenderer
    {
      get
      {
        return m_main;
      }
    }

    public override bool SetupRender( Environment environment )
    {
      if( !m_main.SetupRender( environment ) )
        return false;

      return base.SetupRender( environment );
    }

    protected override void CreateChildRenderers( Environment environment )
    {
      ArrayList left = new ArrayList();
      ArrayList right = new ArrayList();
      ArrayList bottom = new ArrayList();
      ArrayList all = new ArrayList();
      m_layers.Clear();

      foreach( Border border in m_borders )
      {
        ElementRenderer renderer = CreateRenderer( border.Element, environment );
        if( !renderer.SetupRender( environment ) )
          continue;

        all.Add( renderer );

        if( border is Layer )
          m_layers.Add( new DictionaryEntry( renderer, ( (Layer) border ).Background ) );
        else if( border is TopBorder )
          this.ChildRenderers.Add( renderer );
        else if( border is BottomBorder )
          bottom.Add( renderer );
        else if( border is LeftBorder )
          left.Add( renderer );
        else if( border is RightBorder )
          right.Add( renderer );
      }

      m_main.BorderRootRenderer = new BorderRootRenderer( m_main, all );

      if( ( left.Count > 0 ) || ( right.Count > 0 ) )
      {
        ArrayList row = new ArrayList( left );
        row.Add( m_main );
        row.AddRange( right );
        m_middle = new SideBySideRenderer( row );
        m_middle.SetupRender( environment );
      }
      else
      {
        m_middle = m_main;
      }

      this.ChildRenderers.Add( m_middle );

      foreach( ElementRenderer renderer in bottom )
        this.ChildRenderers.Add( renderer );
    }

    public override bool PrepareRender( Environment environment )
    {
      bool visible = base.PrepareRender( environment );

      foreach( DictionaryEntry layer in m_layers )
        ( (ElementRenderer) layer.Key ).PrepareRender( environment );

      return visible && m_main.BorderRootRenderer.Visible;
    }

    public override bool Render( Environment environment )
    {
      this.RenderLayers( environment, null, true );
      bool rendered = base.Render( environment );
      this.RenderLayers( environment, null, false );
      return rendered;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      this.RenderLayers( environment, exporter, true );
      bool exported = base.Export( exporter, environment );
      this.RenderLayers( environment, exporter, false );
      return exported;
    }

    /// <summary>Lays the layers out over the area given to the element with its borders, and draws or exports them.</summary>
    private void RenderLayers( Environment environment, Exporter exporter, bool background )
    {
      RectangleD bounds = this.Results.Bounds;

      foreach( DictionaryEntry entry in m_layers )
      {
        if( (bool) entry.Value != background )
          continue;

        ElementRenderer layer = (ElementRenderer) entry.Key;
        SizeLimits constraints = new SizeLimits( 0, 0, bounds.Width, bounds.Height, bounds.Width, bounds.Height );
        layer.Area.Layouter.AskSizeLimits( layer, constraints, null, environment );
        layer.Area.Layouter.AssignBounds( layer, bounds, null, environment );

        if( exporter == null )
          layer.Render( environment );
        else
          layer.Export( exporter, environment );
      }
    }

    /// <summary>
    /// The borders stay for the next page; true while the element goes on to it (it is left
    /// whole for the next page when it was cut off before any of it was laid out).
    /// </summary>
    public override bool EndRender( Environment environment, ref bool inconclusive )
    {
      GroupAreaResults results = this.Results as GroupAreaResults;
      if( ( results == null ) || ( results.Layoutables == null ) || !results.Layoutables.Contains( m_middle ) )
        return true;

      if( m_middle != m_main )
      {
        GroupAreaResults middleResults = m_middle.Results as GroupAreaResults;
        if( ( middleResults == null ) || ( middleResults.Layoutables == null ) || !middleResults.Layoutables.Contains( m_main ) )
          return true;
      }

      return m_main.EndRender( environment, ref inconclusive );
    }

    public override void CleanupRender( Environment environment )
    {
      foreach( DictionaryEntry layer in m_layers )
        ( (ElementRenderer) layer.Key ).CleanupRender( environment );

      m_layers.Clear();

      if( m_middle != m_main )
        m_main.CleanupRender( environment );

      base.CleanupRender( environment );
    }

    /// <summary>Lays renderers already made out side by side (an element between its left and right borders).</summary>
    private class SideBySideRenderer : GroupRenderer
    {
      private readonly IList m_renderers;

      public SideBySideRenderer( IList renderers )
        : base( new HorizontalGroup() )
      {
        m_renderers = renderers;
      }

      protected override void CreateChildRenderers( Environment environment )
      {
        foreach( ElementRenderer renderer in m_renderers )
          this.ChildRenderers.Add( renderer );
      }

      public override bool EndRender( Environment environment, ref bool inconclusive )
      {
        return true;
      }
    }
  }

  /// <summary>Renders a Fill: paints the area it is given with its color.</summary>
  internal class FillRenderer : ElementRenderer
  {
    public FillRenderer( Element element )
      : base( element )
    {
    }

    protected Fill Fill
    {
      get
      {
        return (Fill) this.Element;
      }
    }

    public override bool Render( Environment environment )
    {
      RectangleD bounds = this.Results.Bounds;

      using( SolidBrush brush = new SolidBrush( this.Fill.Color ) )
        environment.Graphics.FillRectangle( brush, (float) bounds.X, (float) bounds.Y, (float) bounds.Width, (float) bounds.Height );

      return true;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      using( SolidBrush brush = new SolidBrush( this.Fill.Color ) )
      {
        exporter.Bounds = this.Results.Bounds;
        exporter.Brush = brush;
        exporter.Color = this.Fill.Color;
        exporter.ExportFill();
      }

      return true;
    }
  }
}
