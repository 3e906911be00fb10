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
