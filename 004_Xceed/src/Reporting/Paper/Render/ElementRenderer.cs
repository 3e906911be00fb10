/*
 * Renders one report element by pairing it with a layout Area and an AreaResults, and runs them
 * through a sequence of phases: setup, prepare, render, export, end and cleanup. Per-renderer
 * values are kept in a keyed property table. Most layout getters return a stored override when one
 * exists and otherwise fall back to the element's own value, so a renderer matches its element
 * until something writes an override. EvaluateExpressions writes those overrides for element
 * expressions whose schedule matches the current phase: SetupRender passes OnSetup and
 * PrepareRender passes EveryPage. PrepareRender then copies the resolved layout values onto the
 * Area, which SetupRender must have created first. Event accessors and On* raisers let listeners
 * observe each phase, and repeat-with support tracks another element's renderer through the
 * environment's renderer dictionary.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

using System.Security;
using Xceed.Utils.Collections ;

using Xceed.Reporting.Paper.DesSer ;

namespace Xceed.Reporting.Paper.Render
{
	/// <summary>
	/// The explicit interface members (size limits, cut-off, renderer changed, border
	/// keep-together) forward to protected virtual methods. Subclasses change these reactions by
	/// overriding the protected methods, not by reimplementing the interfaces.
	/// </summary>
	internal abstract class ElementRenderer : IRendererEvents , IRepeatWithRenderer, ILayoutableRenderer, IRenderer, ILayoutable, IRendererResults, IBorderMainRenderer, AreaResults.IInadequateSizeLimitsPosted, AreaResults.ICutOff, RendererDictionary.IRendererChangedEventHandler
	{
		#region Constructors and core

		/// <summary>
		/// PropertyTable is created before SetElement and before any other use, because every
		/// overridable getter consults it first. RenderCount starts at -1, which
		/// DecrementRenderCount leaves as it is because it only decrements positive counts.
		/// </summary>
		public ElementRenderer(Element element)
		{
			PropertyTable = new LightHashtable();
			SetElement(element);

			RenderCount = -1;
		}		// public ElementRenderer(Element element)

		/// <summary>
		/// Swaps the element without clearing PropertyTable, so overrides stored while serving the
		/// previous element still take precedence over the new element's values.
		/// </summary>
		public void SetElement(Element element)
		{
			ElementInternal = element;
		}		// public void SetElement(Element element)

		/// <summary>
		/// Runs only when Dispose() was never called, since Dispose suppresses finalization;
		/// passing false follows the dispose pattern of leaving other managed objects alone during
		/// finalization.
		/// </summary>
		~ElementRenderer()
		{
			Dispose(false);
		}		// ~ElementRenderer()

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after the managed cleanup keeps the finalizer from running
			// a second Dispose(false) pass later.
			GC.SuppressFinalize(this);
		}		// public void Dispose()

		/// <summary>
		/// The base holds nothing to release; subclasses override this and free managed objects
		/// only when the flag is true.
		/// </summary>
		protected virtual void Dispose(bool disposeManagedResources)
		{
		}		// protected virtual void Dispose(bool disposeManagedResources)

		#endregion		// Constructors

		#region IRenderer members

		/// <summary>
		/// Creates a fresh Area and AreaResults through the virtual factories, so subclasses can
		/// supply specialized types. If either factory returns null, the method returns false,
		/// evaluates no expressions and sets up no repeat-with tracking. With the base factories
		/// both objects are always created.
		/// </summary>
		public virtual bool SetupRender(Environment environment)
		{
			Element element = this.Element ;
	
			AreaInternal = CreateArea(environment);
			ResultsInternal = CreateAreaResults(AreaInternal, environment);
	
			// Setup counts as successful only when both objects exist, because PrepareRender and
			// Export dereference them later.
			bool setupOk = (AreaInternal != null) && (ResultsInternal != null);
			if (setupOk)
			{
				// OnSetup expressions run before RepeatWithElement is read, so a RepeatWith
				// expression scheduled for setup decides which element is tracked just below.
				EvaluateExpressions(ExpressionSchedule.OnSetup, environment);

				Element repeatWithElement = RepeatWithElement;
				if (repeatWithElement != null)
				{
					// Subscribes to changes of that element's entry in the renderer dictionary and
					// takes its current renderer as RepeatWith.
					InitializeRepeatWith(repeatWithElement, environment);
				}		// if (repeatWithElement != null)
			}		// if (setupOk)
			return setupOk;
		}		// public virtual bool SetupRender(Environment environment)

		/// <summary>
		/// Hook for subclasses; the base keeps no per-render state that needs resetting.
		/// </summary>
		public virtual void ResetRender(Environment environment)
		{
		}		// public virtual void ResetRender(Environment environment)

		/// <summary>
		/// Evaluates EveryPage expressions first, so Visible and the layout values reflect the
		/// current page before they are pushed to the Area. Returns the effective Visible. A hidden
		/// element leaves the Area untouched, so it keeps the values from an earlier call.
		/// SetupRender must have succeeded first: a visible element dereferences AreaInternal.
		/// </summary>
		public virtual bool PrepareRender(Environment environment)
		{
			EvaluateExpressions(ExpressionSchedule.EveryPage, environment);

			bool visible = Visible;

			#region BorderRootRenderer

			// The border root follows the element's visibility even when the element is hidden, so
			// its borders are shown or hidden together with it.
			if (BorderRootRenderer != null)
			{
				BorderRootRenderer.Visible = visible;
			}		// if (BorderRootRenderer != null)

			#endregion

			if (visible)
			{
				Area area = AreaInternal;
				// Each value here comes through the override-or-element getters, so the Area
				// receives the effective value and not necessarily the element's own setting.
				area.Weight = Weight;
				area.SizeLimitOverrides = SizeLimitOverrides;

				// FixedBounds already includes any X, Y or Location expression result, because
				// those setters write into FixedBounds.
				area.FixedBounds = FixedBounds;
				area.RelativeBounds = RelativeBounds;

				area.UseDefaultWidth = UseDefaultWidth;
				area.UseDefaultHeight = UseDefaultHeight;
				area.HorizontalStepRules = HorizontalStepRules;
				area.VerticalStepRules = VerticalStepRules;
				// The "this." qualifier picks the Layouter property over the Layouter type of the
				// same name.
				area.Layouter = this.Layouter;

				area.FavorPhysicalWidth = FavorPhysicalWidth;
				area.FavorPhysicalHeight = FavorPhysicalHeight;
			}		// if (visible)

			return visible;
		}		// public virtual bool PrepareRender(Environment environment)

		/// <summary>
		/// The base draws nothing and returns false; concrete renderers override this with their
		/// drawing.
		/// </summary>
		public virtual bool Render(Environment environment)
		{
			return false;
		}		// public virtual bool Render(Environment environment)

		/// <summary>
		/// Copies the laid-out bounds from the results to the exporter, so overrides that call the
		/// base start with the bounds set. ResultsInternal must be non-null, which holds only
		/// between SetupRender and CleanupRender.
		/// </summary>
		public virtual bool Export(Exporter exporter, Environment environment)
		{
			exporter.Bounds = ResultsInternal.Bounds;
			return false;
		}		// public virtual bool Export(Exporter exporter, Environment environment)

		/// <summary>
		/// The base returns false and leaves the inconclusive flag as the caller passed it.
		/// </summary>
		public virtual bool EndRender(Environment environment, ref bool inconclusive)
		{
			return false;
		}		// public virtual bool EndRender(Environment environment, ref bool inconclusive)

		/// <summary>
		/// Dropping the Area and the results forces the next SetupRender to build fresh ones, and
		/// Area and Results read null until then. PropertyTable is not cleared, so overrides
		/// written by expressions carry over into the next run unless they are evaluated again.
		/// </summary>
		public virtual void CleanupRender(Environment environment)
		{
			AreaInternal = null;
			ResultsInternal = null;
		}		// public virtual void CleanupRender(Environment environment)

		/// <summary>
		/// Virtual factory that SetupRender calls once per run; a subclass returning null makes
		/// setup fail.
		/// </summary>
		public virtual Area CreateArea(Environment e)
		{
			return new Area();
		}		// public virtual Area CreateArea(Environment e)

		/// <summary>
		/// Factory for the results paired with the area; a null return makes SetupRender report
		/// failure.
		/// </summary>
		public virtual AreaResults CreateAreaResults(Area area, Environment e)
		{
			AreaResults results = new AreaResults();
			return results;
		}		// public virtual AreaResults CreateAreaResults(Area area, Environment e)

		#endregion IRenderer members

		#region ILayoutableRenderer members

		/// <summary>
		/// The base adds no size constraints and leaves minmax unchanged; layoutable subclasses
		/// fill it in.
		/// </summary>
		public virtual void GetMinMax(MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context)
		{
		}		// public virtual void GetMinMax(MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context)

		#endregion		// ILayoutableRenderer members

		#region Public Properties

		/// <summary>
		/// Gets the Area instance related to the Element being rendered.
		/// </summary>
		/// <value>An Area instance.</value>
		public Area Area
		{
			get
			{
				// Null before SetupRender and after CleanupRender.
				return AreaInternal;
			}
		}		// public Area Area { get }

		/// <summary>
		/// Gets the Results for the Area this element renderer is defined against.
		/// </summary>
		public AreaResults Results
		{
			get
			{
				// Null before SetupRender and after CleanupRender; Export depends on it being set.
				return ResultsInternal;
			}
		}		// public AreaResults Results { get }

		#endregion		// Public Properties

		#region Other event handlers and event raisers

		/// <summary>
		/// Explicit interface member that routes the notification to the overridable method below.
		/// </summary>
		void AreaResults.IInadequateSizeLimitsPosted.OnInadequateSizeLimitsPosted(AreaResults sender, SizeLimitsPostedEventArgs eventArgs)
		{
			OnInadequateSizeLimitsPosted(sender, eventArgs);
		}		// void IInadequateSizeLimitsPosted.OnInadequateSizeLimitsPosted(AreaResults sender, SizeLimitsPostedEventArgs eventArgs)

		/// <summary>
		/// Passes this renderer together with the sender and the arguments on to Engine.
		/// </summary>
		protected virtual void OnInadequateSizeLimitsPosted(AreaResults sender, SizeLimitsPostedEventArgs eventArgs)
		{
			Engine.OnInadequateSizeLimitsPosted(this, sender, eventArgs);
		}		// protected virtual void OnInadequateSizeLimitsPosted(AreaResults sender, SizeLimitsPostedEventArgs eventArgs)

		#endregion Other event handlers and event raisers

		#region Event delegate save and load

		/// <summary>
		/// Removes this handler for the element before adding it again, so repeated calls for the
		/// same element do not stack subscriptions. RepeatWith is then resolved by feeding the
		/// dictionary's current renderer through the same handler a real change notification uses,
		/// with no old renderer.
		/// </summary>
		protected void InitializeRepeatWith(Element element, Environment environment)
		{
			RendererDictionary rd = environment.RendererDictionary;
			rd.RemoveRendererChangedHandler(element, this);
			// Clearing RepeatWith is required because the change handler only assigns it while it
			// is null; without this a renderer from an earlier run would stick.
			RepeatWith = null;

			// When element is null, the method only unsubscribes, and RepeatWith stays null.
			if (element != null)
			{
				rd.AddRenderedChangedHandler(element, this);

				// The cast is needed because RendererChanged is an explicit interface
				// implementation and cannot be called through the class type.
				var eh = (RendererDictionary.IRendererChangedEventHandler)this;
				// If the lookup yields null, RepeatWith stays null, and a later change
				// notification for this key can still fill it.
				ElementRenderer renderer = rd[element];
				eh.RendererChanged(rd, element, null, renderer);
			}		// if (element != null)
		}		// protected void InitializeRepeatWith(Element element, Environment environment)

		/// <summary>
		/// Ignores keys other than the current RepeatWithElement, compared by reference identity.
		/// The new renderer is accepted only while RepeatWith is null, so the first renderer seen
		/// sticks and oldRenderer is never consulted. For example, renderer A is taken at setup; if
		/// the dictionary later switches to B, RepeatWith stays A until InitializeRepeatWith clears
		/// it.
		/// </summary>
		void RendererDictionary.IRendererChangedEventHandler.RendererChanged(RendererDictionary sender, Element key, ElementRenderer oldRenderer, ElementRenderer newRenderer)
		{
			if (!object.ReferenceEquals(key, RepeatWithElement))
				return ;

			if (RepeatWith == null)
			{
				RepeatWith = newRenderer;
			}		// if (RepeatWith == null)
		}		// void IRendererChangedEventHandler.RendererChanged(RendererDictionary sender, Element key, ElementRenderer oldRenderer, ElementRenderer newRenderer)

		#endregion Event delegate save and load

		#region IBorderMainRenderer members

		#region Public Properties

		/// <summary>
		/// Stored only in the property table with no element fallback, so it reads null until
		/// someone assigns it.
		/// </summary>
		public Border Border
		{
			get
			{
				Border element = (Border) PropertyTable[s_borderPropertyKey];
				return element;
			}
			set { PropertyTable[s_borderPropertyKey] = value; }
		}		// public Border Border { get,set }

		/// <summary>
		/// Created lazily on first read and cached in the property table. The initial capacity is
		/// taken from Borders.Count at that moment and is only a sizing hint; later changes to
		/// Borders do not resize or refill the list. Borders must be non-null on the first read.
		/// </summary>
		public IList BorderElementRenderers
		{
			get
			{
				IList borderElementRenderers = (IList)PropertyTable[s_borderElementRenderersPropertyKey];
				if (borderElementRenderers == null)
				{
					borderElementRenderers = new ArrayList(Borders.Count);
					PropertyTable[s_borderElementRenderersPropertyKey] = borderElementRenderers ;
				}		// if (borderElementRenderers == null)
				return borderElementRenderers;
			}
		}		// public IList BorderElementRenderers { get }

		/// <summary>
		/// Stored only in the property table; it stays null until assigned, which is why
		/// PrepareRender checks it before setting visibility.
		/// </summary>
		public BorderRootRenderer BorderRootRenderer
		{
			get
			{
				BorderRootRenderer renderer = (BorderRootRenderer)PropertyTable[s_borderRootRendererPropertyKey];
				return renderer;
			}
			set
			{
				PropertyTable[s_borderRootRendererPropertyKey] = value;
			}
		}		// public BorderRootRenderer BorderRootRenderer { get,set }

		#endregion		// Public Properties

		/// <summary>
		/// Explicit interface member that forwards to the overridable handler below.
		/// </summary>
		void IBorderMainRenderer.OnBorderKeepTogetherFailed(GroupAreaResults sender, KeepTogetherEventArgs eventArgs)
		{
			OnBorderKeepTogetherFailed(sender, eventArgs);
		}		// void IBorderMainRenderer.OnBorderKeepTogetherFailed(GroupAreaResults sender, KeepTogetherEventArgs eventArgs)

		/// <summary>
		/// The base ignores keep-together failures of its border group; subclasses override to
		/// react.
		/// </summary>
		protected virtual void OnBorderKeepTogetherFailed(GroupAreaResults sender, KeepTogetherEventArgs eventArgs)
		{
		}		// protected virtual void OnBorderKeepTogetherFailed(GroupAreaResults sender, KeepTogetherEventArgs eventArgs)

		#endregion IBorderMainRenderer members

		#region IRepeatWithRenderer Implementation 

		/// <summary>
		/// Decrements only positive counts, so the count stops at zero and the initial -1 is never
		/// changed. For example, 2 gives 1, then 0, then 0 again, while -1 stays -1. Returns the
		/// count after the step.
		/// </summary>
		public int DecrementRenderCount()
		{
			if (RenderCount > 0)
				RenderCount--;

			return RenderCount;
		}

		#endregion IRepeatWithRenderer Implementation

		#region Protected fields

		/// <summary>
		/// Set by SetupRender from the factories and cleared by CleanupRender; subclasses rely on
		/// it only between those two calls.
		/// </summary>
		protected Area AreaInternal;
		protected AreaResults ResultsInternal;
		/// <summary>
		/// Public and writable by callers; -1 from the constructor, and changed here only by
		/// DecrementRenderCount.
		/// </summary>
		public int RenderCount;

		#endregion Protected fields

		#region IRendererResults Implementation

		/// <summary>
		/// Storage for the results of the last run of each phase. Nothing in this class assigns
		/// these fields except the property setters, so whoever runs the phases records the
		/// results.
		/// </summary>
		protected BooleanObject m_setupRenderResult;
		protected BooleanObject m_prepareRenderResult;
		protected BooleanObject m_renderResult;
		/// <summary>
		/// Export's result and the end-render inconclusive flag are plain bools, while the other
		/// phase results use BooleanObject.
		/// </summary>
		protected bool m_exportResult;
		protected BooleanObject m_endRenderResult;
		protected bool m_endRenderResultInconclusive;


		/// <summary>
		/// Gets and sets the result of the last SetupRender operation applied to the Element.
		/// </summary>
		/// <value>
		/// TRUE if the last perform setup operation returned TRUE, FALSE if it returned FALSE, NULL if no result is available.
		/// </value>
		public BooleanObject SetupRenderResult
		{
			// The doc comment says a null value means no result is available yet.
			get { return m_setupRenderResult; }
			set { m_setupRenderResult = value; }
		}		// public BooleanObject SetupRenderResult { get,set }

		public BooleanObject PrepareRenderResult
		{
			get { return m_prepareRenderResult; }
			set { m_prepareRenderResult = value; }
		}		// public BooleanObject PrepareRenderResult { get,set }

		public BooleanObject RenderResult
		{
			get { return m_renderResult; }
			set { m_renderResult = value; }
		}		// public BooleanObject RenderResult { get,set }

		public bool ExportResult
		{
			get { return m_exportResult; }
			set { m_exportResult = value; }
		}		// public bool ExportResult { get,set }

		public BooleanObject EndRenderResult
		{
			get { return m_endRenderResult; }
			set { m_endRenderResult = value; }
		}		// public BooleanObject EndRenderResult { get,set }

		public bool EndRenderResultInconclusive
		{
			get { return m_endRenderResultInconclusive; }
			set { m_endRenderResultInconclusive = value; }
		}		// public bool EndRenderResultInconclusive { get,set }

		#endregion IRendererResults Implementation

		#region IRendererEvents Implementation

		/// <summary>
		/// One backing delegate per event. Each is null while it has no subscribers, and every
		/// raiser checks for null before invoking.
		/// </summary>
		private RendererEventHandler m_setupRenderInvoked;
		private ResultRendererEventHandler m_setupRenderCompleted;
		private RendererEventHandler m_resetRenderInvoked;
		private RendererEventHandler m_resetRenderCompleted;
		private RendererEventHandler m_prepareRenderInvoked;
		private ResultRendererEventHandler m_prepareRenderCompleted;
		private RendererRenderEventHandler m_renderInvoked;
		private ResultRendererRenderEventHandler m_renderCompleted;
		private RendererRenderEventHandler m_exportInvoked;
		private ResultRendererRenderEventHandler m_exportCompleted;
		private RendererEventHandler m_endRenderInvoked;
		private ResultResetRendererEventHandler m_endRenderCompleted;
		private RendererEventHandler m_cleanupRenderInvoked;
		private RendererEventHandler m_cleanupRenderCompleted;
		
		public event RendererEventHandler SetupRenderInvoked
		{
			// Delegate.Combine with a null field returns the added handler, so the first
			// subscription works. Delegate.Remove returns null once the last handler is removed,
			// which returns the event to its no-subscriber state.
			add { m_setupRenderInvoked = (RendererEventHandler) Delegate.Combine(m_setupRenderInvoked, value); }
			remove { m_setupRenderInvoked = (RendererEventHandler) Delegate.Remove(m_setupRenderInvoked, value); }
		}		// public event RendererEventHandler SetupRenderInvoked { add,remove }

		public event ResultRendererEventHandler SetupRenderCompleted
		{
			add { m_setupRenderCompleted = (ResultRendererEventHandler) Delegate.Combine(m_setupRenderCompleted, value); }
			remove { m_setupRenderCompleted = (ResultRendererEventHandler) Delegate.Remove(m_setupRenderCompleted, value); }
		}		// public event ResultRendererEventHandler SetupRenderCompleted { add,remove }

		public event RendererEventHandler ResetRenderInvoked
		{
			add { m_resetRenderInvoked = (RendererEventHandler) Delegate.Combine(m_resetRenderInvoked, value); }
			remove { m_resetRenderInvoked = (RendererEventHandler) Delegate.Remove(m_resetRenderInvoked, value); }
		}		// public event RendererEventHandler ResetRenderInvoked { add,remove }

		public event RendererEventHandler ResetRenderCompleted
		{
			add { m_resetRenderCompleted = (RendererEventHandler) Delegate.Combine(m_resetRenderCompleted, value); }
			remove { m_resetRenderCompleted = (RendererEventHandler) Delegate.Remove(m_resetRenderCompleted, value); }
		}		// public event RendererEventHandler ResetRenderCompleted { add,remove }

		public event RendererEventHandler PrepareRenderInvoked
		{
			add { m_prepareRenderInvoked = (RendererEventHandler) Delegate.Combine(m_prepareRenderInvoked, value); }
			remove { m_prepareRenderInvoked = (RendererEventHandler) Delegate.Remove(m_prepareRenderInvoked, value); }
		}		// public event RendererEventHandler PrepareRenderInvoked { add,remove }

		public event ResultRendererEventHandler PrepareRenderCompleted
		{
			add { m_prepareRenderCompleted = (ResultRendererEventHandler) Delegate.Combine(m_prepareRenderCompleted, value); }
			remove { m_prepareRenderCompleted = (ResultRendererEventHandler) Delegate.Remove(m_prepareRenderCompleted, value); }
		}		// public event ResultRendererEventHandler PrepareRenderCompleted { add,remove }

		public event RendererRenderEventHandler RenderInvoked
		{
			add { m_renderInvoked = (RendererRenderEventHandler) Delegate.Combine(m_renderInvoked, value); }
			remove { m_renderInvoked = (RendererRenderEventHandler) Delegate.Remove(m_renderInvoked, value); }
		}		// public event RendererRenderEventHandler RenderInvoked { add,remove }

		public event ResultRendererRenderEventHandler RenderCompleted
		{
			add { m_renderCompleted = (ResultRendererRenderEventHandler) Delegate.Combine(m_renderCompleted, value); }
			remove { m_renderCompleted = (ResultRendererRenderEventHandler) Delegate.Remove(m_renderCompleted, value); }
		}		// public event ResultRendererRenderEventHandler RenderCompleted { add,remove }

		public event RendererRenderEventHandler ExportInvoked
		{
			add { m_exportInvoked = (RendererRenderEventHandler) Delegate.Combine(m_exportInvoked, value); }
			remove { m_exportInvoked = (RendererRenderEventHandler) Delegate.Remove(m_exportInvoked, value); }
		}		// public event RendererRenderEventHandler ExportInvoked { add,remove }

		public event ResultRendererRenderEventHandler ExportCompleted
		{
			add { m_exportCompleted = (ResultRendererRenderEventHandler) Delegate.Combine(m_exportCompleted, value); }
			remove { m_exportCompleted = (ResultRendererRenderEventHandler) Delegate.Remove(m_exportCompleted, value); }
		}		// public event ResultRendererRenderEventHandler ExportCompleted { add,remove }

		public event RendererEventHandler EndRenderInvoked
		{
			add { m_endRenderInvoked = (RendererEventHandler) Delegate.Combine(m_endRenderInvoked, value); }
			remove { m_endRenderInvoked = (RendererEventHandler) Delegate.Remove(m_endRenderInvoked, value); }
		}		// public event RendererEventHandler EndRenderInvoked { add,remove }

		public event ResultResetRendererEventHandler EndRenderCompleted
		{
			add { m_endRenderCompleted = (ResultResetRendererEventHandler) Delegate.Combine(m_endRenderCompleted, value); }
			remove { m_endRenderCompleted = (ResultResetRendererEventHandler) Delegate.Remove(m_endRenderCompleted, value); }
		}		// public event ResultResetRendererEventHandler EndRenderCompleted { add,remove }

		public event RendererEventHandler CleanupRenderInvoked
		{
			add { m_cleanupRenderInvoked = (RendererEventHandler) Delegate.Combine(m_cleanupRenderInvoked, value); }
			remove { m_cleanupRenderInvoked = (RendererEventHandler) Delegate.Remove(m_cleanupRenderInvoked, value); }
		}		// public event RendererEventHandler CleanupRenderInvoked { add,remove }

		public event RendererEventHandler CleanupRenderCompleted
		{
			add { m_cleanupRenderCompleted = (RendererEventHandler) Delegate.Combine(m_cleanupRenderCompleted, value); }
			remove { m_cleanupRenderCompleted = (RendererEventHandler) Delegate.Remove(m_cleanupRenderCompleted, value); }
		}		// public event RendererEventHandler CleanupRenderCompleted { add,remove }


		/// <summary>
		/// Public and virtual so subclasses can add behavior around the notification. No method of
		/// this class calls the phase raisers, so the caller that runs each phase must invoke them.
		/// </summary>
		public virtual void OnSetupRenderInvoked(RendererEventArgs eventArgs)
		{
			if (m_setupRenderInvoked != null)
				m_setupRenderInvoked(this, eventArgs);
		}		// public virtual void OnSetupRenderInvoked(RendererEventArgs eventArgs)

		/// <summary>
		/// Completion raisers for setup, prepare, render and export carry result event args, so
		/// listeners can see the outcome of that phase.
		/// </summary>
		public virtual void OnSetupRenderCompleted(ResultRendererEventArgs eventArgs)
		{
			if (m_setupRenderCompleted != null)
				m_setupRenderCompleted(this, eventArgs);
		}		// public virtual void OnSetupRenderCompleted(ResultRendererEventArgs eventArgs)

		public virtual void OnResetRenderInvoked(RendererEventArgs eventArgs)
		{
			if (m_resetRenderInvoked != null)
				m_resetRenderInvoked(this, eventArgs);
		}		// public virtual void OnResetRenderInvoked(RendererEventArgs eventArgs)

		/// <summary>
		/// Reset completion uses plain RendererEventArgs because ResetRender returns nothing.
		/// </summary>
		public virtual void OnResetRenderCompleted(RendererEventArgs eventArgs)
		{
			if (m_resetRenderCompleted != null)
				m_resetRenderCompleted(this, eventArgs);
		}		// public virtual void OnResetRenderCompleted(RendererEventArgs eventArgs)

		public virtual void OnPrepareRenderInvoked(RendererEventArgs eventArgs)
		{
			if (m_prepareRenderInvoked != null)
				m_prepareRenderInvoked(this, eventArgs);
		}		// public virtual void OnPrepareRenderInvoked(RendererEventArgs eventArgs)

		public virtual void OnPrepareRenderCompleted(ResultRendererEventArgs eventArgs)
		{
			if (m_prepareRenderCompleted != null)
				m_prepareRenderCompleted(this, eventArgs);
		}		// public virtual void OnPrepareRenderCompleted(ResultRendererEventArgs eventArgs)

		public virtual void OnRenderInvoked(RendererRenderEventArgs eventArgs)
		{
			if (m_renderInvoked != null)
				m_renderInvoked(this, eventArgs);
		}		// public virtual void OnRenderInvoked(RendererRenderEventArgs eventArgs)

		public virtual void OnRenderCompleted(ResultRendererRenderEventArgs eventArgs)
		{
			if (m_renderCompleted != null)
				m_renderCompleted(this, eventArgs);
		}		// public virtual void OnRenderCompleted(ResultRendererRenderEventArgs eventArgs)

		public virtual void OnExportInvoked(RendererRenderEventArgs eventArgs)
		{
			if (m_exportInvoked != null)
				m_exportInvoked(this, eventArgs);
		}		// public virtual void OnExportInvoked(RendererRenderEventArgs eventArgs)

		public virtual void OnExportCompleted(ResultRendererRenderEventArgs eventArgs)
		{
			if (m_exportCompleted != null)
				m_exportCompleted(this, eventArgs);
		}		// public virtual void OnExportCompleted(ResultRendererRenderEventArgs eventArgs)

		public virtual void OnEndRenderInvoked(RendererEventArgs eventArgs)
		{
			if (m_endRenderInvoked != null)
				m_endRenderInvoked(this, eventArgs);
		}		// public virtual void OnEndRenderInvoked(RendererEventArgs eventArgs)

		/// <summary>
		/// End-render completion uses its own args type, which matches EndRender's extra
		/// inconclusive output.
		/// </summary>
		public virtual void OnEndRenderCompleted(ResultResetRendererEventArgs eventArgs)
		{
			if (m_endRenderCompleted != null)
				m_endRenderCompleted(this, eventArgs);
		}		// public virtual void OnEndRenderCompleted(ResultResetRendererEventArgs eventArgs)

		/// <summary>
		/// Cleanup events carry plain args because CleanupRender returns no result.
		/// </summary>
		public virtual void OnCleanupRenderInvoked(RendererEventArgs eventArgs)
		{
			if (m_cleanupRenderInvoked != null)
				m_cleanupRenderInvoked(this, eventArgs);
		}		// public virtual void OnCleanupRenderInvoked(RendererEventArgs eventArgs)

		public virtual void OnCleanupRenderCompleted(RendererEventArgs eventArgs)
		{
			if (m_cleanupRenderCompleted != null)
				m_cleanupRenderCompleted(this, eventArgs);
		}		// public virtual void OnCleanupRenderCompleted(RendererEventArgs eventArgs)

		#endregion IRendererEvents Implementation

		/// <summary>
		/// Filled by the renderer-changed handler with the tracked element's renderer, and cleared
		/// by InitializeRepeatWith; callers may also set it directly.
		/// </summary>
		public IRepeatWithRenderer RepeatWith
		{
			get { return m_repeatWith; }
			set { m_repeatWith = value; }
		}		// public IRepeatWithRenderer RepeatWith { get,set }

		/// <summary>
		/// Explicit interface member that forwards the cut-off notice to the overridable method
		/// below.
		/// </summary>
		void AreaResults.ICutOff.OnCutOff(AreaResults sender, LayoutEventArgs eventArgs)
		{
			OnCutOff(sender, eventArgs);
		}		// void ICutOff.OnCutOff(AreaResults sender, LayoutEventArgs eventArgs)

		/// <summary>
		/// Notifies Engine first, then raises CutoffFromPage for local listeners. The layout
		/// context must hold an Environment or null, or the cast that builds the renderer args
		/// throws.
		/// </summary>
		protected virtual void OnCutOff(AreaResults sender, LayoutEventArgs eventArgs)
		{
			Engine.OnCutOffFromPage(this, sender, eventArgs);

			RendererEventArgs rendererEventArgs = new RendererEventArgs((Environment) eventArgs.Context);
			OnCutOffFromPage(rendererEventArgs);
		}		// protected virtual void OnCutOff(AreaResults sender, LayoutEventArgs eventArgs)

		#region IRendererStateEvents Implementation

		/// <summary>
		/// Backing delegate for CutoffFromPage; it is null while nobody subscribes.
		/// </summary>
		private RendererEventHandler m_cutoffFromPage;

		public event RendererEventHandler CutoffFromPage
		{
			add { m_cutoffFromPage = (RendererEventHandler) Delegate.Combine(m_cutoffFromPage, value); }
			remove { m_cutoffFromPage = (RendererEventHandler) Delegate.Remove(m_cutoffFromPage, value); }
		}		// public event RendererEventHandler CutoffFromPage { add,remove }

		/// <summary>
		/// Protected, so only this class and its subclasses can raise the cut-off event; it is a
		/// no-op without subscribers.
		/// </summary>
		protected void OnCutOffFromPage(RendererEventArgs eventArgs)
		{
			if (m_cutoffFromPage != null)
				m_cutoffFromPage(this, eventArgs);
		}		// protected void OnCutOffFromPage(RendererEventArgs eventArgs)

		#endregion IRendererStateEvents Implementation

		#region Protected members

		/// <summary>Gets the Element instance this ElementRenderer instance is defined against.</summary>
		/// <value>An Element instance.</value>
		public Element Element
		{
			get
			{
				// Returns the element most recently passed to SetElement; every override getter
				// falls back to it.
				return ElementInternal;
			}
		}		// public Element Element { get }

		#endregion Protected members

		#region Private fields

		/// <summary>
		/// Each key is its own object instance, and PropertyTable compares keys by reference, so
		/// the keys cannot collide with each other or with keys added elsewhere.
		/// </summary>
		private static readonly object s_borderPropertyKey = new object();
		private static readonly object s_borderElementRenderersPropertyKey = new object();
		private static readonly object s_borderRootRendererPropertyKey = new object();

		#endregion Private fields

		#region Evaluator protected methods

		#region CanEvaluateExpression() methods

		/// <summary>
		/// Uses DontCare as the replacement for a Default schedule. For a concrete phase such as
		/// OnSetup, an expression left on Default therefore never matches.
		/// </summary>
		protected bool CanEvaluateExpression(ExpressionSchedule currentTime, Expression expression)
		{
			bool canEvaluate = CanEvaluateExpression(currentTime, expression, ExpressionSchedule.DontCare);
			return canEvaluate;
		}		// protected bool CanEvaluateExpression(ExpressionSchedule currentTime, Expression expression)

		/// <summary>
		/// A null expression can never be evaluated. A Default schedule is replaced by the
		/// alternate before the comparison. For example, an expression on Default with an alternate
		/// of EveryPage matches only when currentTime is EveryPage.
		/// </summary>
		protected bool CanEvaluateExpression(ExpressionSchedule currentTime, Expression expression, ExpressionSchedule alternateExpressionSchedule)
		{
			bool canEvaluate = (expression != null);
			if (canEvaluate)
			{
				ExpressionSchedule schedule = expression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
				{
					schedule = alternateExpressionSchedule ;
				}		// if (schedule == ExpressionSchedule.Default)
				canEvaluate = (schedule == currentTime);
			}		// if (canEvaluate)
			return canEvaluate;
		}		// protected bool CanEvaluateExpression(ExpressionSchedule currentTime, Expression expression, ExpressionSchedule alternateExpressionSchedule)

		#endregion CanEvaluateExpression() methods

		#region EvaluateExpressions(ExpressionSchedule currentTime, Environment environment)

		/// <summary>
		/// Every block follows the same pattern. It skips a missing expression, takes the
		/// expression's schedule, replaces Default with the element's per-property schedule, and
		/// evaluates and stores the value only when that schedule equals currentTime. The order
		/// matters because several blocks write the same override and the last write wins: X, Y and
		/// Location are overwritten by FixedBounds; the min, max, default and fixed sizes by
		/// SizeLimitOverrides; the per-axis flags by UseDefaultSize; and the per-axis step rules by
		/// StepRules.
		/// </summary>
		public virtual void EvaluateExpressions(ExpressionSchedule currentTime, Environment environment)
		{
			// currentTime must be a concrete phase; Default and DontCare only stand in for a
			// schedule on an expression. The check runs in debug builds only.
			Debug.Assert(!(currentTime == ExpressionSchedule.Default || currentTime == ExpressionSchedule.DontCare));
			// Expressions are read from the element, but each result is stored as a renderer
			// override, so the element itself is never modified.
			Element element = Element;

			BooleanExpression visibleExpression = element.VisibleExpression;
			if (visibleExpression != null)
			{
				ExpressionSchedule schedule = visibleExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.VisibleExpressionSchedule;
				if (schedule == currentTime)
				{
					// The result is stored as an override, which PrepareRender reads back through
					// Visible in the same call.
					bool visible = visibleExpression.EvaluateBoolean(this, environment);
					Visible = visible;
				}		// if (schedule == currentTime)
			}		// if (visibleExpression != null)

			DoubleExpression xExpression = element.XExpression;
			if (xExpression != null)
			{
				ExpressionSchedule schedule = xExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.XExpressionSchedule;
				if (schedule == currentTime)
				{
					// The X setter keeps the other coordinates of the effective bounds and changes
					// only X.
					double x = xExpression.EvaluateDouble(this, environment);
					this.X = x ;
				}		// if (schedule == currentTime)
			}		// if (xExpression != null)

			DoubleExpression yExpression = element.YExpression;
			if (yExpression != null)
			{
				ExpressionSchedule schedule = yExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.YExpressionSchedule;
				if (schedule == currentTime)
				{
					double y = yExpression.EvaluateDouble(this, environment);
					this.Y = y;
				}		// if (schedule == currentTime)
			}		// if (yExpression != null)

			PointDExpression locationExpression = element.LocationExpression;
			if (locationExpression != null)
			{
				ExpressionSchedule schedule = locationExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.LocationExpressionSchedule;
				if (schedule == currentTime)
				{
					PointD location = locationExpression.EvaluatePointD(this, environment);
					// Location replaces both X and Y written earlier in the same pass, because all
					// three write into FixedBounds.
					Location = location;
				}		// if (schedule == currentTime)
			}		// if (locationExpression != null)

			RectangleDExpression fixedBoundsExpression = element.FixedBoundsExpression;
			if (fixedBoundsExpression != null)
			{
				ExpressionSchedule schedule = fixedBoundsExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.FixedBoundsExpressionSchedule;
				if (schedule == currentTime)
				{
					// Replaces the whole rectangle, discarding any X, Y or Location written
					// earlier in this pass. For example, X=10 followed by FixedBounds (0,0,50,20)
					// leaves X at 0.
					RectangleD rectangle = fixedBoundsExpression.EvaluateRectangleD(this, environment);
					FixedBounds = rectangle ;
				}		// if (schedule == currentTime)
			}		// if (fixedBoundsExpression != null)

			DoubleExpression minWidthExpression = element.MinWidthExpression;
			if (minWidthExpression != null)
			{
				ExpressionSchedule schedule = minWidthExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.MinWidthExpressionSchedule;
				if (schedule == currentTime)
				{
					// MinWidth and the size setters that follow each rewrite a copy of the
					// effective SizeLimitOverrides, so each one changes only its own part of the
					// limits.
					double width = minWidthExpression.EvaluateDouble(this, environment);
					MinWidth = width ;
				}		// if (schedule == currentTime)
			}		// if (minWidthExpression != null)

			DoubleExpression minHeightExpression = element.MinHeightExpression;
			if (minHeightExpression != null)
			{
				ExpressionSchedule schedule = minHeightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.MinHeightExpressionSchedule;
				if (schedule == currentTime)
				{
					double height = minHeightExpression.EvaluateDouble(this, environment);
					MinHeight = height ;
				}		// if (schedule == currentTime)
			}		// if (minHeightExpression != null)

			DoubleExpression maxWidthExpression = element.MaxWidthExpression;
			if (maxWidthExpression != null)
			{
				ExpressionSchedule schedule = maxWidthExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.MaxWidthExpressionSchedule;
				if (schedule == currentTime)
				{
					double width = maxWidthExpression.EvaluateDouble(this, environment);
					MaxWidth = width ;
				}		// if (schedule == currentTime)
			}		// if (maxWidthExpression != null)

			DoubleExpression maxHeightExpression = element.MaxHeightExpression;
			if (maxHeightExpression != null)
			{
				ExpressionSchedule schedule = maxHeightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.MaxHeightExpressionSchedule;
				if (schedule == currentTime)
				{
					double height = maxHeightExpression.EvaluateDouble(this, environment);
					MaxHeight = height ;
				}		// if (schedule == currentTime)
			}		// if (maxHeightExpression != null)

			DoubleExpression defaultWidthExpression = element.DefaultWidthExpression;
			if (defaultWidthExpression != null)
			{
				ExpressionSchedule schedule = defaultWidthExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.DefaultWidthExpressionSchedule;
				if (schedule == currentTime)
				{
					double width = defaultWidthExpression.EvaluateDouble(this, environment);
					DefaultWidth = width ;
				}		// if (schedule == currentTime)
			}		// if (defaultWidthExpression != null)

			DoubleExpression defaultHeightExpression = element.DefaultHeightExpression;
			if (defaultHeightExpression != null)
			{
				ExpressionSchedule schedule = defaultHeightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.DefaultHeightExpressionSchedule;
				if (schedule == currentTime)
				{
					double height = defaultHeightExpression.EvaluateDouble(this, environment);
					DefaultHeight = height ;
				}		// if (schedule == currentTime)
			}		// if (defaultHeightExpression != null)

			DoubleExpression widthExpression = element.WidthExpression;
			if (widthExpression != null)
			{
				ExpressionSchedule schedule = widthExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.WidthExpressionSchedule;
				if (schedule == currentTime)
				{
					// Width is stored as the fixed width inside the size limits, not as a separate
					// override.
					double width = widthExpression.EvaluateDouble(this, environment);
					this.Width = width ;
				}		// if (schedule == currentTime)
			}		// if (widthExpression != null)

			DoubleExpression heightExpression = element.HeightExpression;
			if (heightExpression != null)
			{
				ExpressionSchedule schedule = heightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.HeightExpressionSchedule;
				if (schedule == currentTime)
				{
					double height = heightExpression.EvaluateDouble(this, environment);
					this.Height = height;
				}		// if (schedule == currentTime)
			}		// if (heightExpression != null)

			SizeDExpression sizeExpression = element.SizeExpression;
			if (sizeExpression != null)
			{
				ExpressionSchedule schedule = sizeExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.SizeExpressionSchedule;
				if (schedule == currentTime)
				{
					// The SizeD result is narrowed to SizeF for the Size setter, which widens it
					// back to SizeD, so the value passes through single precision.
					SizeD size = sizeExpression.EvaluateSizeD(this, environment);
					this.Size = (SizeF) size;
				}		// if (schedule == currentTime)
			}		// if (sizeExpression != null)

			SizeLimitsExpression sizeLimitOverridesExpression = element.SizeLimitOverridesExpression;
			if (sizeLimitOverridesExpression != null)
			{
				ExpressionSchedule schedule = sizeLimitOverridesExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.SizeLimitOverridesExpressionSchedule;
				if (schedule == currentTime)
				{
					// Replaces the entire size limits, discarding any min, max, default or fixed
					// size written earlier in this pass.
					SizeLimits sizeLimitOverrides = sizeLimitOverridesExpression.EvaluateSizeLimits(this, environment);
					SizeLimitOverrides = sizeLimitOverrides ;
				}		// if (schedule == currentTime)
			}		// if (sizeLimitOverridesExpression != null)

			DoubleExpression weightExpression = element.WeightExpression;
			if (weightExpression != null)
			{
				ExpressionSchedule schedule = weightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.WeightExpressionSchedule;
				if (schedule == currentTime)
				{
					double weight = weightExpression.EvaluateDouble(this, environment);
					Weight = weight;
				}		// if (schedule == currentTime)
			}		// if (weightExpression != null)

			BooleanExpression useDefaultWidthExpression = element.UseDefaultWidthExpression;
			if (useDefaultWidthExpression != null)
			{
				ExpressionSchedule schedule = useDefaultWidthExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.UseDefaultWidthExpressionSchedule;
				if (schedule == currentTime)
				{
					bool useDefaultWidth = useDefaultWidthExpression.EvaluateBoolean(this, environment);
					UseDefaultWidth = useDefaultWidth;
				}		// if (schedule == currentTime)
			}		// if (useDefaultWidthExpression != null)

			BooleanExpression useDefaultHeightExpression = element.UseDefaultHeightExpression;
			if (useDefaultHeightExpression != null)
			{
				ExpressionSchedule schedule = useDefaultHeightExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.UseDefaultHeightExpressionSchedule;
				if (schedule == currentTime)
				{
					bool useDefaultHeight = useDefaultHeightExpression.EvaluateBoolean(this, environment);
					UseDefaultHeight = useDefaultHeight;
				}		// if (schedule == currentTime)
			}		// if (useDefaultHeightExpression != null)

			BooleanExpression useDefaultSizeExpression = element.UseDefaultSizeExpression;
			if (useDefaultSizeExpression != null)
			{
				ExpressionSchedule schedule = useDefaultSizeExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.UseDefaultSizeExpressionSchedule;
				if (schedule == currentTime)
				{
					// Applied after the per-axis flags, so when both are scheduled for the same
					// phase this value wins on both axes.
					bool useDefaultSize = useDefaultSizeExpression.EvaluateBoolean(this, environment);
					UseDefaultSize = useDefaultSize;
				}		// if (schedule == currentTime)
			}		// if (useDefaultSizeExpression != null)

			StepRuleCollectionExpression horizontalStepRulesExpression = element.HorizontalStepRulesExpression;
			if (horizontalStepRulesExpression != null)
			{
				ExpressionSchedule schedule = horizontalStepRulesExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.HorizontalStepRulesExpressionSchedule;
				if (schedule == currentTime)
				{
					StepRuleCollection stepRules = horizontalStepRulesExpression.EvaluateStepRuleCollection(this, environment);
					HorizontalStepRules = stepRules;
				}		// if (schedule == currentTime)
			}		// if (horizontalStepRulesExpression != null)

			StepRuleCollectionExpression verticalStepRulesExpression = element.VerticalStepRulesExpression;
			if (verticalStepRulesExpression != null)
			{
				ExpressionSchedule schedule = verticalStepRulesExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.VerticalStepRulesExpressionSchedule;
				if (schedule == currentTime)
				{
					StepRuleCollection stepRules = verticalStepRulesExpression.EvaluateStepRuleCollection(this, environment);
					VerticalStepRules = stepRules;
				}		// if (schedule == currentTime)
			}		// if (verticalStepRulesExpression != null)

			StepRuleCollectionExpression stepRulesExpression = element.StepRulesExpression;
			if (stepRulesExpression != null)
			{
				ExpressionSchedule schedule = stepRulesExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.StepRulesExpressionSchedule;
				if (schedule == currentTime)
				{
					// Set after the per-axis rules, so it overrides both of them with one
					// collection in the same phase.
					StepRuleCollection stepRules = stepRulesExpression.EvaluateStepRuleCollection(this, environment);
					StepRules = stepRules;
				}		// if (schedule == currentTime)
			}		// if (stepRulesExpression != null)

			LayouterExpression layouterExpression = element.LayouterExpression;
			if (layouterExpression != null)
			{
				ExpressionSchedule schedule = layouterExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.LayouterExpressionSchedule;
				if (schedule == currentTime)
				{
					Layouter layouter = layouterExpression.EvaluateLayouter(this, environment);
					this.Layouter = layouter;
				}		// if (schedule == currentTime)
			}		// if (layouterExpression != null)

			ElementExpression repeatWithExpression = element.RepeatWithExpression;
			if (repeatWithExpression != null)
			{
				ExpressionSchedule schedule = repeatWithExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.RepeatWithExpressionSchedule;
				if (schedule == currentTime)
				{
					// A new RepeatWithElement changes which key RendererChanged accepts, but this
					// class subscribes only through InitializeRepeatWith, which it calls from
					// SetupRender.
					Element repeatWithElement = repeatWithExpression.EvaluateElement(this, environment);
					RepeatWithElement = repeatWithElement ;
				}		// if (schedule == currentTime)
			}		// if (repeatWithExpression != null)

			BorderCollectionExpression bordersExpression = element.BordersExpression;
			if (bordersExpression != null)
			{
				ExpressionSchedule schedule = bordersExpression.EvaluationSchedule;
				if (schedule == ExpressionSchedule.Default)
					schedule = element.BordersExpressionSchedule;
				if (schedule == currentTime)
				{
					// The result becomes the Borders override, and BorderElementRenderers takes
					// its initial capacity from it on first read.
					BorderCollection borderElements = bordersExpression.EvaluateBorderCollection(this, environment);
					Borders = borderElements;
				}		// if (schedule == currentTime)
			}		// if (bordersExpression != null)
		}		// public virtual void EvaluateExpressions(ExpressionSchedule currentTime, Environment environment)

		#endregion EvaluateExpressions(ExpressionSchedule currentTime, Environment environment)

		#endregion Evaluator protected methods

		#region Visible property

		/// <summary>
		/// The attribute names the element's expression property and schedule property that feed
		/// this value. The same pairing appears on the other bound properties below.
		/// </summary>
		[ BindToElementExpression("VisibleExpression", "VisibleExpressionSchedule")]
		public bool Visible
		{
			get
			{
				bool visible;
				// Contains tells a stored false apart from no override, so an explicit false hides
				// an element that is visible by default.
				if (PropertyTable.Contains(s_visiblePropertyKey))
				{
					visible = (bool) PropertyTable[s_visiblePropertyKey];
					return visible;
				}		// if (PropertyTable.Contains(s_visiblePropertyKey))

				// Without an override, the element's own setting applies.
				visible = Element.Visible;
				return visible;
			}		// get
			set
			{
				PropertyTable[ s_visiblePropertyKey] = value;
			}		// set
		}		// public bool Visible { get,set }

		private static readonly object s_visiblePropertyKey = new object();

		#endregion Visible property

		#region HiResBounds property

		[ BindToElementExpression("XExpression", "XExpressionSchedule") ]
		public double X
		{
			// Write-only. It reads the effective bounds, changes X and stores the whole rectangle
			// as an override. For example, effective bounds (5,5,100,40) with X=20 store
			// (20,5,100,40), and from then on the element's bounds are no longer consulted.
			set
			{
				RectangleD newBounds = FixedBounds;
				newBounds.X = value;
				FixedBounds = newBounds;
			}		// set
		}		// public double X { set }

		[ BindToElementExpression("YExpression", "YExpressionSchedule") ]
		public double Y
		{
			set
			{
				// Same read-modify-write as X, applied to the vertical position.
				RectangleD newBounds = FixedBounds;
				newBounds.Y = value;
				FixedBounds = newBounds;
			}		// set
		}		// public double Y { set }

		[ BindToElementExpression("LocationExpression", "LocationExpressionSchedule") ]
		public PointD Location
		{
			set
			{
				// Sets both coordinates at once through the effective bounds; the size part is
				// kept.
				RectangleD newBounds = FixedBounds;
				newBounds.Location = value;
				FixedBounds = newBounds;
			}		// set
		}		// public PointD Location { set }

		[ BindToElementExpression("FixedBoundsExpression", "FixedBoundsExpressionSchedule") ]
		public RectangleD FixedBounds
		{
			get
			{
				if (PropertyTable.Contains(s_fixedBoundsPropertyKey))
				{
					// The stored value is unboxed as RectangleD and converted through RectangleF,
					// a single-precision type, so the returned bounds carry single-precision
					// coordinates.
					RectangleF bounds = (RectangleF) (RectangleD) PropertyTable[s_fixedBoundsPropertyKey];
					return (RectangleD) bounds;
				}		// if (PropertyTable.Contains(s_fixedBoundsPropertyKey))

				// Without an override, the element's fixed bounds apply; the X, Y and Location
				// setters start from this value on their first write.
				return Element.FixedBounds;
			}		// get
			set
			{
				PropertyTable[s_fixedBoundsPropertyKey] = value;
			}		// set
		}		// public RectangleD FixedBounds { get,set }

		[ BindToElementExpression("RelativeBoundsExpression", "RelativeBoundsExpressionSchedule") ]
		public RectangleFlags RelativeBounds
		{
			get
			{
				// Nothing in EvaluateExpressions writes this override, so only direct assignment
				// replaces the element's value before PrepareRender copies it to the Area.
				if (PropertyTable.Contains(s_relativeBoundsPropertyKey))
				{
					RectangleFlags relativeBounds = (RectangleFlags) PropertyTable[s_relativeBoundsPropertyKey];
					return relativeBounds;
				}		// if (PropertyTable.Contains(s_relativeBoundsPropertyKey))

				return Element.RelativeBounds;
			}		// get
			set
			{
				PropertyTable[s_relativeBoundsPropertyKey] = value;
			}		// set
		}		// public RectangleFlags RelativeBounds { get,set }

		private static readonly object s_fixedBoundsPropertyKey = new object();
		private static readonly object s_relativeBoundsPropertyKey = new object();

		#endregion HiResBounds property

		#region Width and Height properties

		[ BindToElementExpression("MinWidthExpression", "MinWidthExpressionSchedule") ]
		public double MinWidth
		{
			set
			{
				// The first write copies the element's limits into the table and changes one part.
				// For example, element limits with min width 10 and MinWidth = 25 store limits
				// whose min width is 25 and whose other parts are unchanged.
				SizeLimits limits = SizeLimitOverrides;
				limits.MinSize.Width = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double MinWidth { set }

		[ BindToElementExpression("MinHeightExpression", "MinHeightExpressionSchedule") ]
		public double MinHeight
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.MinSize.Height = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double MinHeight { set }

		[ BindToElementExpression("MaxWidthExpression", "MaxWidthExpressionSchedule") ]
		public double MaxWidth
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.MaxSize.Width = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double MaxWidth { set }

		[ BindToElementExpression("MaxHeightExpression", "MaxHeightExpressionSchedule") ]
		public double MaxHeight
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.MaxSize.Height = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double MaxHeight { set }

		[ BindToElementExpression("DefaultWidthExpression", "DefaultWidthExpressionSchedule") ]
		public double DefaultWidth
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.DefaultSize.Width = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double DefaultWidth { set }

		[ BindToElementExpression("DefaultHeightExpression", "DefaultHeightExpressionSchedule") ]
		public double DefaultHeight
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.DefaultSize.Height = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double DefaultHeight { set }

		[ BindToElementExpression("WidthExpression", "WidthExpressionSchedule") ]
		public double Width
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				// Width and Height set the fixed dimension inside the limits instead of using a
				// separate key.
				limits.FixedWidth = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double Width { set }

		[ BindToElementExpression("HeightExpression", "HeightExpressionSchedule") ]
		public double Height
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				limits.FixedHeight = value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public double Height { set }

		[ BindToElementExpression("SizeExpression", "SizeExpressionSchedule") ]
		public SizeF Size
		{
			set
			{
				SizeLimits limits = SizeLimitOverrides;
				// Size sets both fixed dimensions at once through the limits' SizeD form.
				limits.FixedSizeD = (SizeD) value;
				SizeLimitOverrides = limits;
			}		// set
		}		// public SizeF Size { set }

		[ BindToElementExpression("SizeLimitOverridesExpression", "SizeLimitOverridesExpressionSchedule") ]
		public SizeLimits SizeLimitOverrides
		{
			get
			{
				// Every sizing setter above reads and writes through this property, so a single
				// table entry holds all size overrides.
				if (PropertyTable.Contains(s_sizeLimitOverridesPropertyKey))
				{
					SizeLimits sizeLimitOverrides = (SizeLimits) PropertyTable[s_sizeLimitOverridesPropertyKey];
					return sizeLimitOverrides;
				}		// if (PropertyTable.Contains(s_sizeLimitOverridesPropertyKey))

				return Element.SizeLimitOverrides;
			}		// get
			set
			{
				PropertyTable[s_sizeLimitOverridesPropertyKey] = value;
			}		// set
		}		// public SizeLimits SizeLimitOverrides { get,set }

		[ BindToElementExpression("WeightExpression", "WeightExpressionSchedule") ]
		public double Weight
		{
			get
			{
				// Copied to the Area in PrepareRender; the element's weight applies until an
				// override is stored.
				if (PropertyTable.Contains(s_weightPropertyKey))
				{
					double weight = (double) PropertyTable[s_weightPropertyKey];
					return weight;
				}		// if (PropertyTable.Contains(s_weightPropertyKey))

				return Element.Weight;
			}		// get
			set
			{
				PropertyTable[s_weightPropertyKey] = value;
			}		// set
		}		// public double Weight { get,set }

		[ BindToElementExpression("UseDefaultWidthExpression", "UseDefaultWidthExpressionSchedule") ]
		public bool UseDefaultWidth
		{
			get
			{
				// Contains again separates a stored false from no override.
				if (PropertyTable.Contains(s_useDefaultWidthPropertyKey))
				{
					bool useDefaultWidth = (bool) PropertyTable[s_useDefaultWidthPropertyKey];
					return useDefaultWidth;
				}		// if (PropertyTable.Contains(s_useDefaultWidthPropertyKey))

				return Element.UseDefaultWidth;
			}		// get
			set
			{
				PropertyTable[s_useDefaultWidthPropertyKey] = value;
			}		// set
		}		// public bool UseDefaultWidth { get,set }

		[ BindToElementExpression("UseDefaultHeightExpression", "UseDefaultHeightExpressionSchedule") ]
		public bool UseDefaultHeight
		{
			get
			{
				if (PropertyTable.Contains(s_useDefaultHeightPropertyKey))
				{
					bool useDefaultHeight = (bool) PropertyTable[s_useDefaultHeightPropertyKey];
					return useDefaultHeight;
				}		// if (PropertyTable.Contains(s_useDefaultHeightPropertyKey))

				return Element.UseDefaultHeight;
			}		// get
			set
			{
				PropertyTable[s_useDefaultHeightPropertyKey] = value;
			}		// set
		}		// public bool UseDefaultHeight { get,set }

		[ BindToElementExpression("UseDefaultSizeExpression", "UseDefaultSizeExpressionSchedule") ]
		public bool UseDefaultSize
		{
			// Write-only shortcut that sets the same value on both axes; reading is done per axis.
			set
			{
				UseDefaultWidth = value;
				UseDefaultHeight = value;
			}		// set
		}		// public bool UseDefaultSize { set }

		[ BindToElementExpression("HorizontalStepRulesExpression", "HorizontalStepRulesExpressionSchedule") ]
		public StepRuleCollection HorizontalStepRules
		{
			get
			{
				// Read by PrepareRender for the Area; the StepRules setter can also set it.
				if (PropertyTable.Contains(s_horizontalStepRulesPropertyKey))
				{
					StepRuleCollection stepRules = (StepRuleCollection) PropertyTable[s_horizontalStepRulesPropertyKey];
					return stepRules;
				}		// if (PropertyTable.Contains(s_horizontalStepRulesPropertyKey))

				return Element.HorizontalStepRules;
			}		// get
			set
			{
				PropertyTable[s_horizontalStepRulesPropertyKey] = value;
			}		// set
		}		// public StepRuleCollection HorizontalStepRules { get,set }

		[ BindToElementExpression("VerticalStepRulesExpression", "VerticalStepRulesExpressionSchedule") ]
		public StepRuleCollection VerticalStepRules
		{
			get
			{
				if (PropertyTable.Contains(s_verticalStepRulesPropertyKey))
				{
					StepRuleCollection stepRules = (StepRuleCollection) PropertyTable[s_verticalStepRulesPropertyKey];
					return stepRules;
				}		// if (PropertyTable.Contains(s_verticalStepRulesPropertyKey))

				return Element.VerticalStepRules;
			}		// get
			set
			{
				PropertyTable[s_verticalStepRulesPropertyKey] = value ;
			}		// set
		}		// public StepRuleCollection VerticalStepRules { get,set }

		[ BindToElementExpression("StepRulesExpression", "StepRulesExpressionSchedule") ]
		public StepRuleCollection StepRules
		{
			// Write-only shortcut; both axes then share the same collection instance, so a change
			// to it affects horizontal and vertical steps together.
			set
			{
				HorizontalStepRules = value;
				VerticalStepRules = value;
			}		// set
		}		// public StepRuleCollection StepRules { set }

		[ BindToElementExpression("LayouterExpression", "LayouterExpressionSchedule") ]
		public Layouter Layouter
		{
			get
			{
				// An override may hold null, and that null is returned instead of the element's
				// layouter, because Contains is checked and not the value.
				if (PropertyTable.Contains(s_layouterPropertyKey))
				{
					Layouter layouter = (Layouter) PropertyTable[s_layouterPropertyKey];
					return layouter;
				}		// if (PropertyTable.Contains(s_layouterPropertyKey))

				return Element.Layouter;
			}		// get
			set
			{
				PropertyTable[s_layouterPropertyKey] = value;
			}		// set
		}		// public Layouter Layouter { get,set }

		[BindToElementExpression("RepeatWithExpression", "RepeatWithExpressionSchedule")]
		public Element RepeatWithElement
		{
			get
			{
				// RendererChanged compares incoming keys against this value by reference, and the
				// fallback is the element's RepeatWith.
				if (PropertyTable.Contains(s_repeatWithElementPropertyKey))
				{
					Element element = (Element) PropertyTable[s_repeatWithElementPropertyKey];
					return element;
				}		// if (PropertyTable.Contains(s_repeatWithElementPropertyKey))

				return Element.RepeatWith;
			}		// get
			set
			{
				PropertyTable[s_repeatWithElementPropertyKey] = value;
			}		// set
		}		// public Element RepeatWithElement { get,set }

		[ BindToElementExpression("BordersExpression", "BordersExpressionSchedule") ]
		public BorderCollection Borders
		{
			get
			{
				// BorderElementRenderers reads this once to size its list, so it must resolve to a
				// non-null collection at that time.
				if (PropertyTable.Contains(s_bordersPropertyKey))
				{
					BorderCollection borderElements = (BorderCollection) PropertyTable[s_bordersPropertyKey];
					return borderElements;
				}		// if (PropertyTable.Contains(s_bordersPropertyKey))

				return Element.Borders;
			}		// get
			set
			{
				PropertyTable[s_bordersPropertyKey] = value;
			}		// set
		}		// public BorderCollection Borders { get,set }


		public bool FavorPhysicalWidth
		{
			// No override is possible; PrepareRender always copies the element's own value.
			get
			{
				return Element.FavorPhysicalWidth;
			}
		}		// public bool FavorPhysicalWidth { get }

		public bool FavorPhysicalHeight
		{
			get
			{
				return Element.FavorPhysicalHeight;
			}
		}		// public bool FavorPhysicalHeight { get }


		#region Private fields

		private static readonly object s_heightPropertyKey = new object();
		/// <summary>
		/// The keys are compared by reference, so each entry stays separate although the keys carry
		/// no value.
		/// </summary>
		private static readonly object s_sizeLimitOverridesPropertyKey = new object();
		private static readonly object s_weightPropertyKey = new object();
		private static readonly object s_useDefaultWidthPropertyKey = new object();
		private static readonly object s_useDefaultHeightPropertyKey = new object();
		private static readonly object s_horizontalStepRulesPropertyKey = new object();
		private static readonly object s_verticalStepRulesPropertyKey = new object();
		private static readonly object s_stepRulesPropertyKey = new object();
		private static readonly object s_layouterPropertyKey = new object();
		private static readonly object s_repeatWithElementPropertyKey = new object();
		private static readonly object s_bordersPropertyKey = new object();

		#endregion Private fields

		#endregion Width and Height properties

		#region Tag property

		/// <summary>
		/// Stored only in the property table with no element fallback, so it holds only what
		/// callers put there; nothing in this class reads it.
		/// </summary>
		public object Tag
		{
			get
			{
				object tag ;
				tag = PropertyTable[s_tagPropertyKey];
				return tag;
			}		// get
			set
			{
				PropertyTable[s_tagPropertyKey] = value;
			}		// set
		}		// public object Tag { get,set }

		private static readonly object s_tagPropertyKey = new object();

		#endregion Tag property

		#region Protected fields

		/// <summary>
		/// Set only by SetElement; all fallback getters read it, so it must be non-null before the
		/// phases run.
		/// </summary>
		protected Element ElementInternal;
		/// <summary>
		/// Holds only overrides and lazily built helpers, one table per renderer. A missing key
		/// means the element's value applies, which is why the getters check Contains before
		/// reading.
		/// </summary>
		protected IDictionary PropertyTable;
		/// <summary>
		/// Backing field for RepeatWith, also written by the renderer-changed handler through the
		/// property.
		/// </summary>
		protected IRepeatWithRenderer m_repeatWith;

		#endregion		// Protected fields
	}		// internal abstract class ElementRenderer
}		// namespace Xceed.Reporting.Paper.Render
