/*
 * Holds the per-layout results of a group area: the child list, the spacing and max-item
 * positions, the cutoff child and the cumulative minmax. It also keeps a count of failed
 * keep-together attempts and four flags stored in the inherited Flags integer.
 * PostChildrenMinMaxResults records one size-limit pass and raises the partial or full event and
 * then the general one. It then reads back what handlers changed and passes on to
 * PostKeepTogetherResults, which raises its own events. Each notification first calls the
 * layoutable itself if it implements the matching nested interface, then any subscribers of the
 * public event.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Xceed.Reporting.Paper
{
  internal class GroupAreaResults : AreaResults
  {
    #region Private Enum and Classes

    /// <summary>
    /// Flag bits 4 to 7 belong to this class, and 8 is the bit just above them. The new modifier
    /// hides the base constant of the same name.
    /// </summary>
    protected new const int FirstUnusedFlagBit = 8;

    private enum FlagBits
    {
      Childless = 4,
      AreaUsedAsConstraints,
      KeepTogether,
      RemovedChildrenSizeLimitsUsed
    }

    [Flags]
    private enum FlagMasks
    {
      Childless = 1 << (int) FlagBits.Childless,
      AreaUsedAsConstraints = 1 << (int) FlagBits.AreaUsedAsConstraints,
      KeepTogether = 1 << (int) FlagBits.KeepTogether,
      RemovedChildrenSizeLimitsUsed = 1 << (int) FlagBits.RemovedChildrenSizeLimitsUsed
    }

    #endregion


		protected IListPosition m_spacingPosition;
		protected IListPosition m_headerSpacingPosition;
		protected IListPosition m_footerSpacingPosition;
    /// <summary>
    /// Set by PostChildrenMinMaxResults from its maxItemsListPosition argument.
    /// </summary>
    public IListPosition MaxPrimaryAxisItemsPosition;

    /// <summary>
    /// Shared with GroupAreaResultsNonCopying, whose Layoutables property stores the caller's list
    /// here instead of copying it.
    /// </summary>
    protected IList m_layoutables;

    /// <summary>
    /// When KeepTogether is true, hold the number of elements moved to avoid
    /// immediate cutoff of that Area taking place after an element belonging to
    /// that same Area.
    /// </summary>
    protected int KeepTogetherFailureCountInternal;

    /// <summary>
    /// The one child cutoff during a layout pass.
    /// </summary>
    public ILayoutable CutoffLayoutable;

    /// <summary>
    /// Minmax allowance used during frame layout.
    /// </summary>
    public MinMax CumulativeMinMax;

    #region Clone neutral members
    /// <summary>
    /// List of children which were removed because they were cut off.
    /// </summary>
    protected System.Collections.IList m_cutoffLayoutables;

    #endregion Clone neutral members

    public GroupAreaResults()
    {
      // Starts with an empty list of its own. The other constructor keeps the caller's list
      // object, and a later Layoutables set clears and refills that same object.
      Initialize( new ArrayList() );
    }

    public GroupAreaResults( IList layoutables )
    {
      Initialize( layoutables );
    }

    /// <summary>
    /// CumulativeMinMax gets a SizeLimits instance so PostChildrenMinMaxResults can call CopyFrom
    /// on it instead of replacing it.
    /// </summary>
    private void Initialize( IList layoutables )
    {
      CumulativeMinMax = new SizeLimits();
      m_layoutables = layoutables;

      m_cutoffLayoutables = new ArrayList();
    }

    public void ResetGroupAreaResults()
    {
      // Goes through the property, which drops the list reference. The next non-null set then
      // allocates a fresh ArrayList instead of clearing the old one.
      Layoutables = null;
    }

    /// <summary>
    /// SpacingPosition and the header and footer positions are plain stored values; nothing in this
    /// class reads them.
    /// </summary>
    public IListPosition SpacingPosition
    {
      get
      {
        return m_spacingPosition;
      }

      set
      {
        m_spacingPosition = value;
      }
    }

    public IListPosition HeaderSpacingPosition
    {
      get
      {
        return m_headerSpacingPosition;
      }

      set
      {
        m_headerSpacingPosition = value;
      }
    }

    public IListPosition FooterSpacingPosition
    {
      get
      {
        return m_footerSpacingPosition;
      }

      set
      {
        m_footerSpacingPosition = value;
      }
    }

    public virtual IList Layoutables
    {
      get
      {
        return m_layoutables;
      }

      // Copies items into the held list instead of keeping the given one. A null value drops the
      // list and the same reference does nothing; otherwise the current list is cleared, or
      // created if null, and refilled in order. Clearing affects anyone still holding the old list
      // object. For example, with three held items and a new list of two, the held object ends up
      // with just those two.
      set
      {
        if( value != m_layoutables )
        {
          if( value == null )
          {
            m_layoutables = null;
          }
          else
          {
            if( m_layoutables != null )
            {
              m_layoutables.Clear();
            }
            else
            {
              m_layoutables = new ArrayList();
            }

            foreach( object layoutable in value )
            {
              m_layoutables.Add( layoutable );
            }
          }
        }
      }
    }

    /// <summary>
    /// Counts consecutive keep-together failures: two failures give 2, and a success in between
    /// sets it back to 0.
    /// </summary>
    public int KeepTogetherFailureCount
    {
      get
      {
        return KeepTogetherFailureCountInternal;
      }
    }

    /// <summary>
    /// Apart from a success in PostKeepTogetherResults, this is the only way to zero the count.
    /// </summary>
    public void ResetKeepTogetherFailureCount()
    {
      KeepTogetherFailureCountInternal = 0;
    }

    /// <summary>
    /// Each flag property sets or clears its own bit in the inherited Flags and leaves the rest
    /// alone.
    /// </summary>
    public bool Childless
    {
      get
      {
        return ( Flags & (int) FlagMasks.Childless ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int) FlagMasks.Childless;
        }
        else
        {
          Flags &= ~(int) FlagMasks.Childless;
        }
      }
    }

    public bool AreaUsedAsConstraints
    {
      get
      {
        return ( Flags & (int) FlagMasks.AreaUsedAsConstraints ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int) FlagMasks.AreaUsedAsConstraints;
        }
        else
        {
          Flags &= ~(int) FlagMasks.AreaUsedAsConstraints;
        }
      }
    }

    public bool KeepTogether
    {
      get
      {
        return ( Flags & (int) FlagMasks.KeepTogether ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int) FlagMasks.KeepTogether;
        }
        else
        {
          Flags &= ~(int) FlagMasks.KeepTogether;
        }
      }
    }

    public bool RemovedChildrenSizeLimitsUsed
    {
      get
      {
        return ( Flags & (int) FlagMasks.RemovedChildrenSizeLimitsUsed ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int) FlagMasks.RemovedChildrenSizeLimitsUsed;
        }
        else
        {
          Flags &= ~(int) FlagMasks.RemovedChildrenSizeLimitsUsed;
        }
      }
    }

    /// <summary>
    /// Every GroupArea can record the list of children it cut off for later review.
    /// </summary>
    public IList CutOffLayoutables
    {
      // Returns the live list, not a copy, so items a caller adds stay recorded here.
      get
      {
        return m_cutoffLayoutables;
      }
    }

    /// <summary>
    /// Every area can post an event to notify other of special minmax needs.
    /// </summary>
    public virtual bool PostChildrenMinMaxResults( ILayoutable layoutable, bool areaUsedAsConstraints, bool isUnderAutoLayoutControl, ILayoutable cutoffLayoutable, SizeD neededSpace, bool keepTogether, bool childless, MinMax cumulativeMinMax, MinMax constraints, IListPosition maxItemsListPosition, LayoutableCollection parentList, object context )
    {
      // Stores the pass inputs first so handlers see them on this object. Minmax and constraints
      // are passed to CopyFrom on the existing objects rather than assigned.
      AreaUsedAsConstraints = areaUsedAsConstraints;
      IsUnderAutoLayoutControl = isUnderAutoLayoutControl;
      CutoffLayoutable = cutoffLayoutable;
      NeededSpace = neededSpace;
      KeepTogether = keepTogether;
      Childless = childless;
      CumulativeMinMax.CopyFrom( cumulativeMinMax );
      Constraints.CopyFrom( constraints );
      MaxPrimaryAxisItemsPosition = maxItemsListPosition;

      // Fit is set true on every call. The args carry the layoutable, cutoff child, needed space,
      // parent list and context to the handlers.
      Fit = true;
      ChildrenSizeLimitsPostedEventArgs postEvents =
        new ChildrenSizeLimitsPostedEventArgs( layoutable, cutoffLayoutable, neededSpace, parentList, context );

      // The pass is partial when a child was cut off or more space is needed on either axis, and
      // full otherwise; zero or negative space counts as none. For example, no cutoff with needed
      // space (0, 12) is partial.
      if( ( cutoffLayoutable != null ) || ( neededSpace.Width > 0.0f ) || ( neededSpace.Height > 0.0f ) )
      {
        OnPartialChildrenSizeLimitsPosted( layoutable, postEvents );
      }
      else
      {
        OnFullChildrenSizeLimitsPosted( layoutable, postEvents );
      }

      // The general event follows on both paths, after the partial or full one.
      OnChildrenSizeLimitsPosted( layoutable, postEvents );

      // Handlers may change the cutoff point and needed space in the args, so both are read back
      // before the keep-together check uses them.
      CutoffLayoutable = postEvents.CutOffPoint;
      NeededSpace = postEvents.NeededSpace;
      // Passes the KeepTogether value just stored from the argument, in the AskSizeLimits phase.
      // Its return value is dropped, and only Restart from the size-limit args is returned.
      PostKeepTogetherResults( layoutable, KeepTogether, CutoffLayoutable, (SizeF) NeededSpace, LayoutPhase.AskSizeLimits, parentList, context );
      return postEvents.Restart;
    }

    public virtual bool PostKeepTogetherResults( ILayoutable layoutable, bool keepTogether, ILayoutable cutoffLayoutable, SizeF neededSpace, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
    {
      // With keepTogether false, no events are raised and the flag is simply stored as false.
      if( keepTogether )
      {
        // Success needs no cutoff child and no positive width or height; the negated comparisons
        // also treat NaN as no need.
        bool success = ( ( cutoffLayoutable == null )
          && !( neededSpace.Width > 0.0f ) && !( neededSpace.Height > 0.0f ) );
        KeepTogetherEventArgs postEvents = new KeepTogetherEventArgs( layoutable, success, 0, (SizeD) neededSpace, layoutPhase, parentList, context );

        if( success )
        {
          // Success resets the stored count to 0 and reports 0; the args already start with 0 from
          // their constructor.
          postEvents.FailureCount = KeepTogetherFailureCountInternal = 0;
          OnKeepTogetherSuccessful( layoutable, postEvents );
        }
        else
        {
          // Failure adds one and reports the new total, so a first failure after a success reports
          // 1.
          postEvents.FailureCount = KeepTogetherFailureCountInternal = KeepTogetherFailureCountInternal + 1;
          OnKeepTogetherFailed( layoutable, postEvents );
        }

        // Raised after the success or failure event on both paths.
        OnKeepTogetherResultsPosted( layoutable, postEvents );

        // A handler may clear KeepTogether in the args, and that choice becomes both the stored
        // flag and the return value.
        keepTogether = postEvents.KeepTogether;
      }

      KeepTogether = keepTogether;
      return keepTogether;
    }

    public ILayoutable PostNewIntermediateLayoutable( ILayoutable layoutable, GenericGroupLayoutable newIntermediateLayoutable, IList containingList,  LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
    {
      // Handlers may replace the intermediate layoutable in the args; the caller gets whatever the
      // args hold after both kinds of recipient have run.
      IntermediateLayoutableEventArgs postEvents = new IntermediateLayoutableEventArgs( layoutable, newIntermediateLayoutable, containingList, layoutPhase, parentList, context );
      OnNewIntermediateLayoutablePosted( layoutable, postEvents );
      return postEvents.IntermediateLayoutable;
    }

    #region Partial implementation of ILayouter (events start here)

    #region PartialChildrenSizeLimits

    /// <summary>
    /// Raised only when a pass ended with a cutoff child or positive needed space;
    /// FullChildrenSizeLimitsPosted covers every other case.
    /// </summary>
    public event ChildrenSizeLimitsPostedEventHandler PartialChildrenSizeLimitsPosted;
    public interface IPartialChildrenSizeLimitsPosted
    {
      void OnPartialChildrenSizeLimitsPosted( GroupAreaResults sender, ChildrenSizeLimitsPostedEventArgs eventArgs );
    }

    /// <summary>
    /// Every On method below follows the same dispatch order. The layoutable passed in is called
    /// first if it implements the nested interface, then the event subscribers. Both get this
    /// results object as sender and the same args, so changes made by the first are visible to the
    /// second.
    /// </summary>
    protected virtual void OnPartialChildrenSizeLimitsPosted( ILayoutable layoutable, ChildrenSizeLimitsPostedEventArgs eventArgs )
    {
      IPartialChildrenSizeLimitsPosted layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IPartialChildrenSizeLimitsPosted;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnPartialChildrenSizeLimitsPosted( this, eventArgs );
      }

      // Do we have any other event listener?
      if( PartialChildrenSizeLimitsPosted != null )
      {
        PartialChildrenSizeLimitsPosted( this, eventArgs );
      }
    }
    #endregion PartialChildrenSizeLimits

    #region FullChildrenSizeLimits

    public event ChildrenSizeLimitsPostedEventHandler FullChildrenSizeLimitsPosted;
    public interface IFullChildrenSizeLimitsPosted
    {
      void OnFullChildrenSizeLimitsPosted( GroupAreaResults sender, ChildrenSizeLimitsPostedEventArgs eventArgs );
    }

    protected virtual void OnFullChildrenSizeLimitsPosted( ILayoutable layoutable, ChildrenSizeLimitsPostedEventArgs eventArgs )
    {
      IFullChildrenSizeLimitsPosted layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IFullChildrenSizeLimitsPosted;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnFullChildrenSizeLimitsPosted( this, eventArgs );
      }

      // Do we have any other event listener?
      if( FullChildrenSizeLimitsPosted != null )
      {
        FullChildrenSizeLimitsPosted( this, eventArgs );
      }
    }
    #endregion FullChildrenSizeLimits

    #region ChildrenSizeLimits

    public event ChildrenSizeLimitsPostedEventHandler ChildrenSizeLimitsPosted;
    public interface IChildrenSizeLimitsPosted
    {
      void OnChildrenSizeLimitsPosted( GroupAreaResults sender, ChildrenSizeLimitsPostedEventArgs eventArgs );
    }

    protected virtual void OnChildrenSizeLimitsPosted( ILayoutable layoutable, ChildrenSizeLimitsPostedEventArgs eventArgs )
    {
      IChildrenSizeLimitsPosted layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IChildrenSizeLimitsPosted;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnChildrenSizeLimitsPosted( this, eventArgs );
      }

      // Do we have any other event listener?
      if( ChildrenSizeLimitsPosted != null )
      {
        ChildrenSizeLimitsPosted( this, eventArgs );
      }
    }
    #endregion ChildrenSizeLimits

    #region KeepTogetherSuccessful

    public event KeepTogetherEventHandler KeepTogetherSuccessful;
    public interface IKeepTogetherSuccessful
    {
      void OnKeepTogetherSuccessful( GroupAreaResults sender, KeepTogetherEventArgs eventArgs );
    }

    protected virtual void OnKeepTogetherSuccessful( ILayoutable layoutable, KeepTogetherEventArgs eventArgs )
    {
      IKeepTogetherSuccessful layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IKeepTogetherSuccessful;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnKeepTogetherSuccessful( this, eventArgs );
      }

      // Do we have any other event listener?
      if( KeepTogetherSuccessful != null )
      {
        KeepTogetherSuccessful( this, eventArgs );
      }
    }
    #endregion KeepTogetherSuccessful

    #region KeepTogetherFailed

    public event KeepTogetherEventHandler KeepTogetherFailed;
    public interface IKeepTogetherFailed
    {
      void OnKeepTogetherFailed( GroupAreaResults sender, KeepTogetherEventArgs eventArgs );
    }

    protected virtual void OnKeepTogetherFailed( ILayoutable layoutable, KeepTogetherEventArgs eventArgs )
    {
      IKeepTogetherFailed layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IKeepTogetherFailed;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnKeepTogetherFailed( this, eventArgs );
      }

      // Do we have any other event listener?
      if( KeepTogetherFailed != null )
      {
        KeepTogetherFailed( this, eventArgs );
      }
    }
    #endregion KeepTogetherFailed

    #region KeepTogetherResultsPosted

    public event KeepTogetherEventHandler KeepTogetherResultsPosted;
    public interface IKeepTogetherResultsPosted
    {
      void OnKeepTogetherResultsPosted( GroupAreaResults sender, KeepTogetherEventArgs eventArgs );
    }

    protected virtual void OnKeepTogetherResultsPosted( ILayoutable layoutable, KeepTogetherEventArgs eventArgs )
    {
      IKeepTogetherResultsPosted layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as IKeepTogetherResultsPosted;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnKeepTogetherResultsPosted( this, eventArgs );
      }

      // Do we have any other event listener?
      if( KeepTogetherResultsPosted != null )
      {
        KeepTogetherResultsPosted( this, eventArgs );
      }
    }
    #endregion KeepTogetherResultsPosted

    #region NewIntermediateLayoutablePosted

    public event IntermediateLayoutableEventHandler NewIntermediateLayoutablePosted;
    public interface INewIntermediateLayoutablePosted
    {
      void OnNewIntermediateLayoutablePosted( GroupAreaResults sender, IntermediateLayoutableEventArgs eventArgs );
    }

    protected virtual void OnNewIntermediateLayoutablePosted( ILayoutable layoutable, IntermediateLayoutableEventArgs eventArgs )
    {
      INewIntermediateLayoutablePosted layoutableAsResults;

      // Call the cast event handler if we need to do so.
      layoutableAsResults = layoutable as INewIntermediateLayoutablePosted;
      if( layoutableAsResults != null )
      {
        layoutableAsResults.OnNewIntermediateLayoutablePosted( this, eventArgs );
      }

      // Do we have any other event listener?
      if( NewIntermediateLayoutablePosted != null )
      {
        NewIntermediateLayoutablePosted( this, eventArgs );
      }
    }
    #endregion NewIntermediateLayoutablePosted

    #region AllChildrenCutOff

    public interface IAllChildrenCutOff
    {
      void OnAllChildrenCutOff( GroupAreaResults sender, LayoutEventArgs eventArgs );
    }

    /// <summary>
    /// Builds args from the given values and dispatches them. Unlike the other notifications, this
    /// one has no public event, only the interface.
    /// </summary>
    public void TriggerAllChildrenCutOff( ILayoutable layoutable, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
    {
      LayoutEventArgs postEvents = new LayoutEventArgs( layoutable, layoutPhase, parentList, context );
      OnAllChildrenCutOff( postEvents );
    }

    protected virtual void OnAllChildrenCutOff( LayoutEventArgs eventArgs )
    {
      // Uses the layoutable carried by the args, not a separate parameter.
      IAllChildrenCutOff eventRecipient = eventArgs.Layoutable as IAllChildrenCutOff;
      if( eventRecipient != null )
      {
        eventRecipient.OnAllChildrenCutOff( this, eventArgs );
      }
    }
    #endregion AllChildrenCutOff
    #endregion Partial implementation of ILayouter (events start here)
  }
}
