using System.Collections;

namespace Xceed.Reporting.Paper
{
  /// <summary>The elements of a group, in their layout order.</summary>
  internal class ElementCollection : CollectionBase
  {
    public ElementCollection()
    {
    }

    public ElementCollection( Element[] elements )
    {
      if( elements != null )
      {
        foreach( Element element in elements )
          this.Add( element );
      }
    }

    public Element this[ int index ]
    {
      get
      {
        return (Element) this.List[ index ];
      }
    }

    public int Add( Element element )
    {
      return this.List.Add( element );
    }

    public bool Contains( Element element )
    {
      return this.List.Contains( element );
    }
  }

  /// <summary>
  /// An element made of other elements, laid out by the group's layouter (stacked from top to
  /// bottom unless another is given). A group kept together is moved whole to the next page
  /// rather than split.
  /// </summary>
  [DefaultRenderer( typeof( Xceed.Reporting.Paper.Render.GroupRenderer ) )]
  internal class Group : Element
  {
    private readonly ElementCollection m_elements;

    public Group()
      : this( Layouters.VerticalLayouter )
    {
    }

    public Group( Layouter layouter, params Element[] elements )
    {
      this.Layouter = layouter;
      m_elements = new ElementCollection( elements );
    }

    public ElementCollection Elements
    {
      get
      {
        return m_elements;
      }
    }

    public bool KeepTogether;
    public SpacingList Spacing = 0;
  }
}
