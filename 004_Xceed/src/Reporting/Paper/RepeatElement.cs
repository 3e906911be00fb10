using System;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// An element repeated as long as its loop goes on: one copy of its element (or of the element
  /// its ElementExpression gives for that turn) per turn, stacked from top to bottom. The copies
  /// are set up during their turn, so the expressions they evaluate on setup see the loop there.
  /// </summary>
  [DefaultRenderer( typeof( RepeatElementRenderer ) )]
  internal class RepeatElement : Group
  {
    private readonly ForExpression m_forExpression;
    private readonly Element m_element;

    public RepeatElement( ForExpression forExpression )
      : this( forExpression, null )
    {
    }

    public RepeatElement( ForExpression forExpression, Element element )
      : base( Layouters.VerticalLayouter )
    {
      if( forExpression == null )
        throw new ArgumentNullException( "forExpression" );

      m_forExpression = forExpression;
      m_element = element;
    }

    public ForExpression ForExpression
    {
      get
      {
        return m_forExpression;
      }
    }

    public Element Element
    {
      get
      {
        return m_element;
      }
    }

    /// <summary>When set, gives the element repeated on each turn, in place of Element (none: the turn is skipped).</summary>
    public ElementExpression ElementExpression;
  }
}

namespace Xceed.Reporting.Paper.Render
{
  /// <summary>Renders a RepeatElement: runs its loop and creates and sets up a renderer per turn.</summary>
  internal class RepeatElementRenderer : GroupRenderer
  {
    public RepeatElementRenderer( Element element )
      : base( element )
    {
    }

    protected RepeatElement RepeatElement
    {
      get
      {
        return (RepeatElement) this.Element;
      }
    }

    protected override void CreateChildRenderers( Environment environment )
    {
      RepeatElement repeat = this.RepeatElement;
      ForExpression loop = repeat.ForExpression;

      loop.EvaluateInitializer( this, environment );

      while( loop.EvaluateCondition( this, environment ) )
      {
        Element element = ( repeat.ElementExpression != null )
          ? repeat.ElementExpression.EvaluateElement( this, environment )
          : repeat.Element;

        if( element != null )
        {
          ElementRenderer renderer = CreateRenderer( element, environment );
          if( renderer.SetupRender( environment ) )
            this.ChildRenderers.Add( renderer );
        }

        loop.EvaluateIterator( this, environment );
      }
    }
  }
}
