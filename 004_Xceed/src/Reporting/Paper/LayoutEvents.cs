using System;
using System.Collections;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// Something that takes part in layout: an area to lay out, the results of its layout, and the
  /// size limits it contributes.
  /// </summary>
  internal interface ILayoutable
  {
    void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context );

    Area Area { get; }

    AreaResults Results { get; }
  }

  /// <summary>
  /// A list of layoutables; during layout, the chain of parents of the layoutable being laid out,
  /// outermost first.
  /// </summary>
  internal class LayoutableCollection : CollectionBase
  {
    public LayoutableCollection()
    {
    }

    public LayoutableCollection( LayoutableCollection parents, ILayoutable layoutable )
    {
      if( parents != null )
      {
        foreach( ILayoutable parent in parents )
          this.Add( parent );
      }

      this.Add( layoutable );
    }

    public ILayoutable this[ int index ]
    {
      get
      {
        return (ILayoutable) this.List[ index ];
      }
    }

    public int Add( ILayoutable layoutable )
    {
      return this.List.Add( layoutable );
    }

    public bool Contains( ILayoutable layoutable )
    {
      return this.List.Contains( layoutable );
    }
  }

  /// <summary>A position in a list that repeats its items (spacings, item counts).</summary>
  internal interface IListPosition
  {
    int Index { get; set; }
  }

  internal class ListPosition : IListPosition
  {
    private int m_index;

    public int Index
    {
      get
      {
        return m_index;
      }
      set
      {
        m_index = value;
      }
    }
  }

  /// <summary>
  /// The spacings between the items a group stacks: the n-th spacing goes after the n-th item,
  /// and the list repeats when there are more items than spacings. One number gives one spacing.
  /// </summary>
  internal class SpacingList
  {
    private readonly double[] m_spacings;

    public SpacingList( params double[] spacings )
    {
      m_spacings = ( spacings == null || spacings.Length == 0 ) ? new double[] { 0 } : (double[]) spacings.Clone();
    }

    public double this[ int index ]
    {
      get
      {
        return m_spacings[ index % m_spacings.Length ];
      }
    }

    public double GetSpacing( IListPosition position )
    {
      return this[ position.Index ];
    }

    public static implicit operator SpacingList( double spacing )
    {
      return new SpacingList( spacing );
    }
  }

  /// <summary>
  /// The largest number of items on each line of a group's primary axis, repeating like a
  /// SpacingList; a negative count sets no limit.
  /// </summary>
  internal class MaxItemsList
  {
    private readonly int[] m_maxItems;

    public MaxItemsList( params int[] maxItems )
    {
      m_maxItems = ( maxItems == null || maxItems.Length == 0 ) ? new int[] { -1 } : (int[]) maxItems.Clone();
    }

    public int this[ int index ]
    {
      get
      {
        return m_maxItems[ index % m_maxItems.Length ];
      }
    }

    public int GetMaxItems( IListPosition position )
    {
      return this[ position.Index ];
    }
  }

  #region Event arguments

  /// <summary>
  /// A layout notification about one layoutable. Handlers ask for the layout of the parent to be
  /// done again through Restart.
  /// </summary>
  internal class LayoutEventArgs : EventArgs
  {
    public LayoutEventArgs( ILayoutable layoutable, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
    {
      m_layoutable = layoutable;
      m_layoutPhase = layoutPhase;
      m_parentList = parentList;
      m_context = context;
    }

    public ILayoutable Layoutable
    {
      get
      {
        return m_layoutable;
      }
    }

    public LayoutPhase LayoutPhase
    {
      get
      {
        return m_layoutPhase;
      }
    }

    public LayoutableCollection ParentList
    {
      get
      {
        return m_parentList;
      }
    }

    public object Context
    {
      get
      {
        return m_context;
      }
    }

    public bool Restart;

    private ILayoutable m_layoutable;
    private LayoutPhase m_layoutPhase;
    private LayoutableCollection m_parentList;
    private object m_context;
  }

  /// <summary>
  /// The size limits a layoutable posted, whether they fit its constraints, and the space still
  /// needed when they don't. Handlers may change the limits, the fit and the needed space.
  /// </summary>
  internal class SizeLimitsPostedEventArgs : LayoutEventArgs
  {
    public SizeLimitsPostedEventArgs( ILayoutable layoutable, MinMax minmax, bool fit, SizeD neededSpace, int failureCount, LayoutableCollection parentList, object context )
      : base( layoutable, LayoutPhase.AskSizeLimits, parentList, context )
    {
      m_sizeLimits = new SizeLimits( minmax );
      Fit = fit;
      NeededSpace = neededSpace;
      FailureCount = failureCount;
    }

    public SizeLimits SizeLimits
    {
      get
      {
        return m_sizeLimits;
      }
    }

    /// <summary>The axes on which space is still needed.</summary>
    public Axis NeededSpaceAxes
    {
      get
      {
        return LayoutResultsEventArgs.AxesOf( NeededSpace );
      }
    }

    /// <summary>Takes back what the handlers of the layout results changed.</summary>
    public void Use( LayoutResultsEventArgs eventArgs )
    {
      Fit = eventArgs.Fit;
      NeededSpace = eventArgs.NeededSpace;
      Restart |= eventArgs.Restart;
    }

    public bool Fit;
    public SizeD NeededSpace;
    public int FailureCount;

    private SizeLimits m_sizeLimits;
  }

  /// <summary>
  /// The bounds a layoutable received, whether its size limits fit in them, and the space still
  /// needed when they don't.
  /// </summary>
  internal class BoundsAssignedEventArgs : LayoutEventArgs
  {
    public BoundsAssignedEventArgs( ILayoutable layoutable, RectangleD bounds, bool fit, SizeD neededSpace, int failureCount, LayoutableCollection parentList, object context )
      : base( layoutable, LayoutPhase.AssignBounds, parentList, context )
    {
      Bounds = bounds;
      Fit = fit;
      NeededSpace = neededSpace;
      FailureCount = failureCount;
    }

    /// <summary>Takes back what the handlers of the layout results changed.</summary>
    public void Use( LayoutResultsEventArgs eventArgs )
    {
      Bounds = eventArgs.Bounds;
      Fit = eventArgs.Fit;
      NeededSpace = eventArgs.NeededSpace;
      Restart |= eventArgs.Restart;
    }

    public RectangleD Bounds;
    public bool Fit;
    public SizeD NeededSpace;
    public int FailureCount;
  }

  /// <summary>
  /// The outcome of laying out a layoutable: its size limits, its bounds (invalid when it failed
  /// already while posting its limits), the fit and the space still needed.
  /// </summary>
  internal class LayoutResultsEventArgs : LayoutEventArgs
  {
    public LayoutResultsEventArgs( SizeLimitsPostedEventArgs eventArgs, RectangleD bounds )
      : base( eventArgs.Layoutable, eventArgs.LayoutPhase, eventArgs.ParentList, eventArgs.Context )
    {
      SizeLimits = eventArgs.SizeLimits;
      Bounds = bounds;
      Fit = eventArgs.Fit;
      NeededSpace = eventArgs.NeededSpace;
      FailureCount = eventArgs.FailureCount;
      Restart = eventArgs.Restart;
    }

    public LayoutResultsEventArgs( BoundsAssignedEventArgs eventArgs, SizeLimits sizeLimits )
      : base( eventArgs.Layoutable, eventArgs.LayoutPhase, eventArgs.ParentList, eventArgs.Context )
    {
      SizeLimits = sizeLimits;
      Bounds = eventArgs.Bounds;
      Fit = eventArgs.Fit;
      NeededSpace = eventArgs.NeededSpace;
      FailureCount = eventArgs.FailureCount;
      Restart = eventArgs.Restart;
    }

    /// <summary>Takes back what the handlers of the bounds assignment changed.</summary>
    public void Use( BoundsAssignedEventArgs eventArgs )
    {
      Bounds = eventArgs.Bounds;
      Fit = eventArgs.Fit;
      NeededSpace = eventArgs.NeededSpace;
      Restart |= eventArgs.Restart;
    }

    internal static Axis AxesOf( SizeD neededSpace )
    {
      Axis axes = Axis.None;

      if( neededSpace.Width > 0 )
        axes |= Axis.Horizontal;

      if( neededSpace.Height > 0 )
        axes |= Axis.Vertical;

      return axes;
    }

    public SizeLimits SizeLimits;
    public RectangleD Bounds;
    public bool Fit;
    public SizeD NeededSpace;
    public int FailureCount;
  }

  /// <summary>
  /// The children of a group have posted their limits: the first child that did not fit (the
  /// cut-off point) and the space still needed. Handlers may move the cut-off point.
  /// </summary>
  internal class ChildrenSizeLimitsPostedEventArgs : LayoutEventArgs
  {
    public ChildrenSizeLimitsPostedEventArgs( ILayoutable layoutable, ILayoutable cutOffPoint, SizeD neededSpace, LayoutableCollection parentList, object context )
      : base( layoutable, LayoutPhase.AskSizeLimits, parentList, context )
    {
      CutOffPoint = cutOffPoint;
      NeededSpace = neededSpace;
    }

    public ILayoutable CutOffPoint;
    public SizeD NeededSpace;
  }

  /// <summary>
  /// Whether a group that must stay together did so. Handlers of a failure may give up keeping
  /// it together.
  /// </summary>
  internal class KeepTogetherEventArgs : LayoutEventArgs
  {
    public KeepTogetherEventArgs( ILayoutable layoutable, bool success, int failureCount, SizeD neededSpace, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
      : base( layoutable, layoutPhase, parentList, context )
    {
      m_success = success;
      FailureCount = failureCount;
      NeededSpace = neededSpace;
      KeepTogether = true;
    }

    public bool Success
    {
      get
      {
        return m_success;
      }
    }

    public int FailureCount;
    public SizeD NeededSpace;
    public bool KeepTogether;

    private bool m_success;
  }

  /// <summary>
  /// A group proposes an intermediate layoutable (holding part of its children, the list it
  /// stands in); handlers may replace it.
  /// </summary>
  internal class IntermediateLayoutableEventArgs : LayoutEventArgs
  {
    public IntermediateLayoutableEventArgs( ILayoutable layoutable, GenericGroupLayoutable intermediateLayoutable, IList containingList, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
      : base( layoutable, layoutPhase, parentList, context )
    {
      IntermediateLayoutable = intermediateLayoutable;
      m_containingList = containingList;
    }

    public IList ContainingList
    {
      get
      {
        return m_containingList;
      }
    }

    public ILayoutable IntermediateLayoutable;

    private IList m_containingList;
  }

  #endregion Event arguments

  internal delegate void LayoutEventHandler( AreaResults sender, LayoutEventArgs eventArgs );
  internal delegate void SizeLimitsPostedEventHandler( AreaResults sender, SizeLimitsPostedEventArgs eventArgs );
  internal delegate void BoundsAssignedEventHandler( AreaResults sender, BoundsAssignedEventArgs eventArgs );
  internal delegate void LayoutResultsEventHandler( AreaResults sender, LayoutResultsEventArgs eventArgs );
  internal delegate void ChildrenSizeLimitsPostedEventHandler( GroupAreaResults sender, ChildrenSizeLimitsPostedEventArgs eventArgs );
  internal delegate void KeepTogetherEventHandler( GroupAreaResults sender, KeepTogetherEventArgs eventArgs );
  internal delegate void IntermediateLayoutableEventHandler( GroupAreaResults sender, IntermediateLayoutableEventArgs eventArgs );
}
