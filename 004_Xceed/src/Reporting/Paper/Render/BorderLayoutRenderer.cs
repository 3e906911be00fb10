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

    // A single top or bottom border is the area's header or footer: its room is kept before the
    // element is laid out (a page's header and footer are on every page).
    private ElementRenderer m_header;
    private ElementRenderer m_footer;
    private double m_headerOffset;
    private double m_footerOffset;

    public BorderLayoutRenderer( ElementRenderer main, BorderCollection borders )
      : base( new Group( new BorderLayouter() ) )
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
      ArrayList top = new ArrayList();
      ArrayList left = new ArrayList();
      ArrayList right = new ArrayList();
      ArrayList bottom = new ArrayList();
      ArrayList all = new ArrayList();
      m_layers.Clear();
      m_header = null;
      m_footer = null;

      foreach( Border border in m_borders )
      {
        ElementRenderer renderer = CreateRenderer( border.Element, environment );
        if( !renderer.SetupRender( environment ) )
          continue;

        all.Add( renderer );

        if( border is Layer )
          m_layers.Add( new DictionaryEntry( renderer, ( (Layer) border ).Background ) );
        else if( border is TopBorder )
          top.Add( new DictionaryEntry( renderer, ( (SideBorder) border ).Offset ) );
        else if( border is BottomBorder )
          bottom.Add( new DictionaryEntry( renderer, ( (SideBorder) border ).Offset ) );
        else if( border is LeftBorder )
          left.Add( renderer );
        else if( border is RightBorder )
          right.Add( renderer );
      }

      m_main.BorderRootRenderer = new BorderRootRenderer( m_main, all );

      if( top.Count == 1 )
      {
        m_header = (ElementRenderer) ( (DictionaryEntry) top[ 0 ] ).Key;
        m_headerOffset = (double) ( (DictionaryEntry) top[ 0 ] ).Value;
      }
      else
      {
        foreach( DictionaryEntry entry in top )
          this.ChildRenderers.Add( entry.Key );
      }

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

      if( bottom.Count == 1 )
      {
        m_footer = (ElementRenderer) ( (DictionaryEntry) bottom[ 0 ] ).Key;
        m_footerOffset = (double) ( (DictionaryEntry) bottom[ 0 ] ).Value;
      }
      else
      {
        foreach( DictionaryEntry entry in bottom )
          this.ChildRenderers.Add( entry.Key );
      }
    }

    public override Area CreateArea( Environment e )
    {
      GroupArea area = (GroupArea) base.CreateArea( e );
      area.Header = m_header;
      area.Footer = m_footer;
      area.HeaderVerticalSpacing = (float) m_headerOffset;
      area.FooterVerticalSpacing = (float) m_footerOffset;
      return area;
    }

    public override bool PrepareRender( Environment environment )
    {
      bool visible = base.PrepareRender( environment );

      if( m_header != null )
        m_header.PrepareRender( environment );

      if( m_footer != null )
        m_footer.PrepareRender( environment );

      foreach( DictionaryEntry layer in m_layers )
        ( (ElementRenderer) layer.Key ).PrepareRender( environment );

      return visible && m_main.BorderRootRenderer.Visible;
    }

    public override bool Render( Environment environment )
    {
      this.RenderLayers( environment, null, true );
      bool rendered = base.Render( environment );

      if( m_header != null )
        rendered |= m_header.Render( environment );

      if( m_footer != null )
        rendered |= m_footer.Render( environment );

      this.RenderLayers( environment, null, false );
      return rendered;
    }

    public override bool Export( Exporter exporter, Environment environment )
    {
      this.RenderLayers( environment, exporter, true );

      if( m_header != null )
        m_header.Export( exporter, environment );

      bool exported = base.Export( exporter, environment );

      if( m_footer != null )
        m_footer.Export( exporter, environment );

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

      if( m_header != null )
        m_header.CleanupRender( environment );

      if( m_footer != null )
        m_footer.CleanupRender( environment );

      if( m_middle != m_main )
        m_main.CleanupRender( environment );

      base.CleanupRender( environment );
    }

    /// <summary>
    /// Stacks the element between its top and bottom borders; when the element is given more
    /// height than it takes (a page), the bottom borders go to the bottom of it.
    /// </summary>
    private class BorderLayouter : VerticalLayouter
    {
      public override bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context )
      {
        bool fit = base.AssignBounds( layoutable, bounds, parentList, context );

        GroupArea area = layoutable.Area as GroupArea;
        ILayoutable footer = ( area != null ) ? area.Footer : null;
        if( footer == null )
          return fit;

        double height = Height( footer );
        double y = bounds.Bottom - height;

        if( footer.Results.Bounds.Y < y )
          footer.Area.Layouter.AssignBounds( footer, new RectangleD( bounds.X, y, bounds.Width, height ), new LayoutableCollection( parentList, layoutable ), context );

        return fit;
      }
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
