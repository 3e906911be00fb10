using System;

using Xceed.Reporting.Paper.Render;

namespace Xceed.Reporting.Paper
{
	/// <summary>
	/// Keeps the size limits, bounds, fit and failure counts that the last layout pass produced for
	/// one area. It also tells the layoutable and any subscribers about each result.
	/// </summary>
	internal class AreaResults
	{
		/// <summary>
		/// Bits 0 to 3 of Flags are taken by AspectAxis, Fit and IsUnderAutoLayoutControl. Derived
		/// classes must store their own flags at this bit or higher.
		/// </summary>
		protected const int FirstUnusedFlagBit = 4;

		public interface ISizeLimitsPosted
		{
			void OnSizeLimitsPosted( AreaResults sender, SizeLimitsPostedEventArgs eventArgs );
		}

		public interface IAdequateSizeLimitsPosted
		{
			// Event notification order: 1st.
			// Occasion: when SizeLimitsPosted is tagged as Adequate.
			// Sender: the AreaResults object.
			// Arguments: the object posting its SizeLimits and the MinMax that it passes.
			void OnAdequateSizeLimitsPosted( AreaResults sender, SizeLimitsPostedEventArgs eventArgs );
		}

		public interface IInadequateSizeLimitsPosted
		{
			// Event notification order: 1st.
			// Occasion: when SizeLimitsPosted is tagged as Inadequate.
			// Sender: the AreaResults object.
			// Arguments: the object posting its SizeLimits and the MinMax that it passes.
			void OnInadequateSizeLimitsPosted( AreaResults sender, SizeLimitsPostedEventArgs eventArgs );
		}

		public interface IBoundsAssigned
		{
			void OnBoundsAssigned( AreaResults sender, BoundsAssignedEventArgs eventArgs );
		}

		public interface IAdequateBoundsAssigned
		{
			// Event notification order: 1st.
			// Occasion: when BoundsAssigned is tagged as Adequate.
			// Sender: the AreaResults object.
			// Arguments: the object receiving the bounds, and the bounds assigned to it.
			void OnAdequateBoundsAssigned( AreaResults sender, BoundsAssignedEventArgs eventArgs );
		}

		public interface IInadequateBoundsAssigned
		{
			// Event notification order: 1st.
			// Occasion: when BoundsAssigned is tagged as Inadequate.
			// Sender: the AreaResults object.
			// Arguments: the object receiving the bounds, and the bounds assigned to it.
			void OnInadequateBoundsAssigned( AreaResults sender, BoundsAssignedEventArgs eventArgs );
		}

		public interface ILayoutSuccessful
		{
			void OnLayoutSuccessful( AreaResults sender, LayoutResultsEventArgs eventArgs );
		}

		public interface ILayoutFailed
		{
			void OnLayoutFailed( AreaResults sender, LayoutResultsEventArgs eventArgs );
		}

		public interface ILayoutCompleted
		{
			void OnLayoutCompleted( AreaResults sender, LayoutResultsEventArgs eventArgs );
		}

		public interface ICutOff
		{
			// Event notification order: 1st.
			// Occasion: when a body is cut off.
			// Sender: the AreaResults object.
			// Arguments: the object that has been cut off, and the phase of layout that triggered the event.
			void OnCutOff( AreaResults sender, LayoutEventArgs eventArgs );
		}

		/// <summary>
		/// SizeLimitsPost or Post SizeLimits is used to post wanted space needed by the request to be laid out.
		/// </summary>
		/// <param name="layoutable">The layoutable who requests spaces.</param>
		/// <param name="minmax"></param>
		/// <param name="fit">Defines if there is enough space regarding the requests.</param>
		/// <param name="constraints">Limits for alignement defines if an element could be smaller than it parent.</param>
		/// <param name="aspectAxis">The orientation of the SizeLimitsPost.</param>
		/// <param name="neededSpace">A value that defines how much unused space the element would need to be aligned.</param>
		/// <param name="isUnderAutoLayoutControl">Defines if the element allows to be aligned with it minimal value or if it needs all the space available.</param>
		/// <param name="parentList">The parent of the element.</param>
		/// <param name="context">null most of the case.</param>
		/// <returns></returns>
		public virtual bool PostSizeLimitsResults( 
			ILayoutable layoutable, MinMax minmax, bool fit, SizeLimits constraints,
			Xceed.Reporting.Paper.Axis aspectAxis, SizeD neededSpace, bool isUnderAutoLayoutControl, LayoutableCollection parentList, object context )
		{
			// The posted values are stored before any notification, so handlers that read this
			// object see the new request.
			this.SizeLimitsInternal.CopyFrom( minmax );
			this.Fit = fit;
			this.Constraints.CopyFrom( constraints );
			this.AspectAxis = aspectAxis;
			this.NeededSpace = neededSpace;
			this.IsUnderAutoLayoutControl = isUnderAutoLayoutControl;

			// create a new event args in case they have been modified from those passed in
			SizeLimitsPostedEventArgs EvArgs = new SizeLimitsPostedEventArgs( layoutable, minmax, fit,
				neededSpace, this.SizeLimitsFailureCountInternal, parentList, context );

			// Any adequate post sets both the size-limits failure count and the cut-off count back
			// to zero. The layout failure count is not reset here.
			if( fit )
			{
				// reset failure counts
				EvArgs.FailureCount = this.SizeLimitsFailureCountInternal = 0;
				this.CutOffCountInternal = 0;

				this.OnAdequateSizeLimitsPosted( EvArgs );
			}
			else
			{
				// Each inadequate post adds one to the failure count, so listeners can see how
				// many times in a row the area did not fit.
				EvArgs.FailureCount = ( this.SizeLimitsFailureCountInternal += 1 );

				this.OnInadequateSizeLimitsPosted( EvArgs );

				// A failure to fit the size limits is also reported as a layout failure, with
				// invalid bounds. Whatever the handlers ask for, such as a restart, is folded back
				// into the size-limits arguments.
				LayoutResultsEventArgs layoutResultsEvArgs = new LayoutResultsEventArgs( EvArgs, Xceed.Reporting.Paper.Limits.InvalidBounds );
				this.OnLayoutFailed( layoutResultsEvArgs );
				EvArgs.Use( layoutResultsEvArgs );
			}

			// The general SizeLimitsPosted notification is always sent last, whether the post was
			// adequate or not. After it, any size limits, fit, needed space or failure count that
			// handlers changed are written back.
			this.OnSizeLimitsPosted( EvArgs );
			this.SizeLimits.CopyFrom( EvArgs.SizeLimits );
			this.Fit = EvArgs.Fit;
			this.NeededSpace = EvArgs.NeededSpace;
			this.SizeLimitsFailureCountInternal = EvArgs.FailureCount;

			// if the elements requests it, its parent layout is restarted
			// to allow for its modified minMax
			return EvArgs.Restart;
		}

		/// <summary>
		/// Records the bounds assigned to an area. The notifications go out in this order: adequate
		/// or inadequate, then successful or failed, then BoundsAssigned, then LayoutCompleted.
		/// </summary>
		public virtual bool PostLayoutResults( ILayoutable layoutable,
			RectangleD bounds, bool fit, SizeD neededSpace, LayoutableCollection parentList, object context )
		{
			this.Bounds = bounds;
			this.Fit = fit;
			this.NeededSpace = neededSpace;

			// create a new event args in case they have been modified from those passed in
			BoundsAssignedEventArgs evArgs = new BoundsAssignedEventArgs( layoutable, bounds, fit,
				neededSpace, this.LayoutFailureCountInternal, parentList, context );
			LayoutResultsEventArgs layoutResultsEvArgs;

			if( fit )
			{
				// reset failure count
				evArgs.FailureCount = this.LayoutFailureCountInternal = 0;

				this.OnAdequateBoundsAssigned( evArgs );

				// The results arguments carry the size limits from the last size-limits post, not
				// the bounds that were just assigned.
				layoutResultsEvArgs = new LayoutResultsEventArgs( evArgs, this.SizeLimits );
				this.OnLayoutSuccessful( layoutResultsEvArgs );
				evArgs.Use( layoutResultsEvArgs );
			}
			else
			{
				// Each inadequate assignment adds one to the layout failure count. Only an
				// adequate assignment sets it back to zero.
				evArgs.FailureCount = this.LayoutFailureCountInternal = ( this.LayoutFailureCountInternal + 1 );

				this.OnInadequateBoundsAssigned( evArgs );

				layoutResultsEvArgs = new LayoutResultsEventArgs( evArgs, this.SizeLimits );
				this.OnLayoutFailed( layoutResultsEvArgs );

				evArgs.Use( layoutResultsEvArgs );
			}

			// pass on the notification that the bounds have been assigned.
			// some classes may override how they process adequate and inadequate
			// bounds. This makes sure they still receive the notification.
			this.OnBoundsAssigned( evArgs );
			// Whatever BoundsAssigned handlers asked for is passed into the results arguments
			// before LayoutCompleted, so a restart requested there still gets returned.
			layoutResultsEvArgs.Use( evArgs );

			// The layout of the area results is now completed.
			this.OnLayoutCompleted( layoutResultsEvArgs );

			// Handlers may have changed the bounds, fit or needed space, so the final values are
			// taken from the event arguments.
			this.Bounds = evArgs.Bounds;
			this.Fit = evArgs.Fit;
			this.NeededSpace = evArgs.NeededSpace;

			// if the elements requests it, its parent layout is restarted
			// to allow for its modified bounds
			return layoutResultsEvArgs.Restart;
		}

		#region Bits manipulations.

		private enum FlagBits
		{
			AspectAxis = 0,
			Fit = 2,
			IsUnderAutoLayoutControl = 3,
		}

		[Flags]
		private enum FlagMasks
		{
			/// <summary>
			/// Two bits hold the axis value, which allows values 0 to 3. Fit and
			/// IsUnderAutoLayoutControl use bits 2 and 3.
			/// </summary>
			AspectAxis	= 0x00000003,
			Fit			= 0x00000004,
			IsUnderAutoLayoutControl	= 0x00000008,
		}

		#endregion

		#region SizeLimits

		public SizeLimits SizeLimits
		{
			get
			{
				return this.SizeLimitsInternal;
			}
		}

		/// <summary>
		/// This is the same object as SizeLimits, seen as a MinMax. It is not a copy.
		/// </summary>
		public					MinMax		MinMax
		{
			get
			{
				return ( this.SizeLimitsInternal );
			}
		}

		#endregion SizeLimits

		#region Fit

		public bool Fit
		{
			get
			{
				return ( ( this.Flags & (int) FlagMasks.Fit ) != 0 );
			}
			set
			{
				if( value )
					this.Flags |= (int) FlagMasks.Fit;
				else
					this.Flags &= ~(int) FlagMasks.Fit;
			}
		}

		#endregion Fit

		#region IsUnderAutoLayoutControl Properties
		public bool IsUnderAutoLayoutControl
		{
			get
			{
				return ( (this.Flags & (int)FlagMasks.IsUnderAutoLayoutControl) != 0 );
			}
			set
			{
				if (value==true)
					this.Flags |= (int)FlagMasks.IsUnderAutoLayoutControl;
				else
					this.Flags &= ~ (int)FlagMasks.IsUnderAutoLayoutControl;
			}
		}
		#endregion

		#region Failure Counts

		public int SizeLimitsFailureCount
		{
			get
			{
				return ( this.SizeLimitsFailureCountInternal );
			}
		}

		public void ResetSizeLimitsFailureCount()
		{
			this.SizeLimitsFailureCountInternal = 0;
		}

		public int LayoutFailureCount
		{
			get
			{
				return ( this.LayoutFailureCountInternal );
			}
		}

		#endregion Failure Counts

		#region CutOff

		public int CutOffCount
		{
			get
			{
				return ( this.CutOffCountInternal );
			}
		}

		public void ResetCutOffCount()
		{
			this.CutOffCountInternal = 0;
		}

		#endregion CutOff

		private 	SizeLimitsPostedEventHandler	m_adequateSizeLimitsPosted;
		private		SizeLimitsPostedEventHandler	m_inadequateSizeLimitsPosted;
		private		SizeLimitsPostedEventHandler	m_sizeLimitsPosted;

		private		BoundsAssignedEventHandler		m_adequateBoundsAssigned;
		private		BoundsAssignedEventHandler		m_inadequateBoundsAssigned;
		private 	BoundsAssignedEventHandler		m_boundsAssigned;

		private		LayoutResultsEventHandler		m_layoutSuccessful;
		private		LayoutResultsEventHandler		m_layoutFailed;
		private		LayoutResultsEventHandler		m_layoutCompleted;

		private		LayoutEventHandler				m_cutoff;

		/// <summary>
		/// Bits 0 to 3 are used by this class; see FirstUnusedFlagBit.
		/// </summary>
		protected	int                 			Flags;

		protected	SizeLimits						SizeLimitsInternal;
		protected	int								SizeLimitsFailureCountInternal;
		protected	int								LayoutFailureCountInternal;
		protected	int								CutOffCountInternal;

		#region Results tags, bounds and adjustments

		public 						RectangleD						Bounds;
		public						SizeLimits						Constraints;
		public						SizeD							NeededSpace;
		public						double                   		Adjustment;
		public						double							NegativeDelta;
		public						double							PositiveDelta;
		public						double							RemainingSpace;
		#endregion Results tags, bounds and adjustments

		#region AspectAxis

		public Xceed.Reporting.Paper.Axis AspectAxis
		{
			get
			{
				return ( (Xceed.Reporting.Paper.Axis)( this.Flags & (int) FlagMasks.AspectAxis ) );
			}
			set
			{
				// Only the axis bits are cleared, so Fit and IsUnderAutoLayoutControl stay as they
				// were. An axis value larger than 3 is masked down to its low two bits.
				this.Flags &= ~(int) FlagMasks.AspectAxis;
				this.Flags |= (int) value & (int) FlagMasks.AspectAxis;
			}
		}
		#endregion AspectAxis

		public AreaResults()
		{
			this.Initialize();
		}

		private void Initialize()
		{
			this.Flags = 0;

			this.SizeLimitsInternal = new SizeLimits();
			this.Constraints = new SizeLimits();
			this.SizeLimitsFailureCountInternal = 0;
			this.LayoutFailureCountInternal = 0;
			this.CutOffCountInternal = 0;

			// Bounds starts out as EmptyBounds and stays that way until the first
			// PostLayoutResults.
			this.Bounds = Xceed.Reporting.Paper.Limits.EmptyBounds;
		}

		#region SizeLimitsPostedEventHandler events

		public event SizeLimitsPostedEventHandler AdequateSizeLimitsPosted
		{
			add
			{
				// Subscribing and unsubscribing take a lock on this object, but raising an event
				// reads the field without the lock.
				lock( this )
				{
					this.m_adequateSizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Combine( this.m_adequateSizeLimitsPosted, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_adequateSizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Remove( this.m_adequateSizeLimitsPosted, value );
				}
			}
		}

		/// <summary>
		/// The layoutable is called first through its interface, and the subscribed handlers after
		/// it. The other On methods use the same order.
		/// </summary>
		protected virtual void OnAdequateSizeLimitsPosted( SizeLimitsPostedEventArgs eventArgs )
		{
			// Notify elements of the adequate event first.
			IAdequateSizeLimitsPosted adequateSizeLimitsPosted = eventArgs.Layoutable as IAdequateSizeLimitsPosted;
			if( adequateSizeLimitsPosted != null )
			{
				adequateSizeLimitsPosted.OnAdequateSizeLimitsPosted( this, eventArgs );
			}

			if ( m_adequateSizeLimitsPosted != null )
			{
				m_adequateSizeLimitsPosted( this, eventArgs );
			}
		}

		public event SizeLimitsPostedEventHandler InadequateSizeLimitsPosted
		{
			add
			{
				lock( this )
				{
					this.m_inadequateSizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Combine( this.m_inadequateSizeLimitsPosted, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_inadequateSizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Remove( this.m_inadequateSizeLimitsPosted, value );
				}
			}
		}

		protected virtual void OnInadequateSizeLimitsPosted( SizeLimitsPostedEventArgs eventArgs )
		{
			IInadequateSizeLimitsPosted inadequateSizeLimitsPosted = eventArgs.Layoutable as IInadequateSizeLimitsPosted;
			if( inadequateSizeLimitsPosted != null )
			{
				inadequateSizeLimitsPosted.OnInadequateSizeLimitsPosted( this, eventArgs );
			}

			if ( m_inadequateSizeLimitsPosted != null )
			{
				m_inadequateSizeLimitsPosted( this, eventArgs );
			}
		}

		public event SizeLimitsPostedEventHandler SizeLimitsPosted
		{
			add
			{
				lock( this )
				{
					this.m_sizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Combine( this.m_sizeLimitsPosted, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_sizeLimitsPosted = (SizeLimitsPostedEventHandler)Delegate.Remove( this.m_sizeLimitsPosted, value );
				}
			}
		}

		protected virtual void OnSizeLimitsPosted( SizeLimitsPostedEventArgs eventArgs )
		{
			ISizeLimitsPosted sizeLimitsPosted = eventArgs.Layoutable as ISizeLimitsPosted;
			if( sizeLimitsPosted != null )
			{
				sizeLimitsPosted.OnSizeLimitsPosted( this, eventArgs );
			}

			if ( m_sizeLimitsPosted != null )
			{
				m_sizeLimitsPosted( this, eventArgs );
			}
		}

		#endregion SizeLimitsPostedEventHandler events

		#region BoundsAssignedEventHandler events

		public event BoundsAssignedEventHandler AdequateBoundsAssigned
		{
			add
			{
				lock( this )
				{
					this.m_adequateBoundsAssigned = (BoundsAssignedEventHandler)Delegate.Combine( this.m_adequateBoundsAssigned, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_adequateBoundsAssigned = (BoundsAssignedEventHandler)Delegate.Remove( this.m_adequateBoundsAssigned, value );
				}
			}
		}

		protected virtual void OnAdequateBoundsAssigned( BoundsAssignedEventArgs eventArgs )
		{
			// Notify elements of the adequate event first.
			IAdequateBoundsAssigned adequateBoundsAssigned = eventArgs.Layoutable as IAdequateBoundsAssigned;
			if( adequateBoundsAssigned != null )
			{
				adequateBoundsAssigned.OnAdequateBoundsAssigned( this, eventArgs );
			}

			if ( m_adequateBoundsAssigned != null )
			{
				m_adequateBoundsAssigned( this, eventArgs );
			}
		}

		public event BoundsAssignedEventHandler InadequateBoundsAssigned
		{
			add
			{
				lock( this )
				{
					this.m_inadequateBoundsAssigned = (BoundsAssignedEventHandler)Delegate.Combine( this.m_inadequateBoundsAssigned, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_inadequateBoundsAssigned = (BoundsAssignedEventHandler)Delegate.Remove( this.m_inadequateBoundsAssigned, value );
				}
			}
		}

		protected virtual void OnInadequateBoundsAssigned( BoundsAssignedEventArgs eventArgs )
		{
			IInadequateBoundsAssigned inadequateBoundsAssigned = eventArgs.Layoutable as IInadequateBoundsAssigned;
			if( inadequateBoundsAssigned != null )
			{
				inadequateBoundsAssigned.OnInadequateBoundsAssigned( this, eventArgs );
			}

			if ( m_inadequateBoundsAssigned != null )
			{
				m_inadequateBoundsAssigned( this, eventArgs );
			}
		}

		public event BoundsAssignedEventHandler BoundsAssigned
		{
			add
			{
				lock( this )
				{
					this.m_boundsAssigned = (BoundsAssignedEventHandler)Delegate.Combine( this.m_boundsAssigned, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_boundsAssigned = (BoundsAssignedEventHandler)Delegate.Remove( this.m_boundsAssigned, value );
				}
			}
		}

		protected virtual void OnBoundsAssigned( BoundsAssignedEventArgs eventArgs )
		{
			IBoundsAssigned boundsAssigned = eventArgs.Layoutable as IBoundsAssigned;
			if( boundsAssigned != null )
			{
				boundsAssigned.OnBoundsAssigned( this, eventArgs );
			}

			if ( m_boundsAssigned != null )
			{
				m_boundsAssigned( this, eventArgs );
			}
		}
		#endregion BoundsAssignedEventHandler events

		#region LayoutResultsEventHandler events

		public event LayoutResultsEventHandler LayoutSuccessful
		{
			add
			{
				lock( this )
				{
					this.m_layoutSuccessful = (LayoutResultsEventHandler)Delegate.Combine( this.m_layoutSuccessful, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_layoutSuccessful = (LayoutResultsEventHandler)Delegate.Remove( this.m_layoutSuccessful, value );
				}
			}
		}

		protected virtual void OnLayoutSuccessful( LayoutResultsEventArgs eventArgs )
		{
			ILayoutSuccessful layoutSuccessful = eventArgs.Layoutable as ILayoutSuccessful;
			if( layoutSuccessful != null )
			{
				layoutSuccessful.OnLayoutSuccessful( this, eventArgs );
			}

			if ( m_layoutSuccessful != null )
			{
				m_layoutSuccessful( this, eventArgs );
			}
		}

		public event LayoutResultsEventHandler LayoutFailed
		{
			add
			{
				lock( this )
				{
					this.m_layoutFailed = (LayoutResultsEventHandler)Delegate.Combine( this.m_layoutFailed, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_layoutFailed = (LayoutResultsEventHandler)Delegate.Remove( this.m_layoutFailed, value );
				}
			}
		}

		
		protected virtual void OnLayoutFailed( LayoutResultsEventArgs eventArgs )
		{
			ILayoutFailed layoutFailed = eventArgs.Layoutable as ILayoutFailed;
			if( layoutFailed != null )
			{
				layoutFailed.OnLayoutFailed( this, eventArgs );
			}

			if (this.m_layoutFailed != null)
			{
				this.m_layoutFailed( this, eventArgs );
			}
		}

		
		public event LayoutResultsEventHandler LayoutCompleted
		{
			add
			{
				lock( this )
				{
					this.m_layoutCompleted = (LayoutResultsEventHandler)Delegate.Combine( this.m_layoutCompleted, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_layoutCompleted = (LayoutResultsEventHandler)Delegate.Remove( this.m_layoutCompleted, value );
				}
			}
		}

		
		protected virtual void OnLayoutCompleted( LayoutResultsEventArgs eventArgs )
		{
			ILayoutCompleted layoutCompleted = eventArgs.Layoutable as ILayoutCompleted;
			if( layoutCompleted != null )
			{
				layoutCompleted.OnLayoutCompleted( this, eventArgs );
			}

			if (this.m_layoutCompleted != null)
			{
				this.m_layoutCompleted( this, eventArgs );
			}
		}
		#endregion LayoutResultsEventHandler events

		#region LayoutEventHandler events

		public event LayoutEventHandler CutOff
		{
			add
			{
				lock( this )
				{
					this.m_cutoff = (LayoutEventHandler)Delegate.Combine( this.m_cutoff, value );
				}
			}
			remove
			{
				lock( this )
				{
					this.m_cutoff = (LayoutEventHandler)Delegate.Remove( this.m_cutoff, value );
				}
			}
		}

		
		/// <summary>
		/// Builds the event arguments and raises CutOff. Each call adds one to CutOffCount until
		/// the next adequate size-limits post.
		/// </summary>
		public void TriggerCutOff( ILayoutable layoutable, LayoutPhase layoutPhase, LayoutableCollection parentList, object context )
		{
			LayoutEventArgs evArgs = new LayoutEventArgs( layoutable, layoutPhase, parentList, context );
			this.TriggerCutOff( evArgs );
		}

		#endregion LayoutEventHandler events

		#region Event handler dispatchers

		public void TriggerCutOff( LayoutEventArgs eventArgs )
		{
			// The count goes up before the handlers run, so they already see the new value.
			this.CutOffCountInternal += 1;
			this.OnCutOff( eventArgs );
		}

		protected virtual void OnCutOff( LayoutEventArgs eventArgs )
		{
			ICutOff cutOff = eventArgs.Layoutable as ICutOff;
			if( cutOff != null )
			{
				cutOff.OnCutOff( this, eventArgs );
			}

			if( m_cutoff != null )
			{
				m_cutoff( this, eventArgs );
			}
		}

		#endregion Event handler dispatchers
	}
}
