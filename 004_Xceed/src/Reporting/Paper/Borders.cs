using System.Collections;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// An element laid out with another one, on one of its sides or as a layer under or over it.
  /// </summary>
  internal abstract class Border
  {
    private Element m_element;

    protected Border( Element element )
    {
      m_element = element;
    }

    public Element Element
    {
      get
      {
        return m_element;
      }
    }
  }

  /// <summary>The borders of an element.</summary>
  internal class BorderCollection : CollectionBase
  {
    public BorderCollection()
    {
    }

    public BorderCollection( Border[] borders )
    {
      if( borders != null )
      {
        foreach( Border border in borders )
          this.Add( border );
      }
    }

    public Border this[ int index ]
    {
      get
      {
        return (Border) this.List[ index ];
      }
    }

    public int Add( Border border )
    {
      return this.List.Add( border );
    }

    /// <summary>Places an element above the bordered one, offset from it, across its corners or not.</summary>
    public int AddTopBorder( Element element, double offset, bool spansCorners )
    {
      return this.Add( new TopBorder( element, offset, spansCorners ) );
    }

    public int AddBottomBorder( Element element, double offset, bool spansCorners )
    {
      return this.Add( new BottomBorder( element, offset, spansCorners ) );
    }

    /// <summary>Lays an element under the bordered one, over its whole area (a background).</summary>
    public int AddLayer( Element element )
    {
      return this.Add( new Layer( element ) );
    }
  }

  /// <summary>
  /// A border on one side of an element: it takes room on that side, at the offset from the element;
  /// one that spans the corners runs along the side borders too, else only along the element.
  /// </summary>
  internal abstract class SideBorder : Border
  {
    private readonly double m_offset;
    private readonly bool m_spansCorners;

    protected SideBorder( Element element, double offset, bool spansCorners )
      : base( element )
    {
      m_offset = offset;
      m_spansCorners = spansCorners;
    }

    public double Offset
    {
      get
      {
        return m_offset;
      }
    }

    public bool SpansCorners
    {
      get
      {
        return m_spansCorners;
      }
    }
  }

  internal class TopBorder : SideBorder
  {
    public TopBorder( Element element, double offset, bool spansCorners )
      : base( element, offset, spansCorners )
    {
    }
  }

  internal class BottomBorder : SideBorder
  {
    public BottomBorder( Element element, double offset, bool spansCorners )
      : base( element, offset, spansCorners )
    {
    }
  }

  internal class LeftBorder : SideBorder
  {
    public LeftBorder( Element element, double offset )
      : base( element, offset, false )
    {
    }
  }

  internal class RightBorder : SideBorder
  {
    public RightBorder( Element element, double offset )
      : base( element, offset, false )
    {
    }
  }

  /// <summary>
  /// An element laid over the whole area of the bordered one: under it (a background, the default)
  /// or over it.
  /// </summary>
  internal class Layer : Border
  {
    private readonly bool m_background;

    public Layer( Element element )
      : this( element, true )
    {
    }

    public Layer( Element element, bool background )
      : base( element )
    {
      m_background = background;
    }

    public bool Background
    {
      get
      {
        return m_background;
      }
    }
  }

  /// <summary>An element that paints its whole area with one color; it asks for no room of its own.</summary>
  [DefaultRenderer( typeof( Xceed.Reporting.Paper.Render.FillRenderer ) )]
  internal class Fill : Element
  {
    private readonly System.Drawing.Color m_color;

    public Fill( System.Drawing.Color color )
    {
      m_color = color;
      this.Weight = 0;
    }

    public System.Drawing.Color Color
    {
      get
      {
        return m_color;
      }
    }
  }

  /// <summary>
  /// The steps an element's edges snap to on one axis (columns of a table, for instance), in
  /// page units.
  /// </summary>
  internal class StepRuleCollection : CollectionBase
  {
    public double this[ int index ]
    {
      get
      {
        return (double) this.List[ index ];
      }
    }

    public int Add( double step )
    {
      return this.List.Add( step );
    }
  }
}
