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
      : base( layouter )
    {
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

    /// <summary>When set, gives the elements each renderer of the group lays out, in place of Elements.</summary>
    public ElementCollectionExpression ElementsExpression;

    /// <summary>When set, tells each renderer of the group whether it is kept together, in place of KeepTogether.</summary>
    public BooleanExpression KeepTogetherExpression;
  }

  /// <summary>A group that stacks its elements from top to bottom.</summary>
  internal class VerticalGroup : Group
  {
    public VerticalGroup( params Element[] elements )
      : base( Layouters.VerticalLayouter, elements )
    {
    }
  }

  /// <summary>A group that places its elements side by side, from left to right.</summary>
  internal class HorizontalGroup : Group
  {
    public HorizontalGroup( params Element[] elements )
      : base( Layouters.HorizontalLayouter, elements )
    {
    }
  }

  /// <summary>An element that only takes room: the size its limits ask for, with nothing drawn.</summary>
  [DefaultRenderer( typeof( Xceed.Reporting.Paper.Render.SpacerRenderer ) )]
  internal class Spacer : Element
  {
    public Spacer()
    {
    }

    public Spacer( SizeLimits sizeLimits )
    {
      this.SizeLimitOverrides = sizeLimits;
    }
  }
}
