using System;
using System.Collections;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// Lays out a layoutable in two passes: first it asks for its size limits within constraints
  /// (and posts them to the layoutable's results), then it gives it bounds (and posts those).
  /// A group's layouter does the same for the group's children.
  /// </summary>
  internal abstract class Layouter
  {
    /// <summary>Asks the layoutable for its size limits and posts them; returns the posted limits.</summary>
    public abstract SizeLimits AskSizeLimits( ILayoutable layoutable, SizeLimits constraints, LayoutableCollection parentList, object context );

    /// <summary>Gives the layoutable its bounds and posts them; returns whether it fit in them.</summary>
    public abstract bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context );

    /// <summary>
    /// The length the limits give on one axis: the preferred length when asked for and within the
    /// limits, otherwise the smallest; never above the largest. Lengths not set count as 0.
    /// </summary>
    protected static double Length( double minimum, double maximum, double preferred, bool usePreferred )
    {
      double length = double.IsNaN( minimum ) ? 0 : minimum;

      if( usePreferred && !double.IsNaN( preferred ) && ( preferred > length ) )
        length = preferred;

      if( !double.IsNaN( maximum ) && ( length > maximum ) )
        length = maximum;

      return length;
    }

    protected static double Height( ILayoutable layoutable )
    {
      SizeLimits limits = layoutable.Results.SizeLimits;
      return Length( limits.MinSize.Height, limits.MaxSize.Height, limits.DefaultSize.Height, layoutable.Area.UseDefaultHeight );
    }

    protected static double Width( ILayoutable layoutable )
    {
      SizeLimits limits = layoutable.Results.SizeLimits;
      return Length( limits.MinSize.Width, limits.MaxSize.Width, limits.DefaultSize.Width, layoutable.Area.UseDefaultWidth );
    }

    /// <summary>The values set in the area's overrides replace those of the limits.</summary>
    protected static void ApplyOverrides( SizeLimits limits, SizeLimits overrides )
    {
      if( overrides == null )
        return;

      limits.MinSize.Width = Override( limits.MinSize.Width, overrides.MinSize.Width );
      limits.MinSize.Height = Override( limits.MinSize.Height, overrides.MinSize.Height );
      limits.MaxSize.Width = Override( limits.MaxSize.Width, overrides.MaxSize.Width );
      limits.MaxSize.Height = Override( limits.MaxSize.Height, overrides.MaxSize.Height );
      limits.DefaultSize.Width = Override( limits.DefaultSize.Width, overrides.DefaultSize.Width );
      limits.DefaultSize.Height = Override( limits.DefaultSize.Height, overrides.DefaultSize.Height );
    }

    /// <summary>A height raised to the least height set on the area, and (when asked) lowered to its greatest.</summary>
    protected static double OverrideHeight( Area area, double height, bool applyMaximum )
    {
      SizeLimits overrides = area.SizeLimitOverrides;
      if( overrides == null )
        return height;

      if( !double.IsNaN( overrides.MinSize.Height ) )
        height = Math.Max( height, overrides.MinSize.Height );

      if( applyMaximum && !double.IsNaN( overrides.MaxSize.Height ) )
        height = Math.Min( height, overrides.MaxSize.Height );

      return height;
    }

    private static double Override( double value, double overrideValue )
    {
      return double.IsNaN( overrideValue ) ? value : overrideValue;
    }

    /// <summary>Posts bounds to the layoutable's results, checking them against its posted limits.</summary>
    protected static bool PostBounds( ILayoutable layoutable, RectangleD bounds, double usedWidth, double usedHeight, LayoutableCollection parentList, object context )
    {
      SizeD neededSpace = new SizeD(
        Math.Max( 0, usedWidth - bounds.Width ),
        Math.Max( 0, usedHeight - bounds.Height ) );
      bool fit = ( neededSpace.Width == 0 ) && ( neededSpace.Height == 0 );

      layoutable.Results.PostLayoutResults( layoutable, bounds, fit, neededSpace, parentList, context );
      return layoutable.Results.Fit;
    }
  }

  /// <summary>The layouters the areas start with.</summary>
  internal static class Layouters
  {
    /// <summary>Lays out a single area from its own size limits.</summary>
    public static readonly Layouter AreaLayouter = new AreaLayouter();

    /// <summary>Stacks a group's children from top to bottom, cutting off those that don't fit.</summary>
    public static readonly Layouter VerticalLayouter = new VerticalLayouter();

    /// <summary>Places a group's children side by side, cutting off those past the width.</summary>
    public static readonly Layouter HorizontalLayouter = new HorizontalLayouter();

    /// <summary>Lays a group's children over each other, each on the whole group.</summary>
    public static readonly Layouter LayeredLayouter = new LayeredLayouter();
  }

  internal class AreaLayouter : Layouter
  {
    public override SizeLimits AskSizeLimits( ILayoutable layoutable, SizeLimits constraints, LayoutableCollection parentList, object context )
    {
      SizeLimits limits = new SizeLimits();
      layoutable.GetMinMax( limits, constraints, parentList, context );
      ApplyOverrides( limits, layoutable.Area.SizeLimitOverrides );

      SizeD neededSpace;
      bool fit = limits.DoesFit( constraints, out neededSpace );

      layoutable.Results.PostSizeLimitsResults( layoutable, limits, fit, constraints, LayoutResultsEventArgs.AxesOf( neededSpace ),
        neededSpace, false, parentList, context );
      return layoutable.Results.SizeLimits;
    }

    public override bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context )
    {
      return PostBounds( layoutable, bounds, Width( layoutable ), Height( layoutable ), parentList, context );
    }
  }

  /// <summary>
  /// Stacks the children of a GroupArea (after its header, before its footer) with the group's
  /// vertical spacing. A child that would pass the height of the constraints is the cut-off
  /// point: it and the children after it are cut off (they go on the next page). A group kept
  /// together does not fit when any child is cut off.
  /// </summary>
  internal class VerticalLayouter : Layouter
  {
    public override SizeLimits AskSizeLimits( ILayoutable layoutable, SizeLimits constraints, LayoutableCollection parentList, object context )
    {
      GroupArea area = layoutable.Area as GroupArea;
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( area == null ) || ( results == null ) )
        return Layouters.AreaLayouter.AskSizeLimits( layoutable, constraints, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      double available = constraints.MaxSize.Height;
      double used = 0;
      double minWidth = 0;

      if( area.Header != null )
        used += AskChild( area.Header, constraints, available - used, childParents, context, ref minWidth ) + area.HeaderVerticalSpacing;

      if( area.Footer != null )
        used += AskChild( area.Footer, constraints, available - used, childParents, context, ref minWidth ) + area.FooterVerticalSpacing;

      ArrayList kept = new ArrayList();
      ILayoutable cutoff = null;
      SizeD neededSpace = new SizeD( 0, 0 );
      IList children = ( area.Layoutables != null ) ? area.Layoutables : new ArrayList();
      int index = 0;

      for( ; index < children.Count; index++ )
      {
        ILayoutable child = (ILayoutable) children[ index ];

        if( ( area.MaxPrimaryAxisItems >= 0 ) && ( kept.Count >= area.MaxPrimaryAxisItems ) )
        {
          cutoff = child;
          break;
        }

        double spacing = ( kept.Count > 0 ) ? area.VerticalSpacing[ kept.Count - 1 ] : 0;
        double childWidth = 0;
        double height = AskChild( child, constraints, available - used - spacing, childParents, context, ref childWidth );

        if( !double.IsNaN( available ) && ( used + spacing + height > available ) )
        {
          cutoff = child;
          neededSpace.Height = used + spacing + height - available;
          break;
        }

        used += spacing + height;
        minWidth = Math.Max( minWidth, childWidth );
        kept.Add( child );
      }

      results.CutOffLayoutables.Clear();

      for( ; index < children.Count; index++ )
      {
        ILayoutable child = (ILayoutable) children[ index ];
        results.CutOffLayoutables.Add( child );
        child.Results.TriggerCutOff( child, LayoutPhase.AskSizeLimits, childParents, context );
      }

      results.Layoutables = kept;

      // A group with all its children laid out is at least as high as its least height.
      if( cutoff == null )
        used = OverrideHeight( area, used, false );

      SizeLimits cumulative = new SizeLimits( minWidth, used, constraints.MaxSize.Width, double.NaN, double.NaN, used );
      results.PostChildrenMinMaxResults( layoutable, false, false, cutoff, neededSpace, area.KeepTogether, kept.Count == 0,
        cumulative, constraints, null, parentList, context );

      // A group kept together that lost children is cut off whole; so is one where not even
      // the first child found room.
      bool fit = true;

      if( results.CutoffLayoutable != null )
      {
        if( results.KeepTogether || ( kept.Count == 0 ) )
        {
          fit = false;
          results.TriggerAllChildrenCutOff( layoutable, LayoutPhase.AskSizeLimits, parentList, context );
        }
      }

      // A group that does not fit asks for more than the space available, so that its parent
      // cuts it off whole.
      if( !fit )
      {
        double needed = Math.Max( results.NeededSpace.Height, 1 );
        results.NeededSpace = new SizeD( 0, needed );

        if( !double.IsNaN( available ) )
          results.CumulativeMinMax.MinSize.Height = available + needed;
      }

      results.PostSizeLimitsResults( layoutable, results.CumulativeMinMax, fit, constraints, Axis.Vertical,
        results.NeededSpace, false, parentList, context );
      return results.SizeLimits;
    }

    private static double AskChild( ILayoutable child, SizeLimits constraints, double availableHeight, LayoutableCollection parents, object context, ref double minWidth )
    {
      SizeLimits childConstraints = new SizeLimits( 0, 0, constraints.MaxSize.Width, availableHeight, double.NaN, double.NaN );
      child.Area.Layouter.AskSizeLimits( child, childConstraints, parents, context );
      minWidth = Math.Max( minWidth, Length( child.Results.SizeLimits.MinSize.Width, double.NaN, double.NaN, false ) );
      return Height( child );
    }

    public override bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context )
    {
      GroupArea area = layoutable.Area as GroupArea;
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( area == null ) || ( results == null ) )
        return Layouters.AreaLayouter.AssignBounds( layoutable, bounds, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      double y = bounds.Y;

      if( area.Header != null )
        y = AssignChild( area.Header, bounds, y, childParents, context ) + area.HeaderVerticalSpacing;

      IList children = results.Layoutables;

      for( int i = 0; ( children != null ) && ( i < children.Count ); i++ )
      {
        if( i > 0 )
          y += area.VerticalSpacing[ i - 1 ];

        y = AssignChild( (ILayoutable) children[ i ], bounds, y, childParents, context );
      }

      if( area.Footer != null )
        y = AssignChild( area.Footer, bounds, y + area.FooterVerticalSpacing, childParents, context );

      return PostBounds( layoutable, bounds, bounds.Width, y - bounds.Y, parentList, context );
    }

    private static double AssignChild( ILayoutable child, RectangleD bounds, double y, LayoutableCollection parents, object context )
    {
      double height = Height( child );
      child.Area.Layouter.AssignBounds( child, new RectangleD( bounds.X, y, bounds.Width, height ), parents, context );
      return y + height;
    }
  }

  /// <summary>
  /// Lays the children of a GroupArea over each other: each is asked within the group's
  /// constraints and receives the group's whole bounds.
  /// </summary>
  internal class LayeredLayouter : Layouter
  {
    public override SizeLimits AskSizeLimits( ILayoutable layoutable, SizeLimits constraints, LayoutableCollection parentList, object context )
    {
      GroupArea area = layoutable.Area as GroupArea;
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( area == null ) || ( results == null ) )
        return Layouters.AreaLayouter.AskSizeLimits( layoutable, constraints, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      SizeLimits cumulative = new SizeLimits();
      ArrayList kept = new ArrayList();

      if( area.Layoutables != null )
      {
        foreach( ILayoutable child in area.Layoutables )
        {
          cumulative.Add( child.Area.Layouter.AskSizeLimits( child, constraints, childParents, context ) );
          kept.Add( child );
        }
      }

      results.Layoutables = kept;

      SizeD neededSpace;
      bool fit = cumulative.DoesFit( constraints, out neededSpace );

      results.PostChildrenMinMaxResults( layoutable, false, false, null, neededSpace, area.KeepTogether, kept.Count == 0,
        cumulative, constraints, null, parentList, context );
      results.PostSizeLimitsResults( layoutable, results.CumulativeMinMax, fit, constraints, LayoutResultsEventArgs.AxesOf( neededSpace ),
        results.NeededSpace, false, parentList, context );
      return results.SizeLimits;
    }

    public override bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context )
    {
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( results == null ) || !( layoutable.Area is GroupArea ) )
        return Layouters.AreaLayouter.AssignBounds( layoutable, bounds, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      double width = 0;
      double height = 0;

      foreach( ILayoutable child in results.Layoutables )
      {
        child.Area.Layouter.AssignBounds( child, bounds, childParents, context );
        width = Math.Max( width, Width( child ) );
        height = Math.Max( height, Height( child ) );
      }

      return PostBounds( layoutable, bounds, width, height, parentList, context );
    }
  }

  /// <summary>
  /// Places the children of a GroupArea side by side with the group's horizontal spacing. A
  /// child asks for its width (its preferred width when it has one); the children whose width is
  /// not fixed share what is left of the width equally. A child that would pass the width of the
  /// constraints is cut off with the children after it. The group is as high as its highest child.
  /// </summary>
  internal class HorizontalLayouter : Layouter
  {
    public override SizeLimits AskSizeLimits( ILayoutable layoutable, SizeLimits constraints, LayoutableCollection parentList, object context )
    {
      GroupArea area = layoutable.Area as GroupArea;
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( area == null ) || ( results == null ) )
        return Layouters.AreaLayouter.AskSizeLimits( layoutable, constraints, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      double available = constraints.MaxSize.Width;
      double used = 0;
      double height = 0;
      ArrayList kept = new ArrayList();
      ILayoutable cutoff = null;
      SizeD neededSpace = new SizeD( 0, 0 );
      IList children = ( area.Layoutables != null ) ? area.Layoutables : new ArrayList();
      int index = 0;

      results.CutOffLayoutables.Clear();

      for( ; index < children.Count; index++ )
      {
        ILayoutable child = (ILayoutable) children[ index ];
        double spacing = ( kept.Count > 0 ) ? area.HorizontalSpacing[ kept.Count - 1 ] : 0;
        SizeLimits childConstraints = new SizeLimits( 0, 0, available - used - spacing, constraints.MaxSize.Height, double.NaN, double.NaN );

        child.Area.Layouter.AskSizeLimits( child, childConstraints, childParents, context );
        double width = Length( child.Results.SizeLimits.MinSize.Width, double.NaN, double.NaN, false );

        if( !double.IsNaN( available ) && ( used + spacing + width > available ) )
        {
          cutoff = child;
          neededSpace.Width = used + spacing + width - available;
          break;
        }

        used += spacing + width;
        height = Math.Max( height, Height( child ) );
        kept.Add( child );
      }

      for( ; index < children.Count; index++ )
      {
        ILayoutable child = (ILayoutable) children[ index ];
        results.CutOffLayoutables.Add( child );
        child.Results.TriggerCutOff( child, LayoutPhase.AskSizeLimits, childParents, context );
      }

      results.Layoutables = kept;

      // The heights set on the group itself bound the height of its row.
      height = OverrideHeight( area, height, true );

      SizeLimits cumulative = new SizeLimits( used, height, double.NaN, double.NaN, available, height );
      results.PostChildrenMinMaxResults( layoutable, false, false, cutoff, neededSpace, area.KeepTogether, kept.Count == 0,
        cumulative, constraints, null, parentList, context );

      bool fit = ( results.CutoffLayoutable == null ) || !( results.KeepTogether || ( kept.Count == 0 ) );

      results.PostSizeLimitsResults( layoutable, results.CumulativeMinMax, fit, constraints, Axis.Horizontal,
        results.NeededSpace, false, parentList, context );
      return results.SizeLimits;
    }

    public override bool AssignBounds( ILayoutable layoutable, RectangleD bounds, LayoutableCollection parentList, object context )
    {
      GroupArea area = layoutable.Area as GroupArea;
      GroupAreaResults results = layoutable.Results as GroupAreaResults;

      if( ( area == null ) || ( results == null ) )
        return Layouters.AreaLayouter.AssignBounds( layoutable, bounds, parentList, context );

      LayoutableCollection childParents = new LayoutableCollection( parentList, layoutable );
      IList children = results.Layoutables;

      // The width left after the fixed-width children and the spacing is shared by the others.
      double fixedWidth = 0;
      int flexible = 0;

      for( int i = 0; i < children.Count; i++ )
      {
        ILayoutable child = (ILayoutable) children[ i ];
        SizeLimits limits = child.Results.SizeLimits;

        if( i > 0 )
          fixedWidth += area.HorizontalSpacing[ i - 1 ];

        if( !double.IsNaN( limits.FixedWidth ) )
          fixedWidth += limits.FixedWidth;
        else
          flexible++;
      }

      double share = ( flexible > 0 ) ? Math.Max( 0, bounds.Width - fixedWidth ) / flexible : 0;
      double x = bounds.X;

      for( int i = 0; i < children.Count; i++ )
      {
        ILayoutable child = (ILayoutable) children[ i ];
        SizeLimits limits = child.Results.SizeLimits;

        if( i > 0 )
          x += area.HorizontalSpacing[ i - 1 ];

        double width = !double.IsNaN( limits.FixedWidth ) ? limits.FixedWidth : Math.Max( share, Length( limits.MinSize.Width, double.NaN, double.NaN, false ) );
        child.Area.Layouter.AssignBounds( child, new RectangleD( x, bounds.Y, width, bounds.Height ), childParents, context );
        x += width;
      }

      return PostBounds( layoutable, bounds, x - bounds.X, bounds.Height, parentList, context );
    }
  }
}
