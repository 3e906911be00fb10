/*
 * Describes one printed page of a report: the root element to lay out, a page border collection,
 * paper and printer settings, synchronizers, and tri-state color and orientation choices. Both
 * constructors go through Initialize, which creates empty border and synchronizer collections and
 * leaves every printer-related field null. It implements IComponent minimally and carries a
 * Designer attribute, keeping only a site. The two Trigger methods, which take the PageRenderer
 * and environment in use, raise events and return what the handlers left in the event args.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;

namespace Xceed.Reporting.Paper
{
	[DefaultRenderer(typeof(PageRenderer))]
	[Designer( "Xceed.Reporting.Design.PageDesigner, Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6" )]
	internal class Page : System.ComponentModel.IComponent, System.IDisposable
	{
		/// <summary>
		/// Stored only for IComponent.Site; nothing else in the class reads it.
		/// </summary>
		private ISite m_site = null;

		#region CONSTRUCTORS
		public Page()
		{
			Initialize( null, null );
		}

		public Page( Element rootElement )
		{
			Initialize( rootElement, null );
		}
		#endregion //CONSTRUCTORS
		/// <summary>
		/// Both constructors pass null borders, so every page starts with its own new
		/// PageBorderCollection. MaxBreaks starts at -1 and Continuous at true.
		/// </summary>
		private void Initialize( Element rootElement, PageBorderCollection borders )
		{
			// Set defaults.
			if( borders == null )
				borders = new PageBorderCollection();

			this.UseColorInternal = TriState.Auto;
			this.LandscapeInternal = TriState.Auto;
			this.PaperMargins = null;
			this.PaperSize = null;
			this.PaperSource = null;
			this.PrinterResolution = null;
			this.PrinterSettings = null;

			this.RootElementInternal = rootElement;
			this.BordersInternal = borders;
			this.MaxBreaksInternal = -1;
			this.ContinuousInternal = true;
			this.SynchronizersInternal = new SynchronizerCollection();
		}

		#region IComponent Members

		/// <summary>
		/// Add and remove do nothing, so handlers attached through IComponent are dropped and
		/// Disposed is never raised.
		/// </summary>
		event System.EventHandler IComponent.Disposed
		{
			add
			{}
			remove
			{}
		}

		ISite IComponent.Site
		{
			get
			{
				return m_site;
			}
			set
			{
				m_site = value;
			}
		}


		void IDisposable.Dispose()
		{
		}

		#endregion //IComponent Members

		#region Public Properties

		#region MaxBreaks
		protected int MaxBreaksInternal;

		[DefaultValue( -1 )]
		public int MaxBreaks
		{
			get
			{
				return this.MaxBreaksInternal;
			}
			set
			{
				this.MaxBreaksInternal = value;
			}
		}
		#endregion //MaxBreaks

		#region Continuous
		protected bool ContinuousInternal;

		public bool Continuous
		{
			get
			{
				return this.ContinuousInternal;
			}
			set
			{
				this.ContinuousInternal = value;
			}
		}
		#endregion //Continuous

		/// <summary>
		/// Created for every page. Width and Height read and write its PaperSize, not the public
		/// PaperSize field below, so the two never affect each other.
		/// </summary>
		protected System.Drawing.Printing.PageSettings PageSettingsInternal = new System.Drawing.Printing.PageSettings();
		[Browsable( false )]
	    [Obsolete("This property is now a no-op and is here only to make the Designer compile. Please use the individual " +
	              "properties found in the Page class instead.", false)]
		public System.Drawing.Printing.PageSettings PageSettings
		{
			get
			{
				return PageSettingsInternal;
			}
			set
			{
				PageSettingsInternal = value;
			}
		}

		[Obsolete("This property is now a no-op and is here only to make the Designer compile. Please use the individual " +
			"properties found in the Page class instead.", false)]
		public int Width
		{
			get
			{
				// If PageSettings is set to null, this and the other three accessors of Width and
				// Height throw NullReferenceException.
				return PageSettingsInternal.PaperSize.Width;
			}
			set
			{
				PageSettingsInternal.PaperSize.Width = value;
			}
		}

		[Obsolete("This property is now a no-op and is here only to make the Designer compile. Please use the individual " +
			"properties found in the Page class instead.", false)]
		public int Height
		{
			get
			{
				return PageSettingsInternal.PaperSize.Height;
			}
			set
			{
				PageSettingsInternal.PaperSize.Height = value;
			}
		}

		#region UseColor
		/// <summary>
		/// Auto is a third state alongside True and False, set by Initialize and by
		/// MakeUseColorAuto.
		/// </summary>
		protected TriState UseColorInternal;

		public bool UseColor
		{
			get
			{
				// Auto reads as false, the same as False; IsUseColorAuto is the only way to tell
				// them apart.
				return this.UseColorInternal == TriState.True;
			}
			set
			{
				// Assigning either bool leaves Auto; only MakeUseColorAuto returns to it.
				this.UseColorInternal = value ? TriState.True : TriState.False;
			}
		}

		public void MakeUseColorAuto()
		{
			this.UseColorInternal = TriState.Auto;
		}

		public bool IsUseColorAuto()
		{
			return ( this.UseColorInternal == TriState.Auto );
		}

		#endregion //UseColor

		#region Landscape
		protected TriState LandscapeInternal;

		public bool Landscape
		{
			get
			{
				// Same as UseColor: Auto reads as false, and MakeLandspaceAuto (spelled as it
				// stands) restores it.
				return this.LandscapeInternal == TriState.True;
			}
			set
			{
				this.LandscapeInternal = value ? TriState.True : TriState.False;
			}
		}

		public void MakeLandspaceAuto()
		{
			this.LandscapeInternal = TriState.Auto;
		}

		public bool IsLandscapeAuto()
		{
			return this.LandscapeInternal == TriState.Auto;
		}
		#endregion //Landscape
		
		#region Synchronizers
		/// <summary>
		/// These five fields are set to null by Initialize and are plain public fields, so callers
		/// assign them directly.
		/// </summary>
		public System.Drawing.Printing.Margins PaperMargins;

		public System.Drawing.Printing.PaperSize PaperSize;

		public System.Drawing.Printing.PaperSource PaperSource;

		public System.Drawing.Printing.PrinterResolution PrinterResolution;

		public System.Drawing.Printing.PrinterSettings PrinterSettings;

		/// <summary>
		/// Public like the property, so the collection can be replaced either way; Initialize
		/// starts it as an empty collection.
		/// </summary>
		public SynchronizerCollection SynchronizersInternal;

		public SynchronizerCollection Synchronizers
		{
			get
			{
				return this.SynchronizersInternal;
			}
			set
			{
				this.SynchronizersInternal = value;
			}
		}
		#endregion //Synchronizers

		#region Borders
		protected PageBorderCollection BordersInternal;

		public PageBorderCollection Borders
		{
			get
			{
				return this.BordersInternal;
			}
			set
			{
				this.BordersInternal = value;
			}
		}

		#region PageBorderRenderersEventHandler CreatingBorderRenderers

		/// <summary>
		/// Wraps the renderer and environment in event args, raises CreatingBorderRenderers, and
		/// returns whatever Borders the args hold after every handler has run.
		/// </summary>
		public PageBorderCollection TriggerCreatingBorderRenderers( PageRenderer pageRenderer, Xceed.Reporting.Paper.Render.Environment environment )
		{
			PageBorderRenderersEventArgs eventArgs = new PageBorderRenderersEventArgs( pageRenderer, environment );

			this.OnCreatingBorderRenderers( eventArgs );

			return eventArgs.Borders;
		}

		/// <summary>
		/// Virtual so a subclass can act before or instead of the event; with no subscribers
		/// nothing is raised and the args come back as they were built.
		/// </summary>
		protected virtual void OnCreatingBorderRenderers( PageBorderRenderersEventArgs eventArgs )
		{
			if( this.CreatingBorderRenderers != null )
				this.CreatingBorderRenderers( this, eventArgs );
		}

		public event PageBorderRenderersEventHandler CreatingBorderRenderers;

		#endregion

		#region PageBorderRenderersEventHandler BorderRenderersCreated

		/// <summary>
		/// Same pattern for the root renderer: the args start with the given rootRenderer, and the
		/// RootRenderer they hold after BorderRenderersCreated returns is what the caller gets.
		/// </summary>
		public Xceed.Reporting.Paper.Render.ILayoutableRenderer TriggerBorderRenderersCreated( PageRenderer pageRenderer, Xceed.Reporting.Paper.Render.ILayoutableRenderer rootRenderer, Xceed.Reporting.Paper.Render.Environment environment )
		{
			PageBorderRenderersEventArgs eventArgs = new PageBorderRenderersEventArgs( pageRenderer, rootRenderer, environment );

			this.OnBorderRenderersCreated( eventArgs );

			return eventArgs.RootRenderer;
		}

		protected virtual void OnBorderRenderersCreated( PageBorderRenderersEventArgs eventArgs )
		{
			if( this.BorderRenderersCreated != null )
				this.BorderRenderersCreated( this, eventArgs );
		}

		public event PageBorderRenderersEventHandler BorderRenderersCreated;

		#endregion

		#endregion

		#region RootElement
		protected Element RootElementInternal;

		[System.ComponentModel.DefaultValue( null )]
		public Element RootElement
		{
			get
			{
				return this.RootElementInternal;
			}
			set
			{
				this.RootElementInternal = value;
			}
		}
		#endregion //RootElement

		#region Name
		public string NameInternal;

		public string Name
		{
			get
			{
				return this.NameInternal;
			}
			set
			{
				this.NameInternal = value;
			}
		}
		#endregion

		#region RendererType
		protected System.Type RendererTypeInternal;

		[System.ComponentModel.DefaultValue( null )]
		public System.Type RendererType
		{
			get
			{
				return this.RendererTypeInternal;
			}
			set
			{
				this.RendererTypeInternal = value;
			}
		}
		#endregion

		#endregion //Public Properties
	}
}
