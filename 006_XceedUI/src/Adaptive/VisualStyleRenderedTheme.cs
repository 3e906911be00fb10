/*
 * Paints grid and editor parts in one of two ways: through the Windows visual styles API, or
 * through bitmap-based paintables kept per UI state. Methods that use the visual styles API map a
 * UI state to a VisualStyleElement. They draw it with one VisualStyleRenderer shared by the whole
 * theme, created on first use and re-pointed with SetParameters on every later call. The other
 * methods call a Select helper that picks an IPaintable from a lazily built states holder. Each
 * holder is created by its property getter and filled by the matching Init overload, mostly from a
 * resource set loaded when the theme is constructed. Several methods branch on IsVista to choose
 * custom gradients, theme sort arrows or numeric theme parts, or base class and bitmap behaviour
 * otherwise. Static helpers load resource sets from a file or an assembly and accept one only if
 * it holds a required key.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Resources;
using Xceed.Utils.Drawing;

using Xceed.UI.WindowsXP;

namespace Xceed.UI.Adaptive
{
  /// <summary>
  /// A Theme whose overrides draw with visual styles where the API has a matching element and with
  /// resource-based paintables elsewhere. Several part painters, such as the scroll buttons and the
  /// normal group, have empty bodies here and so draw nothing.
  /// </summary>
  public class VisualStyleRenderedTheme : Theme
  {
    /// <summary>
    /// Cached Type object, used as the lock in GetResourceSetFromSystem so only one thread at a
    /// time reads or regenerates the system resource file.
    /// </summary>
    internal static readonly Type VisualStyleRenderedThemeType = typeof( VisualStyleRenderedTheme );

    /// <summary>
    /// Each of these holder fields starts null and is built on first read by its property, which
    /// calls the matching Init overload. Assigning null through a property makes the next read
    /// rebuild it.
    /// </summary>
    private VisualStyleRenderedTheme.CaptionButtonStates                m_captionButton;
    private VisualStyleRenderedTheme.CaptionGlyphStates                 m_captionGlyph;
    private VisualStyleRenderedTheme.CaptionButtonBackgroundStates      m_captionButtonBackground;
    private VisualStyleRenderedTheme.CloseGlyphStates                   m_closeGlyph;
    private VisualStyleRenderedTheme.CloseButtonBackgroundStates        m_closeButtonBackground;
    /// <summary>
    /// Holders for the chevron button and its glyph are built from the resource set. The background
    /// holder below them reuses tool bar button paintables.
    /// </summary>
    private VisualStyleRenderedTheme.HorizontalChevronButtonStates      m_chevronHorizontalButton;
    private VisualStyleRenderedTheme.HorizontalChevronGlyphStates       m_chevronHorizontalGlyph;
    private VisualStyleRenderedTheme.HorizontalChevronButtonBackgroundStates      m_chevronHorizontalButtonBackground;
    private VisualStyleRenderedTheme.VerticalChevronButtonStates        m_chevronVerticalButton;
    private VisualStyleRenderedTheme.VerticalChevronGlyphStates         m_chevronVerticalGlyph;
    private VisualStyleRenderedTheme.VerticalChevronButtonBackgroundStates      m_chevronVerticalButtonBackground;
    /// <summary>
    /// Built by an Init overload that passes no resource set to its paintables, unlike most of the
    /// other holders.
    /// </summary>
    private VisualStyleRenderedTheme.ColumnHeaderSortingGlyphStates     m_columnHeaderSortingGlyph;
    private VisualStyleRenderedTheme.ComboBoxButtonBackgroundStates     m_comboBoxButtonBackground;
    private VisualStyleRenderedTheme.ComboBoxGlyphStates                m_comboBoxGlyph;
    /// <summary>
    /// Only its Idle slot is ever filled by Init.
    /// </summary>
    private VisualStyleRenderedTheme.ExplorerTaskPaneBackgroundStates   m_explorerTaskPaneBackground;
    private VisualStyleRenderedTheme.HelpButtonStates                   m_helpButton;
    private VisualStyleRenderedTheme.HelpGlyphStates                    m_helpGlyph;
    private VisualStyleRenderedTheme.HelpButtonBackgroundStates         m_helpButtonBackground;
    private VisualStyleRenderedTheme.RowHeaderSelectionGlyphStates      m_rowHeaderSelectionGlyph;
    private VisualStyleRenderedTheme.ScrollDownGlyphStates              m_scrollDownGlyph;
    private VisualStyleRenderedTheme.ScrollRightGlyphStates             m_scrollRightGlyph;
    private VisualStyleRenderedTheme.ScrollLeftGlyphStates              m_scrollLeftGlyph;
    private VisualStyleRenderedTheme.ScrollUpGlyphStates                m_scrollUpGlyph;
    private VisualStyleRenderedTheme.SpinDownGlyphStates                m_spinDownGlyph;
    private VisualStyleRenderedTheme.SpinRightGlyphStates               m_spinRightGlyph;
    private VisualStyleRenderedTheme.SpinLeftGlyphStates                m_spinLeftGlyph;
    private VisualStyleRenderedTheme.SpinUpGlyphStates                  m_spinUpGlyph;
    private VisualStyleRenderedTheme.SpinDownButtonBackgroundStates     m_spinDownButtonBackground;
    /// <summary>
    /// This field and the next keep a plural name while their siblings do not; they back
    /// SpinRightButtonBackground and SpinLeftButtonBackground.
    /// </summary>
    private VisualStyleRenderedTheme.SpinRightButtonBackgroundStates    m_spinRightButtonBackgrounds;
    private VisualStyleRenderedTheme.SpinLeftButtonBackgroundStates     m_spinLeftButtonBackgrounds;
    private VisualStyleRenderedTheme.SpinUpButtonBackgroundStates       m_spinUpButtonBackground;
    private VisualStyleRenderedTheme.ToolBarButtonStates                m_toolBarButton;

    /// <summary>
    /// Loaded once per theme instance, during field initialization, from the assembly running this
    /// code. Most Init overloads hand it to every paintable they construct, so it must stay alive
    /// as long as those paintables.
    /// </summary>
    private ResourceSet                 m_windowsXPBlueResourceSet          = WindowsXP.WindowsXPTheme.GetResourceSetFromAssembly( Assembly.GetExecutingAssembly() );
    /// <summary>
    /// Single renderer shared by every visual-styles painter in this class. It is created from the
    /// first element drawn and then retargeted with SetParameters, so each method must set its
    /// element before drawing and cannot rely on the element a previous call left behind.
    /// </summary>
    private VisualStyleRenderer         m_visualStyleRenderer;
    /// <summary>
    /// Shared, immutable margins returned by the ColumnHeaderFixedSplitter override, so every
    /// instance reports the same values.
    /// </summary>
    private static readonly Margins DefaultColumnHeaderFixedSplitter              = new Margins( 0, 2, 1, 1 );

    /// <summary>
    /// Key that a resource set must contain before GetResourceSetFromFile or
    /// GetResourceSetFromAssembly will return it; a set without it is rejected with
    /// InvalidOperationException.
    /// </summary>
    private const string ResourceToValidate = "EditReadOnly.BackColor";
    
    /// <summary>
    /// Builds no holders or renderer here; all of them are created lazily on first paint. Only the
    /// resource set field is loaded eagerly.
    /// </summary>
    public VisualStyleRenderedTheme() : base()
    {
    }

    /// <summary>
    /// Reports whether the Vista-specific paths are active, using the same OS version test as
    /// IsVista.
    /// </summary>
    public override bool GetIsThemeVisualRenderOnVista()
    {
        return this.IsVista;
    }

    #region Properties

    /// <summary>
    /// Lazily built holder for caption button paintables. The first get creates it and has Init
    /// fill Idle, Disabled, Hot, Down and Focused.
    /// </summary>
    internal VisualStyleRenderedTheme.CaptionButtonStates CaptionButton
    {
      get
      {
        // Null means either never built or reset through the setter; both cases rebuild the holder
        // from the resource set.
        if( m_captionButton == null )
        {
          m_captionButton = new CaptionButtonStates();
          // Init runs before the holder is returned, so a holder reached through this getter
          // always has the slots its Init assigns.
          Init( m_captionButton );
        }
        return m_captionButton;
      }
      // Replaces the whole holder as given, without calling Init. Any slot the new holder leaves
      // null reaches the Select methods as null, and painting through it would then fail.
      set
      {
        m_captionButton = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the caption glyph. Its Init fills the four slots that
    /// SelectCaptionGlyphPaintables reads: Idle, Disabled, Hot and Down.
    /// </summary>
    internal VisualStyleRenderedTheme.CaptionGlyphStates CaptionGlyph
    {
      get
      {
        if( m_captionGlyph == null )
        {
          m_captionGlyph = new CaptionGlyphStates();
          Init( m_captionGlyph );
        }
        return m_captionGlyph;
      }
      set
      {
        m_captionGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder whose Init also fills Focused. SelectCaptionButtonBackgroundPaintables
    /// returns that slot for a focused state that is not idle, down, hot or disabled.
    /// </summary>
    internal VisualStyleRenderedTheme.CaptionButtonBackgroundStates CaptionButtonBackground
    {
      get
      {
        if( m_captionButtonBackground == null )
        {
          m_captionButtonBackground = new CaptionButtonBackgroundStates();
          Init( m_captionButtonBackground );
        }
        return m_captionButtonBackground;
      }
      set
      {
        m_captionButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the close glyph, read by SelectCloseGlyphPaintables; its Init fills
    /// all four slots.
    /// </summary>
    internal VisualStyleRenderedTheme.CloseGlyphStates CloseGlyph
    {
      get
      {
        if( m_closeGlyph == null )
        {
          m_closeGlyph = new CloseGlyphStates();
          Init( m_closeGlyph );
        }
        return m_closeGlyph;
      }
      set
      {
        m_closeGlyph = value;
      }
    }
    /// <summary>
    /// Lazily built holder read by PaintCloseButtonBackground. The close button itself is drawn
    /// through visual styles in PaintCloseButton and does not touch this holder.
    /// </summary>
    internal VisualStyleRenderedTheme.CloseButtonBackgroundStates CloseButtonBackground
    {
      get
      {
        if( m_closeButtonBackground == null )
        {
          m_closeButtonBackground = new CloseButtonBackgroundStates();
          Init( m_closeButtonBackground );
        }
        return m_closeButtonBackground;
      }
      set
      {
        m_closeButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder whose Init points Focused at the same paintable as Hot, so a focused
    /// horizontal chevron button paints exactly like a hot one.
    /// </summary>
    internal VisualStyleRenderedTheme.HorizontalChevronButtonStates HorizontalChevronButton
    {
      get
      {
        if( m_chevronHorizontalButton == null )
        {
          m_chevronHorizontalButton = new HorizontalChevronButtonStates();
          Init( m_chevronHorizontalButton );
        }
        return m_chevronHorizontalButton;
      }
      set
      {
        m_chevronHorizontalButton = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the horizontal chevron glyph. SelectHorizontalChevronGlyphPaintables
    /// reads only its Idle slot, whatever the state.
    /// </summary>
    internal VisualStyleRenderedTheme.HorizontalChevronGlyphStates HorizontalChevronGlyph
    {
      get
      {
        if( m_chevronHorizontalGlyph == null )
        {
          m_chevronHorizontalGlyph = new HorizontalChevronGlyphStates();
          Init( m_chevronHorizontalGlyph );
        }
        return m_chevronHorizontalGlyph;
      }
      set
      {
        m_chevronHorizontalGlyph = value;
      }
    }

    /// <summary>
    /// The first read also forces ToolBarButton to be built, because this holder's Init copies the
    /// tool bar Idle, Hot and Down paintables instead of creating its own.
    /// </summary>
    internal VisualStyleRenderedTheme.HorizontalChevronButtonBackgroundStates HorizontalChevronButtonBackground
    {
      get
      {
        if( m_chevronHorizontalButtonBackground == null )
        {
          m_chevronHorizontalButtonBackground = new HorizontalChevronButtonBackgroundStates();
          Init( m_chevronHorizontalButtonBackground );
        }
        return m_chevronHorizontalButtonBackground;
      }
      set
      {
        m_chevronHorizontalButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the vertical chevron button; as with the horizontal one, Init makes
    /// Focused share the Hot paintable.
    /// </summary>
    internal VisualStyleRenderedTheme.VerticalChevronButtonStates VerticalChevronButton
    {
      get
      {
        if( m_chevronVerticalButton == null )
        {
          m_chevronVerticalButton = new VerticalChevronButtonStates();
          Init( m_chevronVerticalButton );
        }
        return m_chevronVerticalButton;
      }
      set
      {
        m_chevronVerticalButton = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the vertical chevron glyph; only its Idle slot is read by
    /// SelectVerticalChevronGlyphPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.VerticalChevronGlyphStates VerticalChevronGlyph
    {
      get
      {
        if( m_chevronVerticalGlyph == null )
        {
          m_chevronVerticalGlyph = new VerticalChevronGlyphStates();
          Init( m_chevronVerticalGlyph );
        }
        return m_chevronVerticalGlyph;
      }
      set
      {
        m_chevronVerticalGlyph = value;
      }
    }

    /// <summary>
    /// The first read also builds ToolBarButton, whose Idle, Hot and Down instances this holder's
    /// Init copies into its own slots.
    /// </summary>
    internal VisualStyleRenderedTheme.VerticalChevronButtonBackgroundStates VerticalChevronButtonBackground
    {
      get
      {
        if( m_chevronVerticalButtonBackground == null )
        {
          m_chevronVerticalButtonBackground = new VerticalChevronButtonBackgroundStates();
          Init( m_chevronVerticalButtonBackground );
        }
        return m_chevronVerticalButtonBackground;
      }
      set
      {
        m_chevronVerticalButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder of the ascending and descending sort glyphs. Only the non-Vista path of
    /// PaintColumnHeader reads it; on Vista the theme's own sort arrow is drawn instead.
    /// </summary>
    internal VisualStyleRenderedTheme.ColumnHeaderSortingGlyphStates ColumnHeaderSortingGlyph
    {
      get
      {
        if( m_columnHeaderSortingGlyph == null )
        {
          m_columnHeaderSortingGlyph = new ColumnHeaderSortingGlyphStates();
          Init( m_columnHeaderSortingGlyph );
        }
        return m_columnHeaderSortingGlyph;
      }
      set
      {
        m_columnHeaderSortingGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintComboBoxButtonBackground. PaintComboBoxButton draws through
    /// visual styles and does not use it.
    /// </summary>
    internal VisualStyleRenderedTheme.ComboBoxButtonBackgroundStates ComboBoxButtonBackground
    {
      get
      {
        if( m_comboBoxButtonBackground == null )
        {
          m_comboBoxButtonBackground = new ComboBoxButtonBackgroundStates();
          Init( m_comboBoxButtonBackground );
        }
        return m_comboBoxButtonBackground;
      }
      set
      {
        m_comboBoxButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintComboBoxGlyph through SelectComboBoxGlyphPaintables; Init
    /// fills its four slots.
    /// </summary>
    internal VisualStyleRenderedTheme.ComboBoxGlyphStates ComboBoxGlyph
    {
      get
      {
        if( m_comboBoxGlyph == null )
        {
          m_comboBoxGlyph = new ComboBoxGlyphStates();
          Init( m_comboBoxGlyph );
        }
        return m_comboBoxGlyph;
      }
      set
      {
        m_comboBoxGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder with a single Idle paintable, the only slot its Init assigns.
    /// </summary>
    internal VisualStyleRenderedTheme.ExplorerTaskPaneBackgroundStates ExplorerTaskPaneBackground
    {
      get
      {
        if( m_explorerTaskPaneBackground == null )
        {
          m_explorerTaskPaneBackground = new ExplorerTaskPaneBackgroundStates();
          Init( m_explorerTaskPaneBackground );
        }
        return m_explorerTaskPaneBackground;
      }
      set
      {
        m_explorerTaskPaneBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by SelectHelpButtonPaintables. Its Init sets Focused to the Hot
    /// paintable, so focus and hover look the same.
    /// </summary>
    internal VisualStyleRenderedTheme.HelpButtonStates HelpButton
    {
      get
      {
        if( m_helpButton == null )
        {
          m_helpButton = new HelpButtonStates();
          Init( m_helpButton );
        }
        return m_helpButton;
      }
      set
      {
        m_helpButton = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the help glyph, read by PaintHelpGlyph; Init fills Idle, Down,
    /// Disabled and Hot.
    /// </summary>
    internal VisualStyleRenderedTheme.HelpGlyphStates HelpGlyph
    {
      get
      {
        if( m_helpGlyph == null )
        {
          m_helpGlyph = new HelpGlyphStates();
          Init( m_helpGlyph );
        }
        return m_helpGlyph;
      }
      set
      {
        m_helpGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintHelpButtonBackground. The help button itself is drawn with
    /// visual styles in PaintHelpButton.
    /// </summary>
    internal VisualStyleRenderedTheme.HelpButtonBackgroundStates HelpButtonBackground
    {
      get
      {
        if( m_helpButtonBackground == null )
        {
          m_helpButtonBackground = new HelpButtonBackgroundStates();
          Init( m_helpButtonBackground );
        }
        return m_helpButtonBackground;
      }
      set
      {
        m_helpButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder of the Idle, Current, Edit and Insert glyphs that PaintRowHeader draws
    /// into the glyph rectangle over the rotated header background.
    /// </summary>
    internal VisualStyleRenderedTheme.RowHeaderSelectionGlyphStates RowHeaderSelectionGlyph
    {
      get
      {
        if( m_rowHeaderSelectionGlyph == null )
        {
          m_rowHeaderSelectionGlyph = new RowHeaderSelectionGlyphStates();
          Init( m_rowHeaderSelectionGlyph );
        }
        return m_rowHeaderSelectionGlyph;
      }
      set
      {
        m_rowHeaderSelectionGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintScrollDownGlyph; Init fills Idle, Disabled, Hot and Down.
    /// </summary>
    internal VisualStyleRenderedTheme.ScrollDownGlyphStates ScrollDownGlyph
    {
      get
      {
        if( m_scrollDownGlyph == null )
        {
          m_scrollDownGlyph = new ScrollDownGlyphStates();
          Init( m_scrollDownGlyph );
        }
        return m_scrollDownGlyph;
      }
      set
      {
        m_scrollDownGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintScrollRightGlyph; Init fills all four slots.
    /// </summary>
    internal VisualStyleRenderedTheme.ScrollRightGlyphStates ScrollRightGlyph
    {
      get
      {
        if( m_scrollRightGlyph == null )
        {
          m_scrollRightGlyph = new ScrollRightGlyphStates();
          Init( m_scrollRightGlyph );
        }
        return m_scrollRightGlyph;
      }
      set
      {
        m_scrollRightGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintScrollLeftGlyph; Init fills all four slots.
    /// </summary>
    internal VisualStyleRenderedTheme.ScrollLeftGlyphStates ScrollLeftGlyph
    {
      get
      {
        if( m_scrollLeftGlyph == null )
        {
          m_scrollLeftGlyph = new ScrollLeftGlyphStates();
          Init( m_scrollLeftGlyph );
        }
        return m_scrollLeftGlyph;
      }
      set
      {
        m_scrollLeftGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintScrollUpGlyph; Init fills all four slots.
    /// </summary>
    internal VisualStyleRenderedTheme.ScrollUpGlyphStates ScrollUpGlyph
    {
      get
      {
        if( m_scrollUpGlyph == null )
        {
          m_scrollUpGlyph = new ScrollUpGlyphStates();
          Init( m_scrollUpGlyph );
        }
        return m_scrollUpGlyph;
      }
      set
      {
        m_scrollUpGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintSpinDownGlyph through SelectSpinDownGlyphPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinDownGlyphStates SpinDownGlyph
    {
      get
      {
        if( m_spinDownGlyph == null )
        {
          m_spinDownGlyph = new SpinDownGlyphStates();
          Init( m_spinDownGlyph );
        }
        return m_spinDownGlyph;
      }
      set
      {
        m_spinDownGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintSpinRightGlyph through SelectSpinRightGlyphPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinRightGlyphStates SpinRightGlyph
    {
      get
      {
        if( m_spinRightGlyph == null )
        {
          m_spinRightGlyph = new SpinRightGlyphStates();
          Init( m_spinRightGlyph );
        }
        return m_spinRightGlyph;
      }
      set
      {
        m_spinRightGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintSpinLeftGlyph through SelectSpinLeftGlyphPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinLeftGlyphStates SpinLeftGlyph
    {
      get
      {
        if( m_spinLeftGlyph == null )
        {
          m_spinLeftGlyph = new SpinLeftGlyphStates();
          Init( m_spinLeftGlyph );
        }
        return m_spinLeftGlyph;
      }
      set
      {
        m_spinLeftGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder read by PaintSpinUpGlyph through SelectSpinUpGlyphPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinUpGlyphStates SpinUpGlyph
    {
      get
      {
        if( m_spinUpGlyph == null )
        {
          m_spinUpGlyph = new SpinUpGlyphStates();
          Init( m_spinUpGlyph );
        }
        return ( m_spinUpGlyph );
      }
      set
      {
        m_spinUpGlyph = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the spin down button background. The spin down button itself is
    /// drawn with visual styles and does not read it.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinDownButtonBackgroundStates SpinDownButtonBackground
    {
      get
      {
        if( m_spinDownButtonBackground == null )
        {
          m_spinDownButtonBackground = new SpinDownButtonBackgroundStates();
          Init( m_spinDownButtonBackground );
        }
        return ( m_spinDownButtonBackground );
      }
      set
      {
        m_spinDownButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder stored in m_spinRightButtonBackgrounds and read by
    /// PaintSpinRightButtonBackground.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinRightButtonBackgroundStates SpinRightButtonBackground
    {
      get
      {
        if( m_spinRightButtonBackgrounds == null )
        {
          m_spinRightButtonBackgrounds = new SpinRightButtonBackgroundStates();
          Init( m_spinRightButtonBackgrounds );
        }
        return ( m_spinRightButtonBackgrounds );
      }
      set
      {
        m_spinRightButtonBackgrounds = value;
      }
    }

    /// <summary>
    /// Lazily built holder stored in m_spinLeftButtonBackgrounds and read by
    /// PaintSpinLeftButtonBackground.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinLeftButtonBackgroundStates SpinLeftButtonBackground
    {
      get
      {
        if( m_spinLeftButtonBackgrounds == null )
        {
          m_spinLeftButtonBackgrounds = new SpinLeftButtonBackgroundStates();
          Init( m_spinLeftButtonBackgrounds );
        }
        return ( m_spinLeftButtonBackgrounds );
      }
      set
      {
        m_spinLeftButtonBackgrounds = value;
      }
    }

    /// <summary>
    /// Lazily built holder for the spin up button background, read through
    /// SelectSpinUpButtonBackgroundPaintables.
    /// </summary>
    internal VisualStyleRenderedTheme.SpinUpButtonBackgroundStates SpinUpButtonBackground
    {
      get
      {
        if( m_spinUpButtonBackground == null )
        {
          m_spinUpButtonBackground = new SpinUpButtonBackgroundStates();
          Init( m_spinUpButtonBackground );
        }
        return ( m_spinUpButtonBackground );
      }
      set
      {
        m_spinUpButtonBackground = value;
      }
    }

    /// <summary>
    /// Lazily built holder of ten tool bar paintables. The chevron background Init overloads copy
    /// its Idle, Hot and Down references when they run, so replacing this holder later leaves
    /// chevron backgrounds that were already built unchanged.
    /// </summary>
    internal VisualStyleRenderedTheme.ToolBarButtonStates ToolBarButton
    {
      get
      {
        if( m_toolBarButton == null )
        {
          m_toolBarButton = new ToolBarButtonStates();
          Init( m_toolBarButton );
        }
        return m_toolBarButton;
      }
      set
      {
        m_toolBarButton = value;
      }
    }

    #endregion

    #region Button

    /// <summary>
    /// Forwards with empty colors, no image and the defaults that the full overload does not use;
    /// the opacity passed on is a fixed 1.0.
    /// </summary>
    public override void PaintButton( 
           Graphics graphics, 
           Rectangle rectangle, 
           ButtonUIState uiState,
           double opacity )
    {
      // Color.Empty for both colors is also what reaches DrawFocusRectangle when this button is
      // focused.
      this.PaintButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, 1.0 );
    }

    /// <summary>
    /// Forwards the caller's colors, which the full overload uses only for the focus rectangle.
    /// </summary>
    public override void PaintButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
			this.PaintButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws a themed push button by picking one PushButton element from the state and rendering it
    /// over the whole rectangle. It draws a focus rectangle on top when focused; the image
    /// arguments are not used.
    /// </summary>
    public override void PaintButton(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      // Chosen by the first matching test. Idle wins over every other flag, then down, hot,
      // disabled, focused and accept button, in that order.
      VisualStyleElement element;

      // A state that is idle is drawn Normal even if other flags are also set, because this test
      // comes first.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Button.PushButton.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Button.PushButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Button.PushButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Button.PushButton.Disabled;
      }
      else if( uiState.IsFocused )
      {
        // Focus and accept-button both map to the Default push button element, reached only when
        // none of the earlier flags apply.
        element = VisualStyleElement.Button.PushButton.Default;
      }
      else if( uiState.IsAcceptButton )
      {
        element = VisualStyleElement.Button.PushButton.Default;
      }
      else
      {
        element = VisualStyleElement.Button.PushButton.Normal;
      }
      #endregion UIStates

      // First visual-styles draw on this theme creates the shared renderer. Every later draw
      // retargets it, which is why every such method repeats this same block.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        // Replaces whatever element the previous paint left, so the order of calls between methods
        // does not matter.
        m_visualStyleRenderer.SetParameters( element );
      }

      // The background is drawn first so the focus rectangle below lands on top of it.
      m_visualStyleRenderer.DrawBackground( graphics, rectangle );

      // Checks IsFocused independently of the element choice, so a focused button that is also hot
      // still gets the focus rectangle.
      if( uiState.IsFocused )
      {
        // Shrinks only this method's copy of the Rectangle struct, since it is a value parameter.
        // For example, (0,0,75,23) becomes (3,3,69,17), keeping the dotted rectangle 3 pixels
        // inside the edge.
        rectangle.Inflate( -3, -3 );
        ControlPaint.DrawFocusRectangle( graphics, rectangle, foreColor, backColor );
      }
    }

    #endregion Button

    #region HorizontalChevronButton

    /// <summary>
    /// Maps a button state to one slot of HorizontalChevronButton, testing idle, down, hot,
    /// disabled and focused in that order. Any other state falls back to Idle.
    /// </summary>
    internal virtual void SelectHorizontalChevronButtonPaintables( ButtonUIState state, out IPaintable HorizontalChevronButtonPaintable )
    {
      // Reading HorizontalChevronButton here builds the holder on the first paint if it does not
      // exist yet.
      if( state.IsIdle )
      {
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Idle;
      }
      else if( state.IsDown )
      {
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Down;
      }
      else if( state.IsHot )
      {
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Hot;
      }
      else if( state.IsDisabled )
      {
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Disabled;
      }
      else if( state.IsFocused )
      {
        // Focused is reached only when the state is none of idle, down, hot or disabled; its Init
        // makes it the same paintable as Hot.
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Focused;
      }
      else
      {
        // Fallback for states matching no tested flag, so the out parameter is always assigned
        // from the holder.
        HorizontalChevronButtonPaintable = this.HorizontalChevronButton.Idle;
      }
    }

    /// <summary>
    /// Paints the chevron button with the paintable for the state and opacity only, leaving colors
    /// to the paintable's own defaults.
    /// </summary>
    public override void PaintHorizontalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable HorizontalChevronButtonPaintable;
      // The out value is taken from the holder, so it is null only if the holder was replaced with
      // one missing that slot.
      this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );

      // Delegates all drawing to the paintable; no visual-styles renderer is involved in this
      // path.
      HorizontalChevronButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection as the shorter overload, with the caller's colors passed to the paintable.
    /// </summary>
    public override void PaintHorizontalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable HorizontalChevronButtonPaintable;
      this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );

      HorizontalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Same as the color overload; the image, alignment and image style arguments are not passed to
    /// the paintable.
    /// </summary>
    public override void PaintHorizontalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable HorizontalChevronButtonPaintable;
      this.SelectHorizontalChevronButtonPaintables( uiState, out HorizontalChevronButtonPaintable );
      
      // Only colors and opacity reach the paintable from this overload.
      HorizontalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion HorizontalChevronButton

    #region HorizontalChevronButtonBackground

    /// <summary>
    /// Maps a button state to a chevron background slot. Unlike the button selector there is no
    /// focused case, so focus alone yields Idle.
    /// </summary>
    internal virtual void SelectHorizontalChevronButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable HorizontalChevronButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        // Its Init sets Disabled to the tool bar Idle paintable, so disabled and idle backgrounds
        // look the same.
        HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Disabled;
      }
      else
      {
        HorizontalChevronButtonBackgroundPaintable = this.HorizontalChevronButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Paints the horizontal chevron background from the borrowed tool bar paintables using opacity
    /// only.
    /// </summary>
    public override void PaintHorizontalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable HorizontalChevronButtonBackgroundPaintable;
      this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );

      HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Same selection with the caller's colors passed through.
    /// </summary>
    public override void PaintHorizontalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable HorizontalChevronButtonBackgroundPaintable;
      this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );

      HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Color overload with image arguments that are accepted but not forwarded.
    /// </summary>
    public override void PaintHorizontalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable HorizontalChevronButtonBackgroundPaintable;
      this.SelectHorizontalChevronButtonBackgroundPaintables( uiState, out HorizontalChevronButtonBackgroundPaintable );

      HorizontalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion HorizontalChevronButtonBackground

    #region HorizontalChevronGlyph

    /// <summary>
    /// Ignores the state and always hands back the Idle glyph, so every chevron glyph paints the
    /// same way.
    /// </summary>
    internal virtual void SelectHorizontalChevronGlyphPaintables( ButtonUIState uiState, out IPaintable HorizontalChevronGlyphPaintable )
    {
      // Touching HorizontalChevronGlyph builds the whole holder on first use, including slots this
      // selector never returns.
      HorizontalChevronGlyphPaintable = this.HorizontalChevronGlyph.Idle;
    }

    /// <summary>
    /// Paints the horizontal chevron glyph at the given opacity.
    /// </summary>
    public override void PaintHorizontalChevronGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable HorizontalChevronGlyphPaintable;
      this.SelectHorizontalChevronGlyphPaintables( uiState, out HorizontalChevronGlyphPaintable );

      HorizontalChevronGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Paints the horizontal chevron glyph with the caller's colors.
    /// </summary>
    public override void PaintHorizontalChevronGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable HorizontalChevronGlyphPaintable;
      this.SelectHorizontalChevronGlyphPaintables( uiState, out HorizontalChevronGlyphPaintable );

      HorizontalChevronGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion HorizontalChevronGlyph

    #region VerticalChevronButton

    /// <summary>
    /// Same mapping as the horizontal selector: idle, down, hot, disabled, focused, then Idle as
    /// fallback.
    /// </summary>
    internal virtual void SelectVerticalChevronButtonPaintables( ButtonUIState state, out IPaintable VerticalChevronButtonPaintable )
    {
      if( state.IsIdle )
      {
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Idle;
      }
      else if( state.IsDown )
      {
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Down;
      }
      else if( state.IsHot )
      {
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Hot;
      }
      else if( state.IsDisabled )
      {
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Disabled;
      }
      else if( state.IsFocused )
      {
        // Focused resolves to the Hot paintable, because Init assigned the same instance to both
        // slots.
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Focused;
      }
      else
      {
        VerticalChevronButtonPaintable = this.VerticalChevronButton.Idle;
      }
    }

    /// <summary>
    /// Paints the vertical chevron button with the paintable chosen for the state.
    /// </summary>
    public override void PaintVerticalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable VerticalChevronButtonPaintable;
      this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );

      VerticalChevronButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Vertical chevron button with caller colors.
    /// </summary>
    public override void PaintVerticalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable VerticalChevronButtonPaintable;
      this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );

      VerticalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Vertical chevron button; the image arguments are accepted but only colors and opacity reach
    /// the paintable.
    /// </summary>
    public override void PaintVerticalChevronButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable VerticalChevronButtonPaintable;
      this.SelectVerticalChevronButtonPaintables( uiState, out VerticalChevronButtonPaintable );
      
      VerticalChevronButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion VerticalChevronButton

    #region VerticalChevronButtonBackground

    /// <summary>
    /// Vertical chevron background selector with no focused case; unmatched states resolve to Idle.
    /// </summary>
    internal virtual void SelectVerticalChevronButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable VerticalChevronButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Disabled;
      }
      else
      {
        VerticalChevronButtonBackgroundPaintable = this.VerticalChevronButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Paints the vertical chevron background from the tool bar paintables its Init borrowed.
    /// </summary>
    public override void PaintVerticalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable VerticalChevronButtonBackgroundPaintable;
      this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );

      VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Vertical chevron background with caller colors.
    /// </summary>
    public override void PaintVerticalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable VerticalChevronButtonBackgroundPaintable;
      this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );

      VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Vertical chevron background; the image arguments are not forwarded.
    /// </summary>
    public override void PaintVerticalChevronButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable VerticalChevronButtonBackgroundPaintable;
      this.SelectVerticalChevronButtonBackgroundPaintables( uiState, out VerticalChevronButtonBackgroundPaintable );

      VerticalChevronButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion VerticalChevronButtonBackground

    #region VerticalChevronGlyph

    /// <summary>
    /// Like its horizontal twin, returns the Idle glyph for every state.
    /// </summary>
    internal virtual void SelectVerticalChevronGlyphPaintables( ButtonUIState uiState, out IPaintable VerticalChevronGlyphPaintable )
    {
      VerticalChevronGlyphPaintable = this.VerticalChevronGlyph.Idle;
    }

    /// <summary>
    /// Paints the vertical chevron glyph at the given opacity.
    /// </summary>
    public override void PaintVerticalChevronGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable VerticalChevronGlyphPaintable;
      this.SelectVerticalChevronGlyphPaintables( uiState, out VerticalChevronGlyphPaintable );

      VerticalChevronGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Paints the vertical chevron glyph with the caller's colors.
    /// </summary>
    public override void PaintVerticalChevronGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable VerticalChevronGlyphPaintable;
      this.SelectVerticalChevronGlyphPaintables( uiState, out VerticalChevronGlyphPaintable );

      VerticalChevronGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion VerticalChevronGlyph

    #region CloseButton

    /// <summary>
    /// Forwards to the full overload with empty colors and no image; the visual-styles path there
    /// ignores all of these.
    /// </summary>
    public override void PaintCloseButton(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      double opacity )
    {
      // Passes the caller's opacity on, unlike the short PaintButton overload.
      this.PaintCloseButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Forwards the caller's colors to the full overload.
    /// </summary>
    public override void PaintCloseButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      this.PaintCloseButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws the themed window close button, picking a Window.CloseButton element from the state
    /// and filling the rectangle with it.
    /// </summary>
    public override void PaintCloseButton(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      // Idle is tested first, then down, hot and disabled. Focused, accept-button and all other
      // states use the Normal element.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Window.CloseButton.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Window.CloseButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Window.CloseButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Window.CloseButton.Disabled;
      }
      else if( uiState.IsFocused )
      {
        // There is no distinct focused element for the close button, so focus draws as Normal.
        element = VisualStyleElement.Window.CloseButton.Normal;
      }
      else if( uiState.IsAcceptButton )
      {
        element = VisualStyleElement.Window.CloseButton.Normal;
      }
      else
      {
        element = VisualStyleElement.Window.CloseButton.Normal;
      }
      #endregion UIStates

      // Shared renderer set up exactly as in the other visual-styles painters.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      // No focus rectangle is drawn for the close button, unlike PaintButton.
      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    /// <summary>
    /// Maps a state to one of the four close background slots; focus and other unmatched states
    /// fall back to Idle.
    /// </summary>
    internal virtual void SelectCloseButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable CloseButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        CloseButtonBackgroundPaintable = this.CloseButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        CloseButtonBackgroundPaintable = this.CloseButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        CloseButtonBackgroundPaintable = this.CloseButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        CloseButtonBackgroundPaintable = this.CloseButtonBackground.Disabled;
      }
      else
      {
        CloseButtonBackgroundPaintable = this.CloseButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image to the full background overload.
    /// </summary>
    public override void PaintCloseButtonBackground(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      double opacity )
    {
      // The full overload passes only colors and opacity on, so the default alignment and style
      // here have no effect.
      this.PaintCloseButtonBackground( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Forwards the caller's colors to the full background overload.
    /// </summary>
    public override void PaintCloseButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      this.PaintCloseButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Paints the close button background through the resource-based paintable rather than visual
    /// styles.
    /// </summary>
    public override void PaintCloseButtonBackground(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable CloseButtonBackgroundPaintable;
      this.SelectCloseButtonBackgroundPaintables( uiState, out CloseButtonBackgroundPaintable );

      // The chosen paintable receives the colors and opacity; the image arguments stop here.
      CloseButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion CloseButton

    #region CloseGlyph

    /// <summary>
    /// Maps a state to a close glyph slot in the order idle, down, hot, disabled; unmatched states
    /// use Idle.
    /// </summary>
    internal virtual void SelectCloseGlyphPaintables( ButtonUIState uiState, out IPaintable CloseGlyphPaintable )
    {
      if( uiState.IsIdle )
      {
        CloseGlyphPaintable = this.CloseGlyph.Idle;
      }
      else if( uiState.IsDown )
      {
        CloseGlyphPaintable = this.CloseGlyph.Down;
      }
      else if( uiState.IsHot )
      {
        CloseGlyphPaintable = this.CloseGlyph.Hot;
      }
      else if( uiState.IsDisabled )
      {
        CloseGlyphPaintable = this.CloseGlyph.Disabled;
      }
      else
      {
        CloseGlyphPaintable = this.CloseGlyph.Idle;
      }
    }

    /// <summary>
    /// Paints the close glyph at the given opacity.
    /// </summary>
    public override void PaintCloseGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      // Selection goes through the virtual selector, so a derived class can change the mapping
      // without overriding every paint overload.
      IPaintable CloseGlyphPaintable;
      this.SelectCloseGlyphPaintables( uiState, out CloseGlyphPaintable );

      CloseGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Paints the close glyph with the caller's colors.
    /// </summary>
    public override void PaintCloseGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable CloseGlyphPaintable;
      this.SelectCloseGlyphPaintables( uiState, out CloseGlyphPaintable );

      CloseGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion CloseGlyph

    #region MinimizeButton

    /// <summary>
    /// Only the full overload is overridden here. It draws the themed minimize button from
    /// Window.MinButton chosen by idle, down, hot and disabled, with Normal otherwise.
    /// </summary>
    public override void PaintMinimizeButton(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      // Idle first, so an idle state draws Normal even with other flags set.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Window.MinButton.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Window.MinButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Window.MinButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Window.MinButton.Disabled;
      }
      else
      {
        element = VisualStyleElement.Window.MinButton.Normal;
      }
      #endregion UIStates

      // Same shared-renderer setup as every other visual-styles painter in the class.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    #endregion MinimizeButton

    #region MaximizeButton

    /// <summary>
    /// Draws the themed maximize button from Window.MaxButton, chosen in the same idle, down, hot,
    /// disabled order with Normal as fallback.
    /// </summary>
    public override void PaintMaximizeButton( 
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Window.MaxButton.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Window.MaxButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Window.MaxButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Window.MaxButton.Disabled;
      }
      else
      {
        element = VisualStyleElement.Window.MaxButton.Normal;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    #endregion MaximizeButton

    #region RestoreButton

    /// <summary>
    /// Draws the themed restore button from Window.RestoreButton with the same state order and
    /// Normal fallback as minimize and maximize.
    /// </summary>
    public override void PaintRestoreButton(
      Graphics graphics, 
      Rectangle rectangle, 
      ButtonUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Window.RestoreButton.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Window.RestoreButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Window.RestoreButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Window.RestoreButton.Disabled;
      }
      else
      {
        element = VisualStyleElement.Window.RestoreButton.Normal;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion RestoreButton

    #region CaptionButton

    /// <summary>
    /// Maps a state to a caption button slot, testing idle, down, hot, disabled and focused;
    /// unmatched states use Idle.
    /// </summary>
    internal virtual void SelectCaptionButtonPaintables( ButtonUIState uiState, out IPaintable CaptionButtonPaintable )
    {
      if( uiState.IsIdle )
      {
        CaptionButtonPaintable = this.CaptionButton.Idle;
      }
      else if( uiState.IsDown )
      {
        CaptionButtonPaintable = this.CaptionButton.Down;
      }
      else if( uiState.IsHot )
      {
        CaptionButtonPaintable = this.CaptionButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        CaptionButtonPaintable = this.CaptionButton.Disabled;
      }
      else if( uiState.IsFocused )
      {
        // Reached only when none of the earlier flags hold; Init built a separate Focused
        // paintable for caption buttons.
        CaptionButtonPaintable = this.CaptionButton.Focused;
      }
      else
      {
        CaptionButtonPaintable = this.CaptionButton.Idle;
      }
    }

    /// <summary>
    /// Paints the caption button at the given opacity.
    /// </summary>
    public override void PaintCaptionButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable CaptionButtonPaintable;
      this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );

      CaptionButtonPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Paints the caption button with the caller's colors.
    /// </summary>
    public override void PaintCaptionButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable CaptionButtonPaintable;
      this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );

      CaptionButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Caption button with image arguments that are accepted but not passed on.
    /// </summary>
    public override void PaintCaptionButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable CaptionButtonPaintable;
      this.SelectCaptionButtonPaintables( uiState, out CaptionButtonPaintable );
      
      CaptionButtonPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion CaptionButton

    #region CaptionButtonBackground

    /// <summary>
    /// Maps a state to a caption background slot with the same five-way order as the caption button
    /// selector.
    /// </summary>
    internal virtual void SelectCaptionButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable CaptionButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Disabled;
      }
      else if( uiState.IsFocused )
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Focused;
      }
      else
      {
        CaptionButtonBackgroundPaintable = this.CaptionButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Paints the caption button background at the given opacity.
    /// </summary>
    public override void PaintCaptionButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable CaptionButtonBackgroundPaintable;
      this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );

      CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Caption button background with caller colors.
    /// </summary>
    public override void PaintCaptionButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable CaptionButtonBackgroundPaintable;
      this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );

      CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Caption button background; the image arguments are not forwarded.
    /// </summary>
    public override void PaintCaptionButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable CaptionButtonBackgroundPaintable;
      this.SelectCaptionButtonBackgroundPaintables( uiState, out CaptionButtonBackgroundPaintable );

      CaptionButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion CaptionButtonBackground

    #region CaptionGlyph

    /// <summary>
    /// Four-way caption glyph selector. There is no focused slot in CaptionGlyphStates, so focus
    /// alone yields Idle.
    /// </summary>
    internal virtual void SelectCaptionGlyphPaintables( ButtonUIState state, out IPaintable CaptionGlyphPaintable )
    {
      if( state.IsIdle )
      {
        CaptionGlyphPaintable = this.CaptionGlyph.Idle;
      }
      else if( state.IsDown )
      {
        CaptionGlyphPaintable = this.CaptionGlyph.Down;
      }
      else if( state.IsHot )
      {
        CaptionGlyphPaintable = this.CaptionGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        CaptionGlyphPaintable = this.CaptionGlyph.Disabled;
      }
      else
      {
        CaptionGlyphPaintable = this.CaptionGlyph.Idle;
      }
    }

    /// <summary>
    /// Paints the caption glyph at the given opacity.
    /// </summary>
    public override void PaintCaptionGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable CaptionGlyphPaintable;
      this.SelectCaptionGlyphPaintables( uiState, out CaptionGlyphPaintable );

      CaptionGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    /// <summary>
    /// Paints the caption glyph with the caller's colors.
    /// </summary>
    public override void PaintCaptionGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable CaptionGlyphPaintable;
      this.SelectCaptionGlyphPaintables( uiState, out CaptionGlyphPaintable );

      CaptionGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion CaptionGlyph

    #region RowHeader

    /// <summary>
    /// Returns a new Margins of one on each side on every call, so callers may modify the result
    /// freely.
    /// </summary>
    public static Margins RowHeaderMargins()
    {
      return new Margins( 1, 1, 1, 1 );
    }
    
    /// <summary>
    /// Centres a square glyph of selectionGlyphSize inside the row header. The state and
    /// rightToLeft do not change the position.
    /// </summary>
    public override void CalculateRowHeaderRectangle(
      Rectangle rectangle,
      RowHeaderUIState uiState,
      bool rightToLeft,
      int selectionGlyphSize,
      out Rectangle glyphRectangle )
    {
      // Starts from an empty rectangle so every field is set from the arithmetic below.
      glyphRectangle = Rectangle.Empty;

      glyphRectangle.Width = selectionGlyphSize;
      glyphRectangle.Height = selectionGlyphSize;
      // Integer halves truncate, so odd sizes shift the glyph up by at most one pixel. For a
      // header at Top 0 with Height 21 and a size of 8, Y = 0 + (10 - 4) = 6.
      glyphRectangle.Y = rectangle.Top + ( ( rectangle.Height / 2 ) - ( selectionGlyphSize / 2 ) );
      // Same centring horizontally; for Left 0, Width 20 and size 8, X = 0 + (10 - 4) = 6, giving
      // the glyph rectangle (6,6,8,8) with the height above.
      glyphRectangle.X = rectangle.Left + ( ( rectangle.Width / 2 ) - ( selectionGlyphSize / 2 ) );
    }
    /// <summary>
    /// Chooses the selection glyph by priority: edit over insert over current, else Idle. A row
    /// both edited and current therefore shows the edit glyph.
    /// </summary>
    internal virtual void SelectRowHeaderPaintables( RowHeaderUIState state, out IPaintable rowHeaderSelectionGlyphPaintable )
    {
      // Pre-assigned so the out parameter is definitely set; every branch below overwrites it.
      rowHeaderSelectionGlyphPaintable = null;

      // Edit is tested first so editing takes precedence over the insert and current markers.
      if( state.IsEdit )
      {
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Edit;
      }
      else if( state.IsInsert )
      {
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Insert;
      }
      else if( state.IsCurrent )
      {
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Current;
      }
      else
      {
        rowHeaderSelectionGlyphPaintable = this.RowHeaderSelectionGlyph.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors, no image and the caller's glyph rectangle.
    /// </summary>
    public override void PaintRowHeader(
      Graphics graphics,
      Rectangle rectangle,
      RowHeaderUIState uiState,
      double opacity,
      Rectangle glyphRectangle )
    {
      this.PaintRowHeader( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, glyphRectangle );
    }

    /// <summary>
    /// Forwards the caller's colors, which reach only the selection glyph.
    /// </summary>
    public override void PaintRowHeader(
      Graphics graphics,
      Rectangle rectangle,
      RowHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle glyphRectangle )
    {
      this.PaintRowHeader( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, glyphRectangle );
    }

    /// <summary>
    /// Draws a header item rotated to run vertically, then the selection glyph on top. The rotated
    /// bitmap is drawn first so the glyph is never covered.
    /// </summary>
    public override void PaintRowHeader(
      Graphics graphics,
      Rectangle rectangle,
      RowHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity,
      Rectangle glyphRectangle )
    {
      #region UIStates

      // Only idle, down and hot change the element; disabled and every other state draw as a
      // Normal header item.
      VisualStyleElement element;

      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Header.Item.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Header.Item.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Header.Item.Hot;
      }
      else
      {
        element = VisualStyleElement.Header.Item.Normal;
      }
      #endregion UIStates

      // The element is set up before the size check, so a zero-size call still retargets the
      // shared renderer.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      // Skips the whole drawing, glyph included, for zero or negative sizes; a Bitmap cannot be
      // created with such dimensions.
      if( ( rectangle.Height > 0 ) && ( rectangle.Width > 0 ) )
      {
        // The bitmap is Height wide and Width tall, the transpose of the target. For a 20x100
        // header it is 100x20, so the header item is rendered horizontally first.
        using( Bitmap bitmap = new Bitmap( rectangle.Height, rectangle.Width ) )
        {
          // This Graphics is created from the bitmap inside the using block. Both the Graphics and
          // the bitmap are disposed when the blocks end.
          using( Graphics backGroundBitmap = Graphics.FromImage( bitmap ) )
          {
            // The header item fills the whole off-screen bitmap at its own orientation, starting
            // at the origin.
            m_visualStyleRenderer.DrawBackground( backGroundBitmap, new Rectangle( new Point( 0, 0 ), bitmap.Size ) );
          }

          // Rotating 90 degrees and flipping on X swaps the bitmap back to Width x Height. The
          // 100x20 bitmap becomes 20x100, matching the target rectangle.
          bitmap.RotateFlip( RotateFlipType.Rotate90FlipX );
          // The rotated bitmap now has the target's size, so it is drawn into the rectangle
          // without changing its proportions.
          graphics.DrawImage( bitmap, rectangle );
        }

        // The glyph is chosen after the background so it is painted over the rotated header.
        IPaintable rowHeaderSelectionGlyphPaintable;
        this.SelectRowHeaderPaintables( uiState, out rowHeaderSelectionGlyphPaintable );

        // An empty glyph rectangle, for example one the caller did not compute, suppresses the
        // glyph even when a paintable exists.
        if( ( !glyphRectangle.IsEmpty ) && ( rowHeaderSelectionGlyphPaintable != null ) )
        {
          rowHeaderSelectionGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
        }
      }
    }

    #endregion RowHeader

    #region RowHeaderPane

    /// <summary>
    /// Forwards with empty colors and no image; the full overload draws only the theme element.
    /// </summary>
    public override void PaintRowHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      double opacity)
    {
      this.PaintRowHeaderPane(
        graphics,
        rectangle,
        Color.Empty,
        Color.Empty,
        null,
        ContentAlignment.MiddleCenter,
        ImageStyle.Align,
        opacity );
    }

    /// <summary>
    /// Forwards the caller's colors, which the full overload does not use.
    /// </summary>
    public override void PaintRowHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintRowHeaderPane(
        graphics,
        rectangle,
        foreColor,
        backColor,
        null,
        ContentAlignment.MiddleCenter,
        ImageStyle.Align,
        opacity );
    }

    /// <summary>
    /// Fills the row header pane with one fixed header element, rotated in the same way as
    /// PaintRowHeader so it matches the row headers beside it.
    /// </summary>
    public override void PaintRowHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      // The element is built from a class name and part and state numbers rather than one of the
      // predefined VisualStyleElement members.
      VisualStyleElement element = VisualStyleElement.CreateElement( "HEADER", 0, 1 );

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      // Nothing can be drawn into a zero-sized bitmap, so the method returns once the renderer has
      // been retargeted.
      if( ( rectangle.Height <= 0 ) || ( rectangle.Width <= 0 ) )
        return;

      // The pane bitmap uses the target's width and height swapped before the same in-place rotation
      // used for row headers, and it takes its resolution from the target graphics.
      using( Bitmap bitmap = new Bitmap( rectangle.Height, rectangle.Width, graphics ) )
      {
        // The Graphics is released before the bitmap is rotated, which RotateFlip needs to work on
        // a bitmap no longer being drawn on.
        using( Graphics backGroundBitmap = Graphics.FromImage( bitmap ) )
        {
          m_visualStyleRenderer.DrawBackground( backGroundBitmap, new Rectangle( new Point( 0, 0 ), bitmap.Size ) );
        }

        // After rotating, the bitmap's size equals the pane rectangle's, as in PaintRowHeader.
        bitmap.RotateFlip( RotateFlipType.Rotate90FlipX );
        graphics.DrawImage( bitmap, rectangle );
      }
    }

    #endregion RowHeaderPane

    #region CheckBox

    /// <summary>
    /// The alignment argument is not forwarded; MiddleCenter is passed in its place and the full
    /// overload does not use it either.
    /// </summary>
    public override void PaintCheckBox(
      Graphics graphics, 
      Rectangle rectangle, 
      CheckBoxUIState uiState,
      ContentAlignment alignment,
      double opacity )
    {
      // Forwards empty colors and no image; the full overload draws only the theme check box.
      this.PaintCheckBox( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }
    
    /// <summary>
    /// Forwards the caller's colors, which the full overload does not use.
    /// </summary>
    public override void PaintCheckBox(
      Graphics graphics, 
      Rectangle rectangle, 
      CheckBoxUIState uiState, 
      Color foreColor, 
      Color backColor,
      double opacity )
    {
      this.PaintCheckBox( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws a themed check box by picking one of twelve Button.CheckBox elements from the check
    /// state and the interaction state.
    /// </summary>
    public override void PaintCheckBox(
      Graphics graphics, 
      Rectangle rectangle, 
      CheckBoxUIState uiState,
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      // Chosen first by checked, mixed or unchecked, then by the interaction flags inside each
      // branch.
      VisualStyleElement element;

      // Checked is tested before mixed, so a state flagged both draws as checked.
      if( uiState.IsChecked )
      {
        // In the checked branch, pressed and hot are tested before disabled, so a checked box that
        // is both disabled and hot draws as CheckedHot.
        if( uiState.IsDown )
        {
          element = VisualStyleElement.Button.CheckBox.CheckedPressed;
        }
        else if( uiState.IsHot )
        {
          element = VisualStyleElement.Button.CheckBox.CheckedHot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.Button.CheckBox.CheckedDisabled;
        }
        else
        {
          element = VisualStyleElement.Button.CheckBox.CheckedNormal;
        }
      }
      else if( uiState.IsMixed )
      {
        // In the mixed and unchecked branches, disabled is tested first, so disabled wins over
        // pressed and hot there.
        if( uiState.IsDisabled )
        {
          element = VisualStyleElement.Button.CheckBox.MixedDisabled;
        }
        else if( uiState.IsDown )
        {
          element = VisualStyleElement.Button.CheckBox.MixedPressed;
        }
        else if( uiState.IsHot )
        {
          element = VisualStyleElement.Button.CheckBox.MixedHot;
        }
        else
        {
          element = VisualStyleElement.Button.CheckBox.MixedNormal;
        }
      }
      else
      {
        // Neither checked nor mixed: unchecked elements with the same disabled-first order as the
        // mixed branch.
        if( uiState.IsDisabled )
        {
          element = VisualStyleElement.Button.CheckBox.UncheckedDisabled;
        }
        else if( uiState.IsDown )
        {
          element = VisualStyleElement.Button.CheckBox.UncheckedPressed;
        }
        else if( uiState.IsHot )
        {
          element = VisualStyleElement.Button.CheckBox.UncheckedHot;
        }
        else
        {
          element = VisualStyleElement.Button.CheckBox.UncheckedNormal;
        }
      }

      #endregion UIStates

      // Shared renderer retargeted to the chosen check box element.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      // The check box glyph is drawn over the whole rectangle as given; no alignment inside the
      // rectangle is applied.
      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion CheckBox

    #region ColumnHeader

    /// <summary>
    /// Returns the ascending or descending sort glyph, or null when the column is unsorted; callers
    /// must check for null before painting.
    /// </summary>
    internal virtual void SelectColumnHeaderPaintables( ColumnHeaderUIState uiState, out IPaintable columnHeaderSortingGlyphPaintable )
    {
      // Null stays the result for unsorted columns, because neither branch below runs for them.
      columnHeaderSortingGlyphPaintable = null;

      if( uiState.IsSortAscending )
      {
        columnHeaderSortingGlyphPaintable = this.ColumnHeaderSortingGlyph.SortAscending;
      }
      else if( uiState.IsSortDescending )
      {
        columnHeaderSortingGlyphPaintable = this.ColumnHeaderSortingGlyph.SortDescending;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image, keeping the text and glyph rectangles from the
    /// caller.
    /// </summary>
    public override void PaintColumnHeader(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      double opacity,
      Rectangle textRectangle,
      Rectangle glyphRectangle )
    {
      this.PaintColumnHeader( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, textRectangle, glyphRectangle );
    }

    /// <summary>
    /// Forwards the caller's colors; only the non-Vista glyph path uses them.
    /// </summary>
    public override void PaintColumnHeader(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle textRectangle,
      Rectangle glyphRectangle )
    {
      this.PaintColumnHeader( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, textRectangle, glyphRectangle );
    }

    /// <summary>
    /// Paints only the sort indicator of a column header; the header background is drawn separately
    /// by PaintColumnHeaderBackground. Text rectangles are accepted but not drawn into.
    /// </summary>
    public override void PaintColumnHeader(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity,
      Rectangle textRectangle,
      Rectangle glyphRectangle )
    {
      // On Vista the theme's own sort arrow is used; elsewhere the resource-based glyphs are used.
      if( this.IsVista )
      {
        VisualStyleElement element = null;

        if( uiState.IsSortAscending )
        {
          element = VisualStyleElement.Header.SortArrow.SortedUp;
        }
        else if( uiState.IsSortDescending )
        {
          element = VisualStyleElement.Header.SortArrow.SortedDown;
        }
        else
        {
          // An unsorted column leaves the method before the shared renderer is touched, so nothing
          // is drawn.
          return;
        }

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        // The arrow fills glyphRectangle, which on Vista CalculateColumnHeaderRectangles sizes to
        // 13x5.
        m_visualStyleRenderer.DrawBackground( graphics, glyphRectangle );
      }
      else
      {
        // The non-Vista path does not use the renderer at all and relies on the sorting glyph
        // holder instead.
        IPaintable columnHeaderSortingGlyphPaintable;
        this.SelectColumnHeaderPaintables( uiState, out columnHeaderSortingGlyphPaintable );

        // Both an empty glyph area and an unsorted column skip the glyph.
        if( ( !glyphRectangle.IsEmpty ) && ( columnHeaderSortingGlyphPaintable != null ) )
        {
          columnHeaderSortingGlyphPaintable.Paint( graphics, glyphRectangle, foreColor, backColor, opacity );
        }
      }
    }

    /// <summary>
    /// On Vista lays out text and a fixed 13x5 sort arrow area inside the header. Elsewhere the
    /// base theme computes the rectangles using the given glyph size and direction.
    /// </summary>
    public override void CalculateColumnHeaderRectangles(
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      bool rightToLeft,
      int sortingGlyphSize,
      out Rectangle textRectangle,
      out Rectangle glyphRectangle )
    {
      // The Vista branch does not use sortingGlyphSize or rightToLeft; placement depends only on
      // the text alignment flags.
      if ( this.IsVista )
      {
        // Text starts as the header minus the theme's column header margins; the arrow then takes
        // space from it.
        textRectangle = Theme.ColumnHeaderMargins.RemoveFrom( rectangle );
        glyphRectangle = Rectangle.Empty;

        if ( ( uiState.IsSortAscending ) || ( uiState.IsSortDescending ) )
        {
          // Headers 13 or fewer pixels wide, or 5 or fewer tall, get no arrow area and keep the
          // full text width.
          if ( ( rectangle.Width > 13 ) && ( rectangle.Height > 5 ) )
          {
            // Places the 5-pixel arrow 6 pixels above the vertical middle. For Top 0 and Height 20
            // this gives Y = 0 + (10 - 6) = 4.
            glyphRectangle.Y = rectangle.Top + ( ( rectangle.Height / 2 ) - 6 );
            glyphRectangle.Width = 13;
            glyphRectangle.Height = 5;
            // Text gives up the arrow's 13 pixels whichever side the arrow ends up on.
            textRectangle.Width -= 13;

            if ( uiState.IsTextLeft || uiState.IsTextCentered )
            {
                // Left or centred text puts the arrow against the right edge. A header ending at
                // 100 puts the arrow at X 87.
                glyphRectangle.X = rectangle.Right - 13;
            }
            else if ( uiState.IsTextRight )
            {
                // Right-aligned text puts the arrow 4 pixels in from the left and pushes the text
                // start right by 13 to clear it.
                glyphRectangle.X = rectangle.Left + 4;
                textRectangle.X += 13;
            }
          }
        }

        // A pressed header shifts text and arrow by one pixel down and right to give a pushed-in
        // look.
        if ( uiState.IsDown )
        {
          textRectangle.Offset( 1, 1 );
          glyphRectangle.Offset( 1, 1 );
        }
      }
      else
      {
        // Non-Vista layout is left entirely to the base Theme.
        base.CalculateColumnHeaderRectangles( rectangle, uiState, rightToLeft, sortingGlyphSize, out textRectangle, out glyphRectangle );
      }
    }

    /// <summary>
    /// Always returns the shared static margins, whatever the OS.
    /// </summary>
    public override Margins ColumnHeaderFixedSplitter
    {
      get
      {
        return VisualStyleRenderedTheme.DefaultColumnHeaderFixedSplitter;
      }
    }

    /// <summary>
    /// Forwards with the system control colors, so the grip lines default to the control text
    /// color.
    /// </summary>
    public override void PaintColumnHeaderFixedSplitter(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      double opacity,
      Rectangle glyphRectangle )
    {
      // TopLeft alignment is passed but not used by the full overload.
      this.PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
    }

    public override void PaintColumnHeaderFixedSplitter(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle glyphRectangle )
    {
      this.PaintColumnHeaderFixedSplitter( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.TopLeft, ImageStyle.Align, opacity, glyphRectangle );
    }

    /// <summary>
    /// Draws a small grip of short horizontal lines, every other row, centred in glyphRectangle,
    /// using foreColor. The background and image arguments are ignored.
    /// </summary>
    public override void PaintColumnHeaderFixedSplitter(
      Graphics graphics,
      Rectangle rectangle,
      ColumnHeaderUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity,
      Rectangle glyphRectangle )
    {
      // Line length is at most 3 pixels and one less than the glyph width. A glyph 6 wide gives w
      // = 3; one 3 wide gives w = 2.
      int w = Math.Min( glyphRectangle.Width - 1, 3 );
      // Grip height is at most 7 pixels and two less than the glyph height. A glyph 12 tall gives
      // h = 7.
      int h = Math.Min( glyphRectangle.Height - 2, 7 );

      // A glyph 1 wide or 2 tall yields w or h of zero or less, and nothing is drawn.
      if ( ( w > 0 ) && ( h > 0 ) )
      {
        // Centres the lines in the width minus one pixel; for X 10, Width 6 and w 3, x = 10 + (6 -
        // 1 - 3) / 2 = 11.
        int x = glyphRectangle.X + ( glyphRectangle.Width - 1 - w ) / 2;
        // Centres in the height minus two, with a one-pixel top offset. For Y 5, Height 12 and h
        // 7, y = 5 + 1 + (12 - 2 - 7) / 2 = 7.
        int y = glyphRectangle.Y + 1 + ( glyphRectangle.Height - 2 - h ) / 2;

        // Each pass draws one line and skips a row. With h 7 the lines fall at y 7, 9, 11 and 13,
        // as h runs 7, 5, 3, 1, so there are four lines.
        while ( h > 0 )
        {
            DrawTool.DrawSolidColorLines( graphics,
                new Point( x, y ), new Point( x + w - 1, y ), foreColor );

          // Decreasing by 2 and testing for a value above zero ends the loop whether h is odd or
          // even.
          h -= 2;
          y += 2;
        }
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image, passing 1 as opacity.
    /// </summary>
    public override void PaintColumnHeaderBackground( 
        Graphics graphics, 
        Rectangle rectangle, 
        ColumnHeaderUIState uiState,
        double opacity )
    {
        this.PaintColumnHeaderBackground( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, 1 );
    }

    public override void PaintColumnHeaderBackground( 
        Graphics graphics, 
        Rectangle rectangle, 
        ColumnHeaderUIState uiState, 
        Color foreColor, 
        Color backColor,
        double opacity )
    {
        this.PaintColumnHeaderBackground( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, 1 );
    }

    /// <summary>
    /// Draws a themed header item over the whole rectangle, chosen from idle, down and hot; all
    /// other states draw as Normal.
    /// </summary>
    public override void PaintColumnHeaderBackground( 
        Graphics graphics, 
        Rectangle rectangle, 
        ColumnHeaderUIState uiState,
        Color foreColor, 
        Color backColor, 
        Image backgroundImage, 
        ContentAlignment backgroundImageAlignment, 
        ImageStyle backgroundImageStyle, 
        double opacity )
    {
      #region UIStates

      VisualStyleElement element;

      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Header.Item.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Header.Item.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Header.Item.Hot;
      }
      else
      {
        element = VisualStyleElement.Header.Item.Normal;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    /// <summary>
    /// Forwards with empty colors and no image; the full overload draws only the theme element.
    /// </summary>
    public override void PaintColumnHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      double opacity)
    {
      this.PaintColumnHeaderPane(
        graphics,
        rectangle,
        Color.Empty,
        Color.Empty,
        null,
        ContentAlignment.MiddleCenter,
        ImageStyle.Align,
        opacity );
    }

    public override void PaintColumnHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintColumnHeaderPane(
        graphics,
        rectangle,
        foreColor,
        backColor,
        null, 
        ContentAlignment.MiddleCenter,
        ImageStyle.Align,
        opacity);
    }

    /// <summary>
    /// Fills the column header pane with the same numeric header element as the row header pane,
    /// but drawn unrotated.
    /// </summary>
    public override void PaintColumnHeaderPane(
      Graphics graphics,
      Rectangle rectangle,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      // Built from a class name and part and state numbers, the same values PaintRowHeaderPane
      // uses.
      VisualStyleElement element = VisualStyleElement.CreateElement( "HEADER", 0, 1 );

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion ColumnHeader

    #region Group

    /// <summary>
    /// Forwards with empty colors and no image to the full group overload.
    /// </summary>
    public override void PaintGroup(
      Graphics graphics,
      Rectangle rectangle,
      GroupUIState uiState, 
      double opacity )
    {
      this.PaintGroup( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintGroup(
      Graphics graphics, 
      Rectangle rectangle, 
      GroupUIState uiState, 
      Color foreColor, 
      Color backColor,
      double opacity )
    {
      this.PaintGroup( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws a tree-view expand or collapse glyph for a group row: closed when collapsed, opened
    /// otherwise.
    /// </summary>
    public override void PaintGroup(
      Graphics graphics, 
      Rectangle rectangle, 
      GroupUIState uiState, 
      Color foreColor, 
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
      #region UIStates

      VisualStyleElement element = null;

      // Only IsCollapsed is consulted; every other group state draws the opened glyph.
      if( uiState.IsCollapsed )
      {
        element = VisualStyleElement.TreeView.Glyph.Closed;
      }
      else
      {
        element = VisualStyleElement.TreeView.Glyph.Opened;
      }

      #endregion UIStates

        if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion Group

    #region HelpButton

    /// <summary>
    /// Computes a help button box as tall as the area minus 2 and one pixel wider than the system
    /// vertical scroll bar. It sits 1 pixel in from the top and hugs the right edge, or the left
    /// edge for right-to-left.
    /// </summary>
    public virtual void CalculateHelpButtonRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      // Depends on the current SystemInformation value, so the result changes with system
      // settings.
      buttonRectangle.Width = ( SystemInformation.VerticalScrollBarWidth + 1 );
      buttonRectangle.Height = ( rectangle.Height - 2 );

      if ( !rightToLeft )
      {
        // With a scroll bar width of 17 and an area of (0,0,100,20), the box is (81,1,18,18),
        // ending one pixel before the right edge.
        buttonRectangle.X = ( rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
      else
      {
        // Right-to-left mirrors the placement to 2 pixels in from the left, with the same width
        // and height.
        buttonRectangle.X = ( rectangle.Left + 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
    }


    /// <summary>
    /// Maps a state to a help button slot, testing idle, down, hot, disabled, then focused;
    /// unmatched states use Idle.
    /// </summary>
    internal virtual void SelectHelpButtonPaintables( ButtonUIState state, out IPaintable HelpButtonPaintable )
    {
      if( state.IsIdle )
      {
        HelpButtonPaintable = this.HelpButton.Idle;
      }
      else if( state.IsDown )
      {
        HelpButtonPaintable = this.HelpButton.Down;
      }
      else if( state.IsHot )
      {
        HelpButtonPaintable = this.HelpButton.Hot;
      }
      else if( state.IsDisabled )
      {
        HelpButtonPaintable = this.HelpButton.Disabled;
      }
      else if( state.IsFocused )
      {
        // Focused is the same paintable as Hot after Init.
        HelpButtonPaintable = this.HelpButton.Focused;
      }
      else
      {
        HelpButtonPaintable = this.HelpButton.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image to the visual-styles overload.
    /// </summary>
    public override void PaintHelpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity )
    {
        this.PaintHelpButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintHelpButton( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      this.PaintHelpButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

        /// <summary>
        /// Draws the themed window help button from Window.HelpButton chosen by idle, down, hot and
        /// disabled, with Normal for everything else including focus.
        /// </summary>
        public override void PaintHelpButton(
          Graphics graphics,
          Rectangle rectangle,
          ButtonUIState uiState,
          Color foreColor,
          Color backColor,
          Image backgroundImage,
          ContentAlignment backgroundImageAlignment,
          ImageStyle backgroundImageStyle,
          double opacity )
        {
          #region UIStates

            VisualStyleElement element;
 
            // Idle first; the help button has no focused visual-styles element here, so focus
            // falls to Normal.
            if ( uiState.IsIdle )
            {
                element = VisualStyleElement.Window.HelpButton.Normal;
            }
            else if ( uiState.IsDown )
            {
                element = VisualStyleElement.Window.HelpButton.Pressed;
            }
            else if ( uiState.IsHot )
            {
                element = VisualStyleElement.Window.HelpButton.Hot;
            }
            else if ( uiState.IsDisabled )
            {
                element = VisualStyleElement.Window.HelpButton.Disabled;
            }
            else
            {
                element = VisualStyleElement.Window.HelpButton.Normal;
            }
            #endregion UIStates
            
          if ( m_visualStyleRenderer == null )
          {
            m_visualStyleRenderer = new VisualStyleRenderer( element );
          }
          else
          {
            m_visualStyleRenderer.SetParameters( element );
          }

          m_visualStyleRenderer.DrawBackground( graphics, rectangle );
        }

    
    #endregion HelpButton

    #region HelpButtonBackground

    /// <summary>
    /// Same geometry as CalculateHelpButtonRectangles. With a scroll bar width of 17 and an area of
    /// (0,0,100,20), the result is (81,1,18,18), or (2,1,18,18) right-to-left.
    /// </summary>
    public virtual void CalculateHelpButtonBackgroundRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      buttonRectangle.Width = ( SystemInformation.VerticalScrollBarWidth + 1 );
      buttonRectangle.Height = ( rectangle.Height - 2 );

      if ( !rightToLeft )
      {
        buttonRectangle.X = ( rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
      else
      {
        buttonRectangle.X = ( rectangle.Left + 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
    }

    /// <summary>
    /// Four-way selector for the help button background; focus and other states give Idle.
    /// </summary>
    internal virtual void SelectHelpButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable HelpButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Disabled;
      }
      else
      {
        HelpButtonBackgroundPaintable = this.HelpButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image to the paintable-based overload.
    /// </summary>
    public override void PaintHelpButtonBackground(
       Graphics graphics,
       Rectangle rectangle,
       ButtonUIState uiState,
       double opacity )
    {
      this.PaintHelpButtonBackground( 
				graphics,
				rectangle,
				uiState,
				Color.Empty,
				Color.Empty,
				null,
				ContentAlignment.MiddleCenter,
				ImageStyle.Align,
				opacity );
    }

    public override void PaintHelpButtonBackground( Graphics graphics, Rectangle rectangle, ButtonUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      this.PaintHelpButtonBackground( 
				graphics,
				rectangle,
				uiState,
				foreColor,
				backColor,
				null,
				ContentAlignment.MiddleCenter,
				ImageStyle.Align,
				opacity );
    }
   
    /// <summary>
    /// Paints the help button background with the resource-based paintable; the image arguments are
    /// not forwarded.
    /// </summary>
    public override void PaintHelpButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
      IPaintable HelpButtonBackgroundPaintable;
      this.SelectHelpButtonBackgroundPaintables( uiState, out HelpButtonBackgroundPaintable );

      HelpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion HelpButtonBackground

    #region HelpGlyph

    /// <summary>
    /// Four-way selector for the help glyph in the order idle, down, hot, disabled.
    /// </summary>
    internal virtual void SelectHelpGlyphPaintables( ButtonUIState state, out IPaintable HelpGlyphPaintable )
    {
      if( state.IsIdle )
      {
        HelpGlyphPaintable = this.HelpGlyph.Idle;
      }
      else if( state.IsDown )
      {
        HelpGlyphPaintable = this.HelpGlyph.Down;
      }
      else if( state.IsHot )
      {
        HelpGlyphPaintable = this.HelpGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        HelpGlyphPaintable = this.HelpGlyph.Disabled;
      }
      else
      {
        HelpGlyphPaintable = this.HelpGlyph.Idle;
      }
    }

    /// <summary>
    /// Forwards to the color overload with empty colors, unlike the other glyph painters that call
    /// Paint with opacity only.
    /// </summary>
    public override void PaintHelpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintHelpGlyph( graphics, rectangle, uiState, Color.Empty, Color.Empty, opacity );
    }

    /// <summary>
    /// Paints the help glyph with the given colors, which may be Color.Empty when reached from the
    /// short overload.
    /// </summary>
    public override void PaintHelpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable HelpGlyphPaintable;
      this.SelectHelpGlyphPaintables( uiState, out HelpGlyphPaintable );

      HelpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    #endregion HelpGlyph

    #region ComboBox

    /// <summary>
    /// Forwards with empty colors and no image, keeping the caller's text and button rectangles.
    /// </summary>
    public override void PaintComboBox(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity,
      Rectangle textRectangle,
      Rectangle buttonRectangle )
    {
      this.PaintComboBox( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, textRectangle, buttonRectangle );
    }

    public override void PaintComboBox(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle textRectangle,
      Rectangle buttonRectangle )
    {
      this.PaintComboBox( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity, textRectangle, buttonRectangle );
    }

    /// <summary>
    /// Draws a combo box as two independent parts: text box borders around textRectangle and the
    /// themed drop-down button in buttonRectangle. The outer rectangle is not used.
    /// </summary>
    public override void PaintComboBox(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity,
      Rectangle textRectangle,
      Rectangle buttonRectangle )
    {
      // Borders are drawn first so the button, drawn next, covers any overlap between the two
      // rectangles.
      this.PaintComboBoxBorders( graphics, textRectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
      this.PaintComboBoxButton( graphics, buttonRectangle, uiState, foreColor, backColor, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
    }

    /// <summary>
    /// Forwards with empty colors and no image to the full button overload.
    /// </summary>
    public override void PaintComboBoxButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity )
    {
      this.PaintComboBoxButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintComboBoxButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity )
    {
      this.PaintComboBoxButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws the themed drop-down button. On Vista the idle and fallback cases use a numeric combo
    /// box element over a white fill instead of DropDownButton.Normal.
    /// </summary>
    public override void PaintComboBoxButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
      #region UIStates

      VisualStyleElement element;

      // Idle is tested before the other flags, as in the other painters.
      if( uiState.IsIdle )
      {
        if( this.IsVista )
        {
          // White is filled before the Vista element is drawn. The element may not cover the whole
          // rectangle, and the fill keeps the previous contents from showing through.
          graphics.FillRectangle( Brushes.White, rectangle );
          // Element built from a class name and part and state numbers; do not replace it with a
          // predefined member without checking the look on Vista.
          element = VisualStyleElement.CreateElement( "COMBOBOX", 7, 5 );
        }
        else
        {
          element = VisualStyleElement.ComboBox.DropDownButton.Normal;
        }
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.ComboBox.DropDownButton.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.ComboBox.DropDownButton.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.ComboBox.DropDownButton.Disabled;
      }
      else if( this.IsVista )
      {
        // Same Vista treatment for states matching none of idle, down, hot or disabled, such as a
        // focused button.
        graphics.FillRectangle( Brushes.White, rectangle );
        element = VisualStyleElement.CreateElement( "COMBOBOX", 7, 5 );
      }
      else
      {
        element = VisualStyleElement.ComboBox.DropDownButton.Normal;
      }
      #endregion UIStates

      // The white fill, when any, happens before the renderer is touched, so ordering with the
      // shared renderer does not matter.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    /// <summary>
    /// Same geometry as the help button helpers: one pixel wider than the system scroll bar, 2
    /// shorter than the area, placed at the right or, for right-to-left, at the left.
    /// </summary>
    public virtual void CalculateComboBoxButtonBackgroundRectangles( Rectangle rectangle, bool rightToLeft, out Rectangle buttonRectangle )
    {
      buttonRectangle = Rectangle.Empty;

      buttonRectangle.Width = ( SystemInformation.VerticalScrollBarWidth + 1 );
      buttonRectangle.Height = ( rectangle.Height - 2 );

      if ( !rightToLeft )
      {
        buttonRectangle.X = ( rectangle.Right - SystemInformation.VerticalScrollBarWidth - 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
      else
      {
        buttonRectangle.X = ( rectangle.Left + 2 );
        buttonRectangle.Y = ( rectangle.Y + 1 );
      }
    }

    /// <summary>
    /// Four-way selector for the combo box button background; unmatched states give Idle.
    /// </summary>
    internal virtual void SelectComboBoxButtonBackgroundPaintables( ButtonUIState uiState, out IPaintable ComboBoxButtonBackgroundPaintable )
    {
      if( uiState.IsIdle )
      {
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Idle;
      }
      else if( uiState.IsDown )
      {
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Down;
      }
      else if( uiState.IsHot )
      {
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Hot;
      }
      else if( uiState.IsDisabled )
      {
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Disabled;
      }
      else
      {
        ComboBoxButtonBackgroundPaintable = this.ComboBoxButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image to the paintable-based overload.
    /// </summary>
    public override void PaintComboBoxButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity )
    {
      this.PaintComboBoxButtonBackground( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintComboBoxButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity )
    {
      this.PaintComboBoxButtonBackground(
        graphics,
        rectangle,
        uiState,
        foreColor,
        backColor,
        null,
        ContentAlignment.MiddleCenter,
        ImageStyle.Align,
        opacity );
    }

    /// <summary>
    /// Paints the resource-based combo box button background; separate from PaintComboBoxButton,
    /// which uses visual styles.
    /// </summary>
    public override void PaintComboBoxButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
      IPaintable ComboBoxButtonBackgroundPaintable;
      this.SelectComboBoxButtonBackgroundPaintables( uiState, out ComboBoxButtonBackgroundPaintable );

      ComboBoxButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Forwards with empty colors and no image to the full borders overload.
    /// </summary>
    public override void PaintComboBoxBorders(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity )
    {
      this.PaintComboBoxBorders( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintComboBoxBorders(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity )
    {
      this.PaintComboBoxBorders( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Delegates to PaintTextBoxBorders with a text box state built from the button state; the
    /// image arguments are not used.
    /// </summary>
    public override void PaintComboBoxBorders(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
      // Only the disabled flag carries over; every other combo state becomes a three-dimensional
      // text box state.
      if( uiState.IsDisabled )
      {
        this.PaintTextBoxBorders( graphics, rectangle, new TextBoxUIState( TextBoxUIState.Disabled ), foreColor, backColor, opacity );
      }
      else
      {
        // The ThreeDimensional state sets none of the flags PaintTextBoxBorders tests on Vista, so
        // there it falls to the final else and the normal edit element. Off Vista every state
        // draws the same element.
        this.PaintTextBoxBorders( graphics, rectangle, new TextBoxUIState( TextBoxUIState.ThreeDimensional ), foreColor, backColor, opacity );
      }
    }

    /// <summary>
    /// Four-way selector for the combo box glyph in the order idle, down, hot, disabled.
    /// </summary>
    internal virtual void SelectComboBoxGlyphPaintables( ButtonUIState state, out IPaintable comboBoxGlyphPaintable )
    {
      if( state.IsIdle )
      {
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Idle;
      }
      else if( state.IsDown )
      {
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Down;
      }
      else if( state.IsHot )
      {
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Disabled;
      }
      else
      {
        comboBoxGlyphPaintable = this.ComboBoxGlyph.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors to the color overload.
    /// </summary>
    public override void PaintComboBoxGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintComboBoxGlyph( graphics, rectangle, uiState, Color.Empty, Color.Empty, opacity );
    }

    /// <summary>
    /// Paints the combo box arrow glyph from the resource-based holder with the given colors.
    /// </summary>
    public override void PaintComboBoxGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      // Initialised to null, but the selector always assigns it from the holder before Paint is
      // called.
      IPaintable comboBoxGlyphPaintable = null;
      this.SelectComboBoxGlyphPaintables( uiState, out comboBoxGlyphPaintable );

      comboBoxGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion ComboBox

    #region NormalGroup

    /// <summary>
    /// Normal groups draw nothing in this theme; all three overloads have empty bodies.
    /// </summary>
    public override void PaintNormalGroup(
      Graphics graphics,
      Rectangle rectangle,
      NormalGroupUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity )
    {
    }

    /// <summary>
    /// Draws nothing, like the color overload.
    /// </summary>
    public override void PaintNormalGroup(
      Graphics graphics,
      Rectangle rectangle,
      NormalGroupUIState uiState,
      double opacity )
    {
    }

    /// <summary>
    /// Draws nothing, like the other two overloads.
    /// </summary>
    public override void PaintNormalGroup(
      Graphics graphics,
      Rectangle rectangle,
      NormalGroupUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity )
    {
    }

    #endregion NormalGroup

    #region OptionButton

    /// <summary>
    /// Off Vista the base theme paints selection. On Vista a selected row gets an outlined vertical
    /// gradient, with colors differing between the active and inactive states, plus a translucent
    /// white inner border.
    /// </summary>
    public override void PaintSelectedState( 
      Graphics graphics, 
      Rectangle rectangle, 
      SelectionUIState uiState,
      Color foreColor, 
      Color backColor, 
      GradientMode gradientMode,
      double[] offsets, 
      Color[] colors, 
      Image backgroundImage, 
      ContentAlignment backgroundImageAlignment, 
      ImageStyle backgroundImageStyle, 
      double opacity )
    {
      // Every non-Vista call is handed, unchanged, to the base implementation.
      if ( this.IsVista == false )
      {
        base.PaintSelectedState( graphics, rectangle, uiState, foreColor, backColor, gradientMode, offsets, colors, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
        return;
      }

      // Unselected rows draw nothing on Vista.
      if( uiState.NotSelected )
      {
        return;
      }

      // Shrinks by one pixel in each dimension because DrawRectangle covers Width+1 by Height+1
      // pixels. A 100x20 row gets an outline spanning its pixels 0..99 and 0..19.
      rectangle = new Rectangle( rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1 );


      // The active and inactive branches differ only in the outline color and the gradient end
      // colors.
      if ( uiState.IsActive )
      {
        // The pen is disposed as soon as the outline is drawn.
        using ( Pen pen = new Pen( Color.FromArgb( 153, 222, 253 ) ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }

        // The gradient starts one pixel inside the outline. For the 100x20 row it covers
        // (1,1,98,18).
        rectangle = new Rectangle( rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 1 );

        // Vertical gradient between two fixed RGB colors; the caller's colors and gradient
        // arguments are not used on this path.
        DrawTool.DrawGradient( graphics, rectangle, Color.FromArgb( 241, 248, 253 ), Color.FromArgb( 213, 239, 252 ), GradientStyle.Vertical, 1 );
      }
      else
      {
        // Inactive selection uses a gray outline and gradient in place of the active colors.
        using ( Pen pen = new Pen( Color.FromArgb( 217, 217, 217 ) ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }

        rectangle = new Rectangle( rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 1 );

        // Same inset and vertical gradient as the active branch, with the inactive colors.
        DrawTool.DrawGradient( graphics, rectangle, Color.FromArgb( 248, 248, 248 ), Color.FromArgb( 229, 229, 229 ), GradientStyle.Vertical, 1 );
      }

      // One more pixel off the size so the highlight border fits inside the gradient; for the
      // 100x20 row it is (1,1,97,17).
      rectangle = new Rectangle( rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1 );

      // White at alpha 95 draws a semi-transparent inner border over the gradient edge.
      using ( Pen pen = new Pen( Color.FromArgb( 95, 255, 255, 255 ) ) )
      {
        graphics.DrawRectangle( pen, rectangle );
      }
    }

    /// <summary>
    /// Off Vista the base theme paints hover. On Vista a hovered row gets the same outline,
    /// gradient and inner border layout as PaintSelectedState, with one palette for unselected rows
    /// and another for selected ones.
    /// </summary>
    public override void PaintHotState( 
      Graphics graphics, 
      Rectangle rectangle, 
      SelectionUIState uiState,
      Color foreColor, 
      Color backColor, 
      GradientMode gradientMode, 
      double[] offsets, 
      Color[] colors, 
      Image backgroundImage, 
      ContentAlignment backgroundImageAlignment, 
      ImageStyle backgroundImageStyle, 
      double opacity )
    {
      // Non-Vista calls go to the base implementation unchanged.
      if ( this.IsVista == false )
      {
        base.PaintHotState(  graphics, rectangle, uiState, foreColor, backColor, gradientMode, offsets, colors, backgroundImage, backgroundImageAlignment, backgroundImageStyle, opacity );
        return;
      }

      // Applied before the branch, so both palettes get the same one-pixel outline adjustment
      // described in PaintSelectedState.
      rectangle = new Rectangle( rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1 );

      // Unlike PaintSelectedState, unselected rows are painted here, using the lighter hover
      // palette.
      if( uiState.NotSelected )
      {
        using ( Pen pen = new Pen( Color.FromArgb( 205, 239, 254 ) ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }

        // Gradient area one pixel inside the outline, matching the selected-state layout.
        rectangle = new Rectangle( rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 1 );

        DrawTool.DrawGradient( graphics, rectangle, Color.FromArgb( 248, 252, 253 ), Color.FromArgb( 239, 248, 253 ), GradientStyle.Vertical, 1 );
      }
      else
      {
        // Hovering over a selected row uses a stronger outline and gradient.
        using ( Pen pen = new Pen( Color.FromArgb( 182, 230, 251 ) ) )
        {
          graphics.DrawRectangle( pen, rectangle );
        }

        rectangle = new Rectangle( rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 1 );

        DrawTool.DrawGradient( graphics, rectangle, Color.FromArgb( 232, 246, 253 ), Color.FromArgb( 196, 232, 250 ), GradientStyle.Vertical, 1 );
      }

      // Final one-pixel shrink so the semi-transparent border sits inside the gradient.
      rectangle = new Rectangle( rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1 );

      using ( Pen pen = new Pen( Color.FromArgb( 95, 255, 255, 255 ) ) )
      {
        graphics.DrawRectangle( pen, rectangle );
      }
    }
    #endregion OptionButton

    #region Selection

    /// <summary>
    /// Paints the group-by row. Off Vista it draws a back color gradient, an optional gradient map
    /// and an optional image. On Vista it layers fixed gradients, a white wash and a border,
    /// ignoring the caller's colors and image.
    /// </summary>
    public override void PaintGroupByRow( 
      Graphics graphics, 
      Rectangle rectangle, 
      GroupByRowState uiState,
      Color foreColor, 
      Color backColor, 
      GradientMode gradientMode,
      double[] offsets, 
      Color[] colors, 
      Image backgroundImage, 
      ContentAlignment backgroundImageAlignment, 
      ImageStyle backgroundImageStyle, 
      double opacity)
    {
      // Non-Vista drawing happens inline here and returns, rather than calling the base theme.
      if ( this.IsVista == false )
      {
        // A transparent back color skips the base gradient, so only the gradient map and image
        // below are drawn.
        if( backColor != Color.Transparent )
        {
          // Lightens the back color while keeping its alpha, so a semi-transparent back color
          // stays equally transparent in the gradient.
          Color lightColor = Color.FromArgb( backColor.A, ControlPaint.LightLight( backColor ) );
          DrawTool.DrawGradient( graphics, rectangle, backColor, lightColor, GradientStyle.DiagonalUp, 1 );
        }

        // An empty offsets array skips the gradient map; offsets and colors are passed together
        // and are expected to match in length.
        if( offsets.Length > 0 )
        {
          GradientStyle gradientStyle;
          // Any mode other than Horizontal maps to a vertical gradient.
          if( gradientMode == GradientMode.Horizontal )
          {
            gradientStyle = GradientStyle.Horizontal;
          }
          else
          {
            gradientStyle = GradientStyle.Vertical;
          }

          DrawTool.DrawGradientMap( graphics, rectangle, gradientStyle, offsets, colors );
        }

        // The image is drawn last so it sits above both gradients.
        Image image = backgroundImage;
        if( image != null )
        {
          // The background style is cast to the drawing library's ImageStyle, drawn at full
          // strength.
          DrawTool.DrawImage( graphics, rectangle, image, backgroundImageAlignment, ( Xceed.Utils.Drawing.ImageStyle )backgroundImageStyle, true, 1.0 );
        }
        // Keeps the non-Vista call from falling into the Vista drawing below.
        return;
      }

      // Base horizontal gradient with stops at 0, 0.98 and 1; the last two stops share one color,
      // so the final 2 percent is flat.
      DrawTool.DrawGradientMap( graphics, rectangle, GradientStyle.Horizontal, 
        new double[]{ 0, 0.98, 1 }, 
        new Color[] {
          Color.FromArgb( 4, 80, 130),
          Color.FromArgb( 30, 121, 134 ),
          Color.FromArgb( 30, 121, 134 )
        } );

      // line 
      DrawTool.DrawGradientMap( graphics, rectangle, GradientStyle.Vertical,
        new double[] { 0, 0.015, 0.515, 0.53 },
        new Color[] {
          Color.FromArgb( 71, 255, 255, 255 ),
          Color.FromArgb( 70, 255, 255, 255 ),
          Color.FromArgb( 25, 255, 255, 255 ),
          Color.FromArgb( 25, 255, 255, 255 )
        } );

      // bottom reflect
      DrawTool.DrawGradientMap( graphics, rectangle, GradientStyle.Vertical,
        new double[] { 0.8, 0.9277, 0.9388, 1 },
        new Color[] {
          Color.FromArgb( 0, 33, 140, 158 ),
          Color.FromArgb( 3, 33, 140, 158 ),
          Color.FromArgb( 255, 35, 140, 167 ),
          Color.FromArgb( 255, 35, 140, 167 )
        } );

      // A white wash at alpha 65 over all three gradient layers lightens the whole row.
      using ( SolidBrush brush = new SolidBrush( Color.FromArgb( 65, Color.White ) ))
      {
        graphics.FillRectangle( brush, rectangle );
      }
      // Shrinks by one pixel in each dimension so DrawRectangle's extra pixel stays inside the
      // row.
      rectangle = new Rectangle( rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1 );
      using ( Pen pen = new Pen( Color.FromArgb( 95, 255, 255, 255 ) ) )
      {
        graphics.DrawRectangle( pen, rectangle );
      }
    }

    #endregion Selection

    #region SpinButton

    #region SpinUpButton

    /// <summary>
    /// Forwards with empty colors and no image to the visual-styles spin up overload.
    /// </summary>
    public override void PaintSpinUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintSpinUpButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintSpinUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintSpinUpButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws the themed spin up button from Spin.Up chosen by idle, down, hot and disabled, with
    /// Normal otherwise.
    /// </summary>
    public override void PaintSpinUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates
      
      VisualStyleElement element;
      
      // Idle first, then down, hot and disabled, matching the other themed buttons.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Spin.Up.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Spin.Up.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Spin.Up.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Spin.Up.Disabled;
      }
      else
      {
        element = VisualStyleElement.Spin.Up.Normal;
      }
      #endregion UIStates

      // Shared renderer retargeted to the spin up element before drawing.
      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion SpinUpButton

    #region SpinDownButton

    /// <summary>
    /// Forwards with empty colors and no image to the spin down overload.
    /// </summary>
    public override void PaintSpinDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintSpinDownButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintSpinDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintSpinDownButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws the themed spin down button from Spin.Down with the same state order and Normal
    /// fallback.
    /// </summary>
    public override void PaintSpinDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Spin.Down.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Spin.Down.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Spin.Down.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Spin.Down.Disabled;
      }
      else
      {
        element = VisualStyleElement.Spin.Down.Normal;
      }

      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion SpinDownButton

    #region SpinLeftButton

    /// <summary>
    /// Forwards with empty colors and no image to the spin left overload.
    /// </summary>
    public override void PaintSpinLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintSpinLeftButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintSpinLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintSpinLeftButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// The left spin button is drawn with the DownHorizontal family of spin elements.
    /// </summary>
    public override void PaintSpinLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      // State order is the same as for the vertical spin buttons.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Spin.DownHorizontal.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Spin.DownHorizontal.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Spin.DownHorizontal.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Spin.DownHorizontal.Disabled;
      }
      else
      {
        element = VisualStyleElement.Spin.DownHorizontal.Normal;
      }

      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion SpinLeftButton

    #region SpinRightButton

    /// <summary>
    /// Forwards with empty colors and no image to the spin right overload.
    /// </summary>
    public override void PaintSpinRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintSpinRightButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Forwards with Color.Empty in place of the given colors; the full overload does not use
    /// colors either way.
    /// </summary>
    public override void PaintSpinRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintSpinRightButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// The right spin button is drawn with the UpHorizontal family of spin elements.
    /// </summary>
    public override void PaintSpinRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      // Idle first, then down, hot and disabled, with Normal otherwise.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.Spin.UpHorizontal.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.Spin.UpHorizontal.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.Spin.UpHorizontal.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.Spin.UpHorizontal.Disabled;
      }
      else
      {
        element = VisualStyleElement.Spin.UpHorizontal.Normal;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion SpinRightButton

    #region SpinUpButtonBackground

    /// <summary>
    /// Four-way selector for the spin up background in the order idle, down, hot, disabled.
    /// </summary>
    internal virtual void SelectSpinUpButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinUpButtonBackgroundPaintable )
    {
      if( state.IsIdle )
      {
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Idle;
      }
      else if( state.IsDown )
      {
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Down;
      }
      else if( state.IsHot )
      {
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Disabled;
      }
      else
      {
        SpinUpButtonBackgroundPaintable = this.SpinUpButtonBackground.Idle;
      }
    }

    /// <summary>
    /// Paints the resource-based spin up background at the given opacity.
    /// </summary>
    public override void PaintSpinUpButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );

      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinUpButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );

      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    /// <summary>
    /// Spin up background; the image arguments are not forwarded.
    /// </summary>
    public override void PaintSpinUpButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable SpinUpButtonBackgroundPaintable;
      this.SelectSpinUpButtonBackgroundPaintables( uiState, out SpinUpButtonBackgroundPaintable );

      SpinUpButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinUpButtonBackground

    #region SpinDownButtonBackground

    /// <summary>
    /// Four-way selector for the spin down background; unmatched states give Idle.
    /// </summary>
    internal virtual void SelectSpinDownButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinDownButtonBackgroundPaintable )
    {
      if( state.IsIdle )
      {
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Idle;
      }
      else if( state.IsDown )
      {
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Down;
      }
      else if( state.IsHot )
      {
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Disabled;
      }
      else
      {
        SpinDownButtonBackgroundPaintable = this.SpinDownButtonBackground.Idle;
      }
    }

    public override void PaintSpinDownButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );

      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinDownButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );

      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinDownButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable SpinDownButtonBackgroundPaintable;
      this.SelectSpinDownButtonBackgroundPaintables( uiState, out SpinDownButtonBackgroundPaintable );

      SpinDownButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinDownButtonBackground

    #region SpinLeftButtonBackground

    /// <summary>
    /// Four-way selector for the spin left background, reading the holder in
    /// m_spinLeftButtonBackgrounds.
    /// </summary>
    internal virtual void SelectSpinLeftButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinLeftButtonBackgroundPaintable )
    {
      if( state.IsIdle )
      {
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Idle;
      }
      else if( state.IsDown )
      {
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Down;
      }
      else if( state.IsHot )
      {
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Disabled;
      }
      else
      {
        SpinLeftButtonBackgroundPaintable = this.SpinLeftButtonBackground.Idle;
      }
    }

    public override void PaintSpinLeftButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );

      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinLeftButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );

      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinLeftButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable SpinLeftButtonBackgroundPaintable;
      this.SelectSpinLeftButtonBackgroundPaintables( uiState, out SpinLeftButtonBackgroundPaintable );

      SpinLeftButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinLeftButtonBackground

    #region SpinRightButtonBackground

    /// <summary>
    /// Four-way selector for the spin right background, reading the holder in
    /// m_spinRightButtonBackgrounds.
    /// </summary>
    internal virtual void SelectSpinRightButtonBackgroundPaintables( ButtonUIState state, out IPaintable SpinRightButtonBackgroundPaintable )
    {
      if( state.IsIdle )
      {
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Idle;
      }
      else if( state.IsDown )
      {
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Down;
      }
      else if( state.IsHot )
      {
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Disabled;
      }
      else
      {
        SpinRightButtonBackgroundPaintable = this.SpinRightButtonBackground.Idle;
      }
    }

    public override void PaintSpinRightButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );

      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinRightButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );

      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }

    public override void PaintSpinRightButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      IPaintable SpinRightButtonBackgroundPaintable;
      this.SelectSpinRightButtonBackgroundPaintables( uiState, out SpinRightButtonBackgroundPaintable );

      SpinRightButtonBackgroundPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinRightButtonBackground

    #region SpinButtonGlyph

    #region SpinUpGlyph

    /// <summary>
    /// Four-way selector for the spin up glyph: idle, down, hot, disabled, then Idle.
    /// </summary>
    internal virtual void SelectSpinUpGlyphPaintables( ButtonUIState state, out IPaintable SpinUpGlyphPaintable )
    {
      if( state.IsIdle )
      {
        SpinUpGlyphPaintable = this.SpinUpGlyph.Idle;
      }
      else if( state.IsDown )
      {
        SpinUpGlyphPaintable = this.SpinUpGlyph.Down;
      }
      else if( state.IsHot )
      {
        SpinUpGlyphPaintable = this.SpinUpGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinUpGlyphPaintable = this.SpinUpGlyph.Disabled;
      }
      else
      {
        SpinUpGlyphPaintable = this.SpinUpGlyph.Idle;
      }
    }

    /// <summary>
    /// Paints the spin up glyph at the given opacity only.
    /// </summary>
    public override void PaintSpinUpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinUpGlyphPaintable;
      this.SelectSpinUpGlyphPaintables( uiState, out SpinUpGlyphPaintable );

      SpinUpGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinUpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinUpGlyphPaintable;
      this.SelectSpinUpGlyphPaintables( uiState, out SpinUpGlyphPaintable );

      SpinUpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinUpGlyph

    #region SpinDownGlyph

    /// <summary>
    /// Four-way selector for the spin down glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectSpinDownGlyphPaintables( ButtonUIState state, out IPaintable SpinDownGlyphPaintable )
    {
      if( state.IsIdle )
      {
        SpinDownGlyphPaintable = this.SpinDownGlyph.Idle;
      }
      else if( state.IsDown )
      {
        SpinDownGlyphPaintable = this.SpinDownGlyph.Down;
      }
      else if( state.IsHot )
      {
        SpinDownGlyphPaintable = this.SpinDownGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinDownGlyphPaintable = this.SpinDownGlyph.Disabled;
      }
      else
      {
        SpinDownGlyphPaintable = this.SpinDownGlyph.Idle;
      }
    }

    public override void PaintSpinDownGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinDownGlyphPaintable;
      this.SelectSpinDownGlyphPaintables( uiState, out SpinDownGlyphPaintable );

      SpinDownGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinDownGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinDownGlyphPaintable;
      this.SelectSpinDownGlyphPaintables( uiState, out SpinDownGlyphPaintable );

      SpinDownGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinDownGlyph

    #region SpinLeftGlyph

    /// <summary>
    /// Four-way selector for the spin left glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectSpinLeftGlyphPaintables( ButtonUIState state, out IPaintable SpinLeftGlyphPaintable )
    {
      if( state.IsIdle )
      {
        SpinLeftGlyphPaintable = this.SpinLeftGlyph.Idle;
      }
      else if( state.IsDown )
      {
        SpinLeftGlyphPaintable = this.SpinLeftGlyph.Down;
      }
      else if( state.IsHot )
      {
        SpinLeftGlyphPaintable = this.SpinLeftGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinLeftGlyphPaintable = this.SpinLeftGlyph.Disabled;
      }
      else
      {
        SpinLeftGlyphPaintable = this.SpinLeftGlyph.Idle;
      }
    }

    public override void PaintSpinLeftGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinLeftGlyphPaintable;
      this.SelectSpinLeftGlyphPaintables( uiState, out SpinLeftGlyphPaintable );

      SpinLeftGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinLeftGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinLeftGlyphPaintable;
      this.SelectSpinLeftGlyphPaintables( uiState, out SpinLeftGlyphPaintable );

      SpinLeftGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinLeftGlyph

    #region SpinRightGlyph

    /// <summary>
    /// Four-way selector for the spin right glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectSpinRightGlyphPaintables( ButtonUIState state, out IPaintable SpinRightGlyphPaintable )
    {
      if( state.IsIdle )
      {
        SpinRightGlyphPaintable = this.SpinRightGlyph.Idle;
      }
      else if( state.IsDown )
      {
        SpinRightGlyphPaintable = this.SpinRightGlyph.Down;
      }
      else if( state.IsHot )
      {
        SpinRightGlyphPaintable = this.SpinRightGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        SpinRightGlyphPaintable = this.SpinRightGlyph.Disabled;
      }
      else
      {
        SpinRightGlyphPaintable = this.SpinRightGlyph.Idle;
      }
    }

    public override void PaintSpinRightGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable SpinRightGlyphPaintable;
      this.SelectSpinRightGlyphPaintables( uiState, out SpinRightGlyphPaintable );

      SpinRightGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintSpinRightGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable SpinRightGlyphPaintable;
      this.SelectSpinRightGlyphPaintables( uiState, out SpinRightGlyphPaintable );

      SpinRightGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion SpinRightGlyph

    #endregion SpinButtonGlyph

    #endregion SpinButton

    #region ScrollButton

    #region ScrollUpButton

    /// <summary>
    /// Scroll up buttons draw nothing in this theme; all three overloads have empty bodies.
    /// </summary>
    public override void PaintScrollUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
    }

    public override void PaintScrollUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
    }

    public override void PaintScrollUpButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
    }
    #endregion ScrollUpButton

    #region ScrollDownButton

    /// <summary>
    /// Scroll down buttons draw nothing; all three overloads are empty.
    /// </summary>
    public override void PaintScrollDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
    }

    public override void PaintScrollDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
    }

    public override void PaintScrollDownButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
    }
    #endregion ScrollDownButton

    #region ScrollLeftButton

    /// <summary>
    /// Scroll left buttons draw nothing; all three overloads are empty.
    /// </summary>
    public override void PaintScrollLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
    }

    public override void PaintScrollLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
    }

    public override void PaintScrollLeftButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
    }
    #endregion ScrollLeftButton

    #region ScrollRightButton

    /// <summary>
    /// Scroll right buttons draw nothing; all three overloads are empty.
    /// </summary>
    public override void PaintScrollRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
    }

    public override void PaintScrollRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
    }

    public override void PaintScrollRightButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
    }


    #endregion ScrollRightButton

    #region ScrollButtonBackground

    /// <summary>
    /// Forwards with system control colors and Stretch to the full overload, which draws nothing.
    /// </summary>
    public override void PaintScrollButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      // The literal 0 is converted to the ContentAlignment parameter; the full overload does not
      // read it.
      this.PaintScrollButtonBackground( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, null, 0, ImageStyle.Stretch, opacity );
    }

    public override void PaintScrollButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintScrollButtonBackground( graphics, rectangle, uiState, foreColor, backColor, null, 0, ImageStyle.Stretch, opacity );
    }

    /// <summary>
    /// Empty body, so scroll button backgrounds are not painted by this theme through any overload.
    /// </summary>
    public override void PaintScrollButtonBackground(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
    }
    #endregion ScrollButtonBackground

    #region ScrollButtonGlyph

    #region ScrollUpGlyph

    /// <summary>
    /// Four-way selector for the scroll up glyph in the order idle, down, hot, disabled.
    /// </summary>
    internal virtual void SelectScrollUpGlyphPaintables( ButtonUIState state, out IPaintable ScrollUpGlyphPaintable )
    {
      if( state.IsIdle )
      {
        ScrollUpGlyphPaintable = this.ScrollUpGlyph.Idle;
      }
      else if( state.IsDown )
      {
        ScrollUpGlyphPaintable = this.ScrollUpGlyph.Down;
      }
      else if( state.IsHot )
      {
        ScrollUpGlyphPaintable = this.ScrollUpGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        ScrollUpGlyphPaintable = this.ScrollUpGlyph.Disabled;
      }
      else
      {
        ScrollUpGlyphPaintable = this.ScrollUpGlyph.Idle;
      }
    }

    /// <summary>
    /// Paints the scroll up glyph from the resource-based holder at the given opacity.
    /// </summary>
    public override void PaintScrollUpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable ScrollUpGlyphPaintable;
      this.SelectScrollUpGlyphPaintables( uiState, out ScrollUpGlyphPaintable );

      ScrollUpGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollUpGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable ScrollUpGlyphPaintable;
      this.SelectScrollUpGlyphPaintables( uiState, out ScrollUpGlyphPaintable );

      ScrollUpGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion ScrollUpGlyph

    #region ScrollDownGlyph

    /// <summary>
    /// Four-way selector for the scroll down glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectScrollDownGlyphPaintables( ButtonUIState state, out IPaintable ScrollDownGlyphPaintable )
    {
      if( state.IsIdle )
      {
        ScrollDownGlyphPaintable = this.ScrollDownGlyph.Idle;
      }
      else if( state.IsDown )
      {
        ScrollDownGlyphPaintable = this.ScrollDownGlyph.Down;
      }
      else if( state.IsHot )
      {
        ScrollDownGlyphPaintable = this.ScrollDownGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        ScrollDownGlyphPaintable = this.ScrollDownGlyph.Disabled;
      }
      else
      {
        ScrollDownGlyphPaintable = this.ScrollDownGlyph.Idle;
      }
    }

    public override void PaintScrollDownGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable ScrollDownGlyphPaintable;
      this.SelectScrollDownGlyphPaintables( uiState, out ScrollDownGlyphPaintable );

      ScrollDownGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollDownGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable ScrollDownGlyphPaintable;
      this.SelectScrollDownGlyphPaintables( uiState, out ScrollDownGlyphPaintable );

      ScrollDownGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion ScrollDownGlyph

    #region ScrollLeftGlyph

    /// <summary>
    /// Four-way selector for the scroll left glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectScrollLeftGlyphPaintables( ButtonUIState state, out IPaintable ScrollLeftGlyphPaintable )
    {
      if( state.IsIdle )
      {
        ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Idle;
      }
      else if( state.IsDown )
      {
        ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Down;
      }
      else if( state.IsHot )
      {
        ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Disabled;
      }
      else
      {
        ScrollLeftGlyphPaintable = this.ScrollLeftGlyph.Idle;
      }
    }

    public override void PaintScrollLeftGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable ScrollLeftGlyphPaintable;
      this.SelectScrollLeftGlyphPaintables( uiState, out ScrollLeftGlyphPaintable );

      ScrollLeftGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollLeftGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable ScrollLeftGlyphPaintable;
      this.SelectScrollLeftGlyphPaintables( uiState, out ScrollLeftGlyphPaintable );

      ScrollLeftGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion ScrollLeftGlyph

    #region ScrollRightGlyph

    /// <summary>
    /// Four-way selector for the scroll right glyph with the same order and fallback.
    /// </summary>
    internal virtual void SelectScrollRightGlyphPaintables( ButtonUIState state, out IPaintable ScrollRightGlyphPaintable )
    {
      if( state.IsIdle )
      {
        ScrollRightGlyphPaintable = this.ScrollRightGlyph.Idle;
      }
      else if( state.IsDown )
      {
        ScrollRightGlyphPaintable = this.ScrollRightGlyph.Down;
      }
      else if( state.IsHot )
      {
        ScrollRightGlyphPaintable = this.ScrollRightGlyph.Hot;
      }
      else if( state.IsDisabled )
      {
        ScrollRightGlyphPaintable = this.ScrollRightGlyph.Disabled;
      }
      else
      {
        ScrollRightGlyphPaintable = this.ScrollRightGlyph.Idle;
      }
    }

    public override void PaintScrollRightGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      IPaintable ScrollRightGlyphPaintable;
      this.SelectScrollRightGlyphPaintables( uiState, out ScrollRightGlyphPaintable );

      ScrollRightGlyphPaintable.Paint( graphics, rectangle, opacity );
    }

    public override void PaintScrollRightGlyph(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      IPaintable ScrollRightGlyphPaintable;
      this.SelectScrollRightGlyphPaintables( uiState, out ScrollRightGlyphPaintable );

      ScrollRightGlyphPaintable.Paint( graphics, rectangle, foreColor, backColor, opacity );
    }
    #endregion ScrollRightGlyph

    #endregion ScrollButtonGlyph

    #endregion ScrollButton

    #region ScrollBar

    #region VerticalScrollBar

    /// <summary>
    /// Forwards with system control colors to the color overload, which draws with visual styles
    /// and does not use the colors.
    /// </summary>
    public override void PaintVerticalScrollBar(
      Graphics graphics,
      Rectangle rectangle,
      ScrollBarUIState uiState,
      double opacity,
      Rectangle upButtonRectangle,
      Rectangle upShaftRectangle,
      Rectangle thumbRectangle,
      Rectangle downShaftRectangle,
      Rectangle downButtonRectangle)
    {
      // The colors passed here do not affect the result, since every part below is a theme
      // element.
      this.PaintVerticalScrollBar( graphics, rectangle, uiState, SystemColors.ControlText, SystemColors.Control, opacity, upButtonRectangle, upShaftRectangle, thumbRectangle, downShaftRectangle, downButtonRectangle );
    }

    /// <summary>
    /// Draws a vertical scroll bar part by part, in the order up arrow, upper track, thumb with
    /// optional gripper, lower track, down arrow. Each part is skipped when its rectangle is empty,
    /// and the whole-bar rectangle is not drawn.
    /// </summary>
    public override void PaintVerticalScrollBar(
      Graphics graphics,
      Rectangle rectangle,
      ScrollBarUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle upButtonRectangle, 
      Rectangle upShaftRectangle, 
      Rectangle thumbRectangle, 
      Rectangle downShaftRectangle, 
      Rectangle downButtonRectangle)
    {
      #region UpButtonDefaultTreatment

      // An empty up-button rectangle, for example when the layout leaves no room for it, skips the
      // arrow.
      if( !upButtonRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        // An idle bar draws every part Normal before any hot or pressed flag is considered.
        if( uiState.IsIdle )
        {
          // Within the arrow tests, hot comes before pressed, whereas the track and thumb sections
          // below test pressed before hot.
          element = VisualStyleElement.ScrollBar.ArrowButton.UpNormal;
        }
        else if( uiState.IsPreviousButtonHot )
        {
          // Previous-button flags refer to the up arrow of a vertical bar.
          element = VisualStyleElement.ScrollBar.ArrowButton.UpHot;
        }
        else if( uiState.IsPreviousButtonDown )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.UpPressed;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.UpDisabled;
        }
        else if ( ( uiState.IsHot ) && ( !uiState.IsPreviousButtonHot ) && ( !uiState.IsPreviousButtonDown ) && this.IsVista )
        {
          // Vista-only element for an arrow while the bar is hovered elsewhere, built from class
          // name and part and state numbers. It is reached only when the bar is hot and this arrow
          // is neither hot nor pressed.
          element = VisualStyleElement.CreateElement( "SCROLLBAR", 1, 17);
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.UpNormal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, upButtonRectangle );
      }
      #endregion UpButtonDefaultTreatment

      #region UpShaftDefaultTreatment

      // Upper track between the up arrow and the thumb, themed by the previous-shaft flags with
      // pressed tested before hot.
      if( !upShaftRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        // Idle first, as in each of the other parts.
        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.UpperTrackVertical.Normal;
        }
        else if( uiState.IsPreviousShaftDown )
        {
          element = VisualStyleElement.ScrollBar.UpperTrackVertical.Pressed;
        }
        else if( uiState.IsPreviousShaftHot )
        {
          element = VisualStyleElement.ScrollBar.UpperTrackVertical.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.UpperTrackVertical.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.UpperTrackVertical.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, upShaftRectangle );
      }
      #endregion UpShaftDefaultTreatment

      #region ThumbDefaultTreatment

      // Thumb section; the gripper is drawn on top of the thumb only when the thumb is tall
      // enough.
      if( !thumbRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonVertical.Normal;
        }
        else if( uiState.IsThumbDown )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonVertical.Pressed;
        }
        else if( uiState.IsThumbHot )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonVertical.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonVertical.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonVertical.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, thumbRectangle );

        // The gripper needs a thumb more than 20 pixels tall: a 15-pixel thumb gets none and a
        // 40-pixel thumb gets one drawn over its full rectangle.
        if( thumbRectangle.Height > 20 )
        {
          // Always the Normal gripper, whatever the thumb state.
          VisualStyleElement gripperElement = VisualStyleElement.ScrollBar.GripperVertical.Normal;

          if( m_visualStyleRenderer == null )
          {
            m_visualStyleRenderer = new VisualStyleRenderer( gripperElement );
          }
          else
          {
            m_visualStyleRenderer.SetParameters( gripperElement );
          }

          // Drawn into the thumb rectangle itself, so the theme centres the gripper within the
          // thumb.
          m_visualStyleRenderer.DrawBackground( graphics, thumbRectangle );
        }
      }
      #endregion ThumbDefaultTreatment

      #region DownShaftDefaultTreatment

      // Lower track between the thumb and the down arrow, using the next-shaft flags with pressed
      // before hot.
      if( !downShaftRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.LowerTrackVertical.Normal;
        }
        else if( uiState.IsNextShaftDown )
        {
          element = VisualStyleElement.ScrollBar.LowerTrackVertical.Pressed;
        }
        else if( uiState.IsNextShaftHot )
        {
          element = VisualStyleElement.ScrollBar.LowerTrackVertical.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.LowerTrackVertical.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.LowerTrackVertical.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, downShaftRectangle );
      }
      #endregion DownShaftDefaultTreatment

      #region DownButtonDefaultTreatment

      // Down arrow; next-button flags refer to it, with the same hot-before-pressed order as the
      // up arrow.
      if( !downButtonRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.DownNormal;
        }
        else if( uiState.IsNextButtonHot )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.DownHot;
        }
        else if( uiState.IsNextButtonDown )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.DownPressed;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.DownDisabled;
        }
        else if ( ( uiState.IsHot ) && ( !uiState.IsNextButtonHot ) && ( !uiState.IsNextButtonDown ) && this.IsVista )
        {
          // Vista-only hovered-bar element for the down arrow, built from numbers like the up
          // arrow's.
          element = VisualStyleElement.CreateElement( "SCROLLBAR", 1, 18 );
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.DownNormal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, downButtonRectangle );
      }
      #endregion DownButtonDefaultTreatment
    }
    #endregion VerticalScrollBar

    #region HorizontalScrollBar

    /// <summary>
    /// Forwards with empty colors to the color overload, which draws with visual styles and does
    /// not use them.
    /// </summary>
    public override void PaintHorizontalScrollBar(
      Graphics graphics,
      Rectangle rectangle,
      ScrollBarUIState uiState,
      double opacity,
      Rectangle leftButtonRectangle,
      Rectangle leftShaftRectangle,
      Rectangle thumbRectangle,
      Rectangle rightShaftRectangle,
      Rectangle rightButtonRectangle)
    {
      // Note that this passes Color.Empty where the vertical short overload passes system colors;
      // neither value is used.
      this.PaintHorizontalScrollBar( graphics, rectangle, uiState, Color.Empty, Color.Empty, opacity, leftButtonRectangle, leftShaftRectangle, thumbRectangle, rightShaftRectangle, rightButtonRectangle );
    }

    /// <summary>
    /// Horizontal twin of PaintVerticalScrollBar: left arrow, left track, thumb with optional
    /// gripper, right track, right arrow, each skipped when its rectangle is empty.
    /// </summary>
    public override void PaintHorizontalScrollBar(
      Graphics graphics,
      Rectangle rectangle,
      ScrollBarUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity,
      Rectangle leftButtonRectangle, 
      Rectangle leftShaftRectangle, 
      Rectangle thumbRectangle, 
      Rectangle rightShaftRectangle, 
      Rectangle rightButtonRectangle)
    {
      #region LeftButtonDefaultTreatment

      // Previous-button flags refer to the left arrow of a horizontal bar.
      if( !leftButtonRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.LeftNormal;
        }
        else if( uiState.IsPreviousButtonHot )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.LeftHot;
        }
        else if( uiState.IsPreviousButtonDown )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.LeftPressed;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.LeftDisabled;
        }
        else if ( ( uiState.IsHot ) && ( !uiState.IsPreviousButtonHot ) && ( !uiState.IsPreviousButtonDown ) && this.IsVista )
        {
          // Vista-only hovered-bar element for the left arrow, built from class name and part and
          // state numbers.
          element = VisualStyleElement.CreateElement( "SCROLLBAR", 1, 19 );
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.LeftNormal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, leftButtonRectangle );
      }
      #endregion LeftButtonDefaultTreatment

      #region LeftShaftDefaultTreatment

      // Left track themed by the previous-shaft flags, pressed before hot.
      if( !leftShaftRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.LeftTrackHorizontal.Normal;
        }
        else if( uiState.IsPreviousShaftDown )
        {
          element = VisualStyleElement.ScrollBar.LeftTrackHorizontal.Pressed;
        }
        else if( uiState.IsPreviousShaftHot )
        {
          element = VisualStyleElement.ScrollBar.LeftTrackHorizontal.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.LeftTrackHorizontal.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.LeftTrackHorizontal.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, leftShaftRectangle );
      }
      #endregion LeftShaftDefaultTreatment

      #region ThumbDefaultTreatment

      // Horizontal thumb; the gripper threshold below uses the width rather than the height.
      if( !thumbRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonHorizontal.Normal;
        }
        else if( uiState.IsThumbDown )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonHorizontal.Pressed;
        }
        else if( uiState.IsThumbHot )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonHorizontal.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonHorizontal.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ThumbButtonHorizontal.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, thumbRectangle );

        // A thumb wider than 20 pixels gets the horizontal gripper drawn over it.
        if( thumbRectangle.Width > 20 )
        {
          VisualStyleElement gripperElement = VisualStyleElement.ScrollBar.GripperHorizontal.Normal;

          if( m_visualStyleRenderer == null )
          {
            m_visualStyleRenderer = new VisualStyleRenderer( gripperElement );
          }
          else
          {
            m_visualStyleRenderer.SetParameters( gripperElement );
          }

          m_visualStyleRenderer.DrawBackground( graphics, thumbRectangle );
        }
      }
      #endregion ThumbDefaultTreatment

      #region RightShaftDefaultTreatment

      // Right track themed by the next-shaft flags, pressed before hot.
      if( !rightShaftRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.RightTrackHorizontal.Normal;
        }
        else if( uiState.IsNextShaftDown )
        {
          element = VisualStyleElement.ScrollBar.RightTrackHorizontal.Pressed;
        }
        else if( uiState.IsNextShaftHot )
        {
          element = VisualStyleElement.ScrollBar.RightTrackHorizontal.Hot;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.RightTrackHorizontal.Disabled;
        }
        else
        {
          element = VisualStyleElement.ScrollBar.RightTrackHorizontal.Normal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, rightShaftRectangle );
      }
      #endregion RightShaftDefaultTreatment

      #region RightButtonDefaultTreatment

      // Right arrow; next-button flags refer to it, hot tested before pressed.
      if( !rightButtonRectangle.IsEmpty )
      {
        #region UIStates

        VisualStyleElement element;

        if( uiState.IsIdle )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.RightNormal;
        }
        else if( uiState.IsNextButtonHot )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.RightHot;
        }
        else if( uiState.IsNextButtonDown )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.RightPressed;
        }
        else if( uiState.IsDisabled )
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.RightDisabled;
        }
        else if ( ( uiState.IsHot ) && ( !uiState.IsNextButtonHot ) && ( !uiState.IsNextButtonDown ) && this.IsVista )
        {
          // Vista-only hovered-bar element for the right arrow, built from numbers like the other
          // arrows'.
          element = VisualStyleElement.CreateElement( "SCROLLBAR", 1, 20 );
        }
        else
        {
          element = VisualStyleElement.ScrollBar.ArrowButton.RightNormal;
        }
        #endregion UIStates

        if( m_visualStyleRenderer == null )
        {
          m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
          m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, rightButtonRectangle );
      }
      #endregion RightButtonDefaultTreatment
    }
    #endregion HorizontalScrollBar

    #endregion ScrollBar

    #region TextBox

    /// <summary>
    /// Forwards with empty colors to the color overload, which ignores colors.
    /// </summary>
    public override void PaintTextBoxBorders(
      Graphics graphics,
      Rectangle rectangle,
      TextBoxUIState uiState,
      double opacity )
    {
      this.PaintTextBoxBorders( graphics, rectangle, uiState, Color.Empty, Color.Empty, opacity );
    }

    /// <summary>
    /// Draws text box borders with visual styles, choosing a numeric EDIT element by state on Vista
    /// and the standard TextEdit.Normal element elsewhere. Borderless boxes draw nothing.
    /// </summary>
    public override void PaintTextBoxBorders(
      Graphics graphics,
      Rectangle rectangle,
      TextBoxUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity )
    {
      // Borderless is tested before anything else, so it also wins over disabled or focused.
      if( uiState.IsBorderless )
      {
        return;
      }

      // The Vista branch distinguishes idle, focused, hot, disabled and read-only; the other
      // branch uses one element for all states.
      if ( this.IsVista )
      {
        VisualStyleElement element;

        // Order is idle, focused, hot, disabled, read-only, so a focused read-only box draws as
        // focused.
        if ( uiState.IsIdle )
        {
            // Elements in this branch are built from a class name and part and state numbers; the
            // same part is used with different state numbers per case.
            element = VisualStyleElement.CreateElement( "EDIT", 6, 1 );
        }
        else if ( uiState.IsFocused )
        {
            element = VisualStyleElement.CreateElement( "EDIT", 6, 3 );
        }
        else if ( uiState.IsHot )
        {
            element = VisualStyleElement.CreateElement( "EDIT", 6, 2 );
        }
        else if ( uiState.IsDisabled )
        {
            element = VisualStyleElement.CreateElement( "EDIT", 6, 4 );
        }
        else if ( uiState.IsReadOnly )
        {
            // Read-only is reached only when none of the earlier flags hold.
            element = VisualStyleElement.CreateElement( "EDIT", 6, 6 );
        }
        else
        {
            element = VisualStyleElement.CreateElement( "EDIT", 6, 1 );
        }

        // Shared renderer retargeted to the chosen EDIT element.
        if ( m_visualStyleRenderer == null )
        {
            m_visualStyleRenderer = new VisualStyleRenderer( element );
        }
        else
        {
            m_visualStyleRenderer.SetParameters( element );
        }

        m_visualStyleRenderer.DrawBackground( graphics, rectangle );
      }
      else
      {
        // Use basic
        if ( m_visualStyleRenderer == null )
        {
            // Off Vista the renderer is set to the standard text edit element without looking at
            // the state.
            m_visualStyleRenderer = new VisualStyleRenderer( VisualStyleElement.TextBox.TextEdit.Normal );
        }
        else
        {
            m_visualStyleRenderer.SetParameters( VisualStyleElement.TextBox.TextEdit.Normal );
        }

        // The element fills the whole rectangle; the text area itself is not painted separately
        // here.
        m_visualStyleRenderer.DrawBackground( graphics, rectangle );
      }
    }
    #endregion TextBox

    #region ToolBarButton

    /// <summary>
    /// Maps a state to a tool bar slot. Only Idle, Down and Hot are ever returned, since disabled
    /// and focused both resolve to Idle.
    /// </summary>
    internal virtual void SelectToolBarButtonPaintables( ButtonUIState state, out IPaintable ToolBarButtonPaintable )
    {
      if( state.IsIdle )
      {
        ToolBarButtonPaintable = this.ToolBarButton.Idle;
      }
      else if( state.IsDown )
      {
        ToolBarButtonPaintable = this.ToolBarButton.Down;
      }
      else if( state.IsHot )
      {
        ToolBarButtonPaintable = this.ToolBarButton.Hot;
      }
      else if( state.IsDisabled )
      {
        // ToolBarButtonStates has no Disabled slot, so disabled uses Idle.
        ToolBarButtonPaintable = this.ToolBarButton.Idle;
      }
      else if( state.IsFocused )
      {
        ToolBarButtonPaintable = this.ToolBarButton.Idle;
      }
      else
      {
        ToolBarButtonPaintable = this.ToolBarButton.Idle;
      }
    }

    /// <summary>
    /// Forwards with empty colors and no image to the visual-styles tool bar overload.
    /// </summary>
    public override void PaintToolBarButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      double opacity)
    {
      this.PaintToolBarButton( graphics, rectangle, uiState, Color.Empty, Color.Empty, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    public override void PaintToolBarButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      double opacity)
    {
      this.PaintToolBarButton( graphics, rectangle, uiState, foreColor, backColor, null, ContentAlignment.MiddleCenter, ImageStyle.Align, opacity );
    }

    /// <summary>
    /// Draws the themed tool bar button from ToolBar.Button chosen by idle, down, hot and disabled,
    /// with Normal otherwise; the resource-based tool bar paintables are not used here.
    /// </summary>
    public override void PaintToolBarButton(
      Graphics graphics,
      Rectangle rectangle,
      ButtonUIState uiState,
      Color foreColor,
      Color backColor,
      Image backgroundImage,
      ContentAlignment backgroundImageAlignment,
      ImageStyle backgroundImageStyle,
      double opacity)
    {
      #region UIStates

      VisualStyleElement element;

      // Idle first, as in the other themed buttons.
      if( uiState.IsIdle )
      {
        element = VisualStyleElement.ToolBar.Button.Normal;
      }
      else if( uiState.IsDown )
      {
        element = VisualStyleElement.ToolBar.Button.Pressed;
      }
      else if( uiState.IsHot )
      {
        element = VisualStyleElement.ToolBar.Button.Hot;
      }
      else if( uiState.IsDisabled )
      {
        element = VisualStyleElement.ToolBar.Button.Disabled;
      }
      else
      {
        element = VisualStyleElement.ToolBar.Button.Normal;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }
    #endregion ToolBarButton

    #region TreeView

    /// <summary>
    /// Forwards with empty colors to the color overload.
    /// </summary>
    public override void PaintTree(
      Graphics graphics, 
      Rectangle rectangle, 
      TreeUIState uiState,
      double opacity )
    {
      this.PaintTree( graphics, rectangle, uiState, Color.Empty, Color.Empty, opacity );
    }

    /// <summary>
    /// Draws the tree-view expand or collapse glyph over the whole rectangle, as PaintGroup does.
    /// </summary>
    public override void PaintTree( Graphics graphics, Rectangle rectangle, TreeUIState uiState, Color foreColor, Color backColor, double opacity )
    {
      #region UIStates

      VisualStyleElement element;

      // Only the collapsed flag is read; any other tree state draws the opened glyph.
      if( uiState.IsCollapsed )
      {
        element = VisualStyleElement.TreeView.Glyph.Closed;
      }
      else
      {
        element = VisualStyleElement.TreeView.Glyph.Opened;
      }
      #endregion UIStates

      if( m_visualStyleRenderer == null )
      {
        m_visualStyleRenderer = new VisualStyleRenderer( element );
      }
      else
      {
        m_visualStyleRenderer.SetParameters( element );
      }

      m_visualStyleRenderer.DrawBackground( graphics, rectangle );
    }

    #endregion TreeView

    #region Properties

    /// <summary>
    /// Theme name that depends on the running OS: "Windows.Vista" when IsVista is true,
    /// "Windows.XP" otherwise.
    /// </summary>
    public override string Name
    {
        get
        {
            // Evaluated on every read, so the result follows IsVista rather than being fixed at
            // construction.
            if ( this.IsVista )
            {
                return "Windows.Vista";
            }
            else
            {
                return "Windows.XP";
            }
        }
    }
    #endregion Properties

    #region Protected methods

    #region CaptionGlyph

    /// <summary>
    /// Fills the caption glyph holder with four new paintables built from the theme's resource set;
    /// called by the CaptionGlyph getter when it creates the holder.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.CaptionGlyphStates states )
    {
      states.Idle = new WindowsXP.CaptionGlyph.CaptionGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.CaptionGlyph.CaptionGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.CaptionGlyph.CaptionGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.CaptionGlyph.CaptionGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion CaptionGlyph

    #region CaptionButton

    /// <summary>
    /// Fills all five caption button slots, including a separate Focused paintable, from the
    /// resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.CaptionButtonStates states )
    {
      states.Idle = new WindowsXP.CaptionButton.CaptionButtonIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.CaptionButton.CaptionButtonDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.CaptionButton.CaptionButtonHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.CaptionButton.CaptionButtonDown( this.m_windowsXPBlueResourceSet );
      states.Focused = new WindowsXP.CaptionButton.CaptionButtonFocused( this.m_windowsXPBlueResourceSet );
    }
    #endregion CaptionButton

    #region CaptionButtonBackground

    /// <summary>
    /// Fills all five caption button background slots, including Focused, from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.CaptionButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.CaptionButtonBackground.CaptionButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.CaptionButtonBackground.CaptionButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.CaptionButtonBackground.CaptionButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.CaptionButtonBackground.CaptionButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
      states.Focused = new WindowsXP.CaptionButtonBackground.CaptionButtonBackgroundFocused( this.m_windowsXPBlueResourceSet );
    }
    #endregion CaptionButtonBackground

    #region CloseButtonBackground

    /// <summary>
    /// Fills the four close button background slots; CloseButtonBackgroundStates has no Focused
    /// slot.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.CloseButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.CloseButtonBackground.CloseButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.CloseButtonBackground.CloseButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.CloseButtonBackground.CloseButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.CloseButtonBackground.CloseButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion CloseButtonBackground

    #region CloseGlyph

    /// <summary>
    /// Fills the four close glyph slots from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.CloseGlyphStates states )
    {
      states.Idle = new WindowsXP.CloseGlyph.CloseGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.CloseGlyph.CloseGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.CloseGlyph.CloseGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.CloseGlyph.CloseGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion CloseGlyph

    #region ToolBarButton

    /// <summary>
    /// Fills all ten tool bar slots from the resource set. The Idle, Hot and Down instances created
    /// here are also shared with both chevron background holders.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ToolBarButtonStates states )
    {
      states.Idle = new WindowsXP.ToolBarButton.ToolBarButtonIdle( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ToolBarButton.ToolBarButtonHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ToolBarButton.ToolBarButtonDown( this.m_windowsXPBlueResourceSet );
      states.Checked = new WindowsXP.ToolBarButton.ToolBarButtonChecked( this.m_windowsXPBlueResourceSet );
      states.CheckedOver = new WindowsXP.ToolBarButton.ToolBarButtonCheckedOver( this.m_windowsXPBlueResourceSet );
      states.Mixed = new WindowsXP.ToolBarButton.ToolBarButtonMixed( this.m_windowsXPBlueResourceSet );
      states.MixedOver = new WindowsXP.ToolBarButton.ToolBarButtonMixedOver( this.m_windowsXPBlueResourceSet );
      states.MixedDropDown = new WindowsXP.ToolBarButton.ToolBarButtonMixedDropDown( this.m_windowsXPBlueResourceSet );
      states.MixedDropDownDown = new WindowsXP.ToolBarButton.ToolBarButtonMixedDropDownDown( this.m_windowsXPBlueResourceSet );
      states.MixedDropDownOver = new WindowsXP.ToolBarButton.ToolBarButtonMixedDropDownOver( this.m_windowsXPBlueResourceSet );
    }
    #endregion ToolBarButton

    #region HorizontalChevronButtonBackground

    /// <summary>
    /// Borrows tool bar paintables instead of creating new ones. Reading ToolBarButton here builds
    /// that holder first if needed.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HorizontalChevronButtonBackgroundStates states )
    {
      // The same instance is shared, so the chevron background and tool bar idle states paint
      // identically.
      states.Idle = ToolBarButton.Idle;
      // There is no tool bar Disabled slot, so disabled reuses Idle.
      states.Disabled = ToolBarButton.Idle;
      states.Hot = ToolBarButton.Hot;
      states.Down = ToolBarButton.Down;
    }
    #endregion HorizontalChevronButtonBackground

    #region HorizontalChevronButton

    /// <summary>
    /// Creates four horizontal chevron button paintables from the resource set and reuses Hot for
    /// Focused.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HorizontalChevronButtonStates states )
    {
      states.Idle = new WindowsXP.HorizontalChevronButton.HorizontalChevronButtonIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.HorizontalChevronButton.HorizontalChevronButtonDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.HorizontalChevronButton.HorizontalChevronButtonHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.HorizontalChevronButton.HorizontalChevronButtonDown( this.m_windowsXPBlueResourceSet );
      // Must run after Hot is assigned; moving it earlier would leave Focused null.
      states.Focused = states.Hot;
    }
    #endregion HorizontalChevronButton

    #region HorizontalChevronGlyph

    /// <summary>
    /// Creates four horizontal chevron glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HorizontalChevronGlyphStates states )
    {
      states.Idle = new WindowsXP.HorizontalChevronGlyph.HorizontalChevronGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.HorizontalChevronGlyph.HorizontalChevronGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.HorizontalChevronGlyph.HorizontalChevronGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.HorizontalChevronGlyph.HorizontalChevronGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion HorizontalChevronGlyph

    #region VerticalChevronButtonBackground

    /// <summary>
    /// Borrows the tool bar Idle, Hot and Down paintables, with Idle standing in for Disabled, as
    /// the horizontal version does.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.VerticalChevronButtonBackgroundStates states )
    {
      states.Idle = ToolBarButton.Idle;
      states.Disabled = ToolBarButton.Idle;
      states.Hot = ToolBarButton.Hot;
      states.Down = ToolBarButton.Down;
    }
    #endregion VerticalChevronButtonBackground

    #region VerticalChevronButton

    /// <summary>
    /// Creates four vertical chevron button paintables and reuses Hot for Focused, which again must
    /// follow the Hot assignment.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.VerticalChevronButtonStates states )
    {
      states.Idle = new WindowsXP.VerticalChevronButton.VerticalChevronButtonIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.VerticalChevronButton.VerticalChevronButtonDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.VerticalChevronButton.VerticalChevronButtonHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.VerticalChevronButton.VerticalChevronButtonDown( this.m_windowsXPBlueResourceSet );
      states.Focused = states.Hot;
    }
    #endregion VerticalChevronButton

    #region VerticalChevronGlyph

    /// <summary>
    /// Creates four vertical chevron glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.VerticalChevronGlyphStates states )
    {
      states.Idle = new WindowsXP.VerticalChevronGlyph.VerticalChevronGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.VerticalChevronGlyph.VerticalChevronGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.VerticalChevronGlyph.VerticalChevronGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.VerticalChevronGlyph.VerticalChevronGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion VerticalChevronGlyph

    #region ComboBoxButtonBackground

    /// <summary>
    /// Creates the four combo box button background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ComboBoxButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.ComboBoxButtonBackground.ComboBoxButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ComboBoxButtonBackground.ComboBoxButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ComboBoxButtonBackground.ComboBoxButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ComboBoxButtonBackground.ComboBoxButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
    }
    #endregion ComboBoxButtonBackground

    #region ComboBoxGlyph

    /// <summary>
    /// Creates the four combo box glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ComboBoxGlyphStates states )
    {
      states.Idle = new WindowsXP.ComboBoxGlyph.ComboBoxGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ComboBoxGlyph.ComboBoxGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ComboBoxGlyph.ComboBoxGlyphDown( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ComboBoxGlyph.ComboBoxGlyphHot( this.m_windowsXPBlueResourceSet );
    }
    #endregion ComboBoxGlyph

    #region ExplorerTaskPaneBackground

    /// <summary>
    /// Creates only the Idle task pane paintable, the sole slot of its holder.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ExplorerTaskPaneBackgroundStates states )
    {
      states.Idle = new WindowsXP.ExplorerTaskPaneBackground.ExplorerTaskPaneBackgroundIdle( this.m_windowsXPBlueResourceSet );
    }
    #endregion ExplorerTaskPaneBackground

    #region ColumnHeaderSortingGlyph

    /// <summary>
    /// The two sort glyphs are constructed without the resource set, unlike the other paintables
    /// here.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ColumnHeaderSortingGlyphStates states )
    {
      states.SortAscending = new WindowsXP.ColumnHeaderSortingGlyph.ColumnHeaderSortingGlyphIdleAscending();
      states.SortDescending = new WindowsXP.ColumnHeaderSortingGlyph.ColumnHeaderSortingGlyphIdleDescending();
    }
    #endregion ColumnHeaderSortingGlyph

    #region HelpButtonBackground

    /// <summary>
    /// Creates the four help button background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HelpButtonBackgroundStates states )
    {
        states.Idle = new WindowsXP.HelpButtonBackground.HelpButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
        states.Down = new WindowsXP.HelpButtonBackground.HelpButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
        states.Disabled = new WindowsXP.HelpButtonBackground.HelpButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
        states.Hot = new WindowsXP.HelpButtonBackground.HelpButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
    }
    #endregion HelpButtonBackground

    #region HelpButton

    /// <summary>
    /// Creates four help button paintables and reuses Hot for Focused.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HelpButtonStates states )
    {
        states.Idle = new WindowsXP.HelpButton.HelpButtonIdle( this.m_windowsXPBlueResourceSet );
        states.Down = new WindowsXP.HelpButton.HelpButtonDown( this.m_windowsXPBlueResourceSet );
        states.Disabled = new WindowsXP.HelpButton.HelpButtonDisabled( this.m_windowsXPBlueResourceSet );
        states.Hot = new WindowsXP.HelpButton.HelpButtonHot( this.m_windowsXPBlueResourceSet );
        // Assigned after Hot so Focused refers to the instance just created, not null.
        states.Focused = states.Hot;
    }
    #endregion HelpButton

    #region HelpGlyph

    /// <summary>
    /// Creates the four help glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.HelpGlyphStates states )
    {
        states.Idle = new WindowsXP.HelpGlyph.HelpGlyphIdle( this.m_windowsXPBlueResourceSet );
        states.Down = new WindowsXP.HelpGlyph.HelpGlyphDown( this.m_windowsXPBlueResourceSet );
        states.Disabled = new WindowsXP.HelpGlyph.HelpGlyphDisabled( this.m_windowsXPBlueResourceSet );
        states.Hot = new WindowsXP.HelpGlyph.HelpGlyphHot( this.m_windowsXPBlueResourceSet );
    }
    #endregion HelpGlyph

    #region RowHeaderSelectionGlyph

    /// <summary>
    /// Creates the Idle, Current, Edit and Insert row header glyphs from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.RowHeaderSelectionGlyphStates states )
    {
      states.Idle = new WindowsXP.RowHeaderSelectionGlyph.RowHeaderSelectionGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Current = new WindowsXP.RowHeaderSelectionGlyph.RowHeaderSelectionGlyphCurrent( this.m_windowsXPBlueResourceSet );
      states.Edit = new WindowsXP.RowHeaderSelectionGlyph.RowHeaderSelectionGlyphEdit( this.m_windowsXPBlueResourceSet );
      states.Insert = new WindowsXP.RowHeaderSelectionGlyph.RowHeaderSelectionGlyphInsert( this.m_windowsXPBlueResourceSet );
    }
    #endregion RowHeaderSelectionGlyph

    #region ScrollUpGlyph

    /// <summary>
    /// Creates the four scroll up glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ScrollUpGlyphStates states )
    {
      states.Idle = new WindowsXP.ScrollUpGlyph.ScrollUpGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ScrollUpGlyph.ScrollUpGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ScrollUpGlyph.ScrollUpGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ScrollUpGlyph.ScrollUpGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion ScrollUpGlyph

    #region ScrollLeftGlyph

    /// <summary>
    /// Creates the four scroll left glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ScrollLeftGlyphStates states )
    {
      states.Idle = new WindowsXP.ScrollLeftGlyph.ScrollLeftGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ScrollLeftGlyph.ScrollLeftGlyphDown( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ScrollLeftGlyph.ScrollLeftGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ScrollLeftGlyph.ScrollLeftGlyphHot( this.m_windowsXPBlueResourceSet );
    }
    #endregion ScrollLeftGlyph

    #region ScrollRightGlyph

    /// <summary>
    /// Creates the four scroll right glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ScrollRightGlyphStates states )
    {
      states.Idle = new WindowsXP.ScrollRightGlyph.ScrollRightGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ScrollRightGlyph.ScrollRightGlyphDown( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ScrollRightGlyph.ScrollRightGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ScrollRightGlyph.ScrollRightGlyphDisabled( this.m_windowsXPBlueResourceSet );
    }
    #endregion ScrollRightGlyph

    #region ScrollDownGlyph

    /// <summary>
    /// Creates the four scroll down glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.ScrollDownGlyphStates states )
    {
      states.Idle = new WindowsXP.ScrollDownGlyph.ScrollDownGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.ScrollDownGlyph.ScrollDownGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.ScrollDownGlyph.ScrollDownGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.ScrollDownGlyph.ScrollDownGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion ScrollDownGlyph

    #region SpinDownGlyph

    /// <summary>
    /// Creates the four spin down glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinDownGlyphStates states )
    {
      states.Idle = new WindowsXP.SpinDownGlyph.SpinDownGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinDownGlyph.SpinDownGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinDownGlyph.SpinDownGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinDownGlyph.SpinDownGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinDownGlyph

    #region SpinLeftGlyph

    /// <summary>
    /// Creates the four spin left glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinLeftGlyphStates states )
    {
      states.Idle = new WindowsXP.SpinLeftGlyph.SpinLeftGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinLeftGlyph.SpinLeftGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinLeftGlyph.SpinLeftGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinLeftGlyph.SpinLeftGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinLeftGlyph

    #region SpinRightGlyph

    /// <summary>
    /// Creates the four spin right glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinRightGlyphStates states )
    {
      states.Idle = new WindowsXP.SpinRightGlyph.SpinRightGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinRightGlyph.SpinRightGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinRightGlyph.SpinRightGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinRightGlyph.SpinRightGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinRightGlyph

    #region SpinUpGlyph

    /// <summary>
    /// Creates the four spin up glyph paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinUpGlyphStates states )
    {
      states.Idle = new WindowsXP.SpinUpGlyph.SpinUpGlyphIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinUpGlyph.SpinUpGlyphDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinUpGlyph.SpinUpGlyphHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinUpGlyph.SpinUpGlyphDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinUpGlyph

    #region SpinDownButtonBackground

    /// <summary>
    /// Creates the four spin down background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinDownButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.SpinDownButtonBackground.SpinDownButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinDownButtonBackground.SpinDownButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinDownButtonBackground.SpinDownButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinDownButtonBackground.SpinDownButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinDownButtonBackground

    #region SpinLeftButtonBackground

    /// <summary>
    /// Creates the four spin left background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinLeftButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.SpinLeftButtonBackground.SpinLeftButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinLeftButtonBackground.SpinLeftButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinLeftButtonBackground.SpinLeftButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinLeftButtonBackground.SpinLeftButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinLeftButtonBackground

    #region SpinRightButtonBackground

    /// <summary>
    /// Creates the four spin right background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinRightButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.SpinRightButtonBackground.SpinRightButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinRightButtonBackground.SpinRightButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinRightButtonBackground.SpinRightButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinRightButtonBackground.SpinRightButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinRightButtonBackground

    #region SpinUpButtonBackground

    /// <summary>
    /// Creates the four spin up background paintables from the resource set.
    /// </summary>
    internal virtual void Init( VisualStyleRenderedTheme.SpinUpButtonBackgroundStates states )
    {
      states.Idle = new WindowsXP.SpinUpButtonBackground.SpinUpButtonBackgroundIdle( this.m_windowsXPBlueResourceSet );
      states.Disabled = new WindowsXP.SpinUpButtonBackground.SpinUpButtonBackgroundDisabled( this.m_windowsXPBlueResourceSet );
      states.Hot = new WindowsXP.SpinUpButtonBackground.SpinUpButtonBackgroundHot( this.m_windowsXPBlueResourceSet );
      states.Down = new WindowsXP.SpinUpButtonBackground.SpinUpButtonBackgroundDown( this.m_windowsXPBlueResourceSet );
    }
    #endregion SpinUpButtonBackground

    #region Helper Methods

    /// <summary>
    /// True on any OS whose major version is 6 or more, so later releases take the same paths as
    /// Vista.
    /// </summary>
    internal bool IsVista
    {
        get
        {
            // Read afresh on each call; many painters consult it several times per paint.
            return Environment.OSVersion.Version.Major >= 6;
        }
    }

    /// <summary>
    /// Returns a resource set from the system theme file. It reuses the file when it exists and
    /// loads cleanly, otherwise regenerates it through SystemTheme.SaveSystemTheme and loads it
    /// again, throwing InvalidOperationException on failure.
    /// </summary>
    internal static ResourceSet GetResourceSetFromSystem()
    {
      // Serialises callers so two threads never regenerate or read the file at the same time.
      lock( VisualStyleRenderedThemeType )
      {
        // The file name comes from SystemTheme, the same source SaveSystemTheme writes to.
        string resourcesFileName = SystemTheme.GetResourcesFileName();

        // An existing file is tried first so the theme is not regenerated on every call.
        if( File.Exists( resourcesFileName ) )
        {
          try
          {
            // Any failure here, including the invalid-file exceptions from GetResourceSetFromFile,
            // is swallowed so the code falls through to regenerating the file.
            return GetResourceSetFromFile( resourcesFileName );
          }
          catch
          {
          }
        }

        try
        {
          // Regenerates the file; any error is wrapped with the file name so callers see which
          // temporary file could not be created.
          SystemTheme.SaveSystemTheme();
        }
        catch( Exception ex )
        {
          throw new InvalidOperationException( "The temporary resource file '" + resourcesFileName + "' could not be created.", ex );
        }

        // Guards against SaveSystemTheme returning without producing the file.
        if( !File.Exists( resourcesFileName ) )
        {
          throw new InvalidOperationException( "The resource file '" + resourcesFileName + "' was not found." );
        }

        // This second load is not wrapped, so an invalid regenerated file reaches the caller as
        // InvalidOperationException from GetResourceSetFromFile.
        return GetResourceSetFromFile( resourcesFileName );
      }
    }

    /// <summary>
    /// Opens a .resources file and wraps it in a ResourceSet. It rejects a null name with
    /// ArgumentNullException and a malformed file, or one missing ResourceToValidate, with
    /// InvalidOperationException.
    /// </summary>
    private static ResourceSet GetResourceSetFromFile( string fileName )
    {
      // Checked before any file access so a null name gives ArgumentNullException, not a stream
      // error.
      if( fileName == null )
        throw new ArgumentNullException( "fileName" );

      FileStream fileStream = null;
      ResourceReader resourceReader = null;
      ResourceSet resourceSet = null;

      try
      {
        // Read access with FileShare.Read, so other readers can open the same file while the set
        // holds it.
        fileStream = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read );

        // The reader and stream stay open after a successful load, because the returned set reads
        // from them.
        resourceReader = new ResourceReader( fileStream );
        // Any failure in these three steps goes to the catch block, which closes whatever was
        // already opened.
        resourceSet = new ResourceSet( resourceReader );
      }
      catch( Exception ex )
      {
        // Closes the reader before the stream it wraps, releasing the file before rethrowing.
        if( resourceReader != null )
          resourceReader.Close();

        if( fileStream != null )
          fileStream.Close();

        // The original exception is kept as the inner exception for diagnosis.
        throw new InvalidOperationException( "The resource file '" + fileName + "' is invalid.", ex );
      }

      // A set that loads but lacks the required key is rejected, so only files with the expected
      // content are accepted.
      if( resourceSet.GetObject( ResourceToValidate ) == null )
        throw new InvalidOperationException( "The resource file '" + fileName + "' is invalid." );

      // The caller owns the returned set and, through it, the open file stream.
      return resourceSet;
    }

    /// <summary>
    /// Loads the first manifest resource ending in ".resources" through a ResourceManager and
    /// returns its invariant-culture set. It throws when no such resource exists or the first one
    /// lacks ResourceToValidate.
    /// </summary>
    private static ResourceSet GetResourceSetFromAssembly( Assembly assembly )
    {
      string resourceName = string.Empty;

      // Names are examined in the order the assembly reports them; only the first match is used.
      string[] resourceNames = assembly.GetManifestResourceNames();

      foreach( string name in resourceNames )
      {
        // The suffix test is case-sensitive and ignores every other embedded resource.
        if( name.EndsWith( ".resources" ) )
        {
		  // Removes the 10 characters of ".resources" to get the base name ResourceManager
		  // expects; "A.B.resources" becomes "A.B".
		  resourceName = name.Substring( 0, name.Length - 10 );

          // The manager looks resources up in the same assembly under that base name.
          ResourceManager manager = new ResourceManager( resourceName, assembly );
          // Requests the invariant culture, creating the set if needed and allowing fallback to
          // parent cultures.
          ResourceSet resourceSet = manager.GetResourceSet( System.Globalization.CultureInfo.InvariantCulture, true, true );

          // The first matching resource decides the outcome; a later valid resource is never
          // tried.
          if( resourceSet.GetObject( ResourceToValidate ) == null )
            throw new InvalidOperationException( "The attempt to set a ResourceAssembly failed because it is not a valid UI assembly." );

          // Returns as soon as the first matching resource passes validation.
          return resourceSet;
        }
      }

      // Reached only when the assembly has no resource ending in ".resources".
      throw new InvalidOperationException( "The attempt to set a ResourceAssembly failed because it is not a valid UI assembly." );
    }
    #endregion Helper Methods

    #endregion Protected methods

    /// <summary>
    /// Does nothing here; derived themes may override it to react to change notifications.
    /// </summary>
    protected virtual void OnChanged( object sender, EventArgs e )
    {
    }

    #region Internal Classes

    /// <summary>
    /// Plain holder of caption button paintables. All five slots start null, are filled by its Init
    /// overload and are read by SelectCaptionButtonPaintables.
    /// </summary>
    internal class CaptionButtonStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Focused;
    }

    /// <summary>
    /// Holder of four caption glyph paintables with no Focused slot, filled by its Init overload.
    /// </summary>
    internal class CaptionGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of five caption background paintables, Focused included, read by
    /// SelectCaptionButtonBackgroundPaintables.
    /// </summary>
    internal class CaptionButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Focused;
    }

    /// <summary>
    /// Holder of four close glyph paintables filled by its Init overload.
    /// </summary>
    internal class CloseGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four close background paintables; focus maps to Idle in its selector because there
    /// is no Focused slot.
    /// </summary>
    internal class CloseButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder whose Focused slot is the same instance as Hot after Init.
    /// </summary>
    internal class HorizontalChevronButtonStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Focused;
    }

		 /// <summary>
		 /// Holder of four horizontal chevron glyph paintables; the selector reads only Idle.
		 /// </summary>
		 internal class HorizontalChevronGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder whose slots refer to tool bar paintables after Init rather than to instances of its
    /// own.
    /// </summary>
    internal class HorizontalChevronButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Vertical chevron button holder; Focused equals Hot after Init.
    /// </summary>
    internal class VerticalChevronButtonStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Focused;
    }

		 /// <summary>
		 /// Holder of four vertical chevron glyph paintables; the selector reads only Idle.
		 /// </summary>
		 internal class VerticalChevronGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Vertical chevron background holder sharing tool bar paintables after Init.
    /// </summary>
    internal class VerticalChevronButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of the two sort glyphs; there is no unsorted slot, which is why its selector can
    /// return null.
    /// </summary>
    internal class ColumnHeaderSortingGlyphStates
    {
      public IPaintable SortAscending;
      public IPaintable SortDescending;
    }

    /// <summary>
    /// Holder of four combo box button background paintables.
    /// </summary>
    internal class ComboBoxButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four combo box glyph paintables.
    /// </summary>
    internal class ComboBoxGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder with a single Idle slot.
    /// </summary>
    internal class ExplorerTaskPaneBackgroundStates
    {
      public IPaintable Idle;
    }

    /// <summary>
    /// Holder of five help button paintables; Focused equals Hot after Init.
    /// </summary>
    internal class HelpButtonStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Focused;
    }

    /// <summary>
    /// Holder of four help glyph paintables.
    /// </summary>
    internal class HelpGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four help button background paintables.
    /// </summary>
    internal class HelpButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of the row header glyphs, keyed by row state rather than button state.
    /// </summary>
    internal class RowHeaderSelectionGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Edit;
      public IPaintable Insert;
      public IPaintable Current;
    }

    /// <summary>
    /// Holder of four scroll down glyph paintables.
    /// </summary>
    internal class ScrollDownGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four scroll right glyph paintables.
    /// </summary>
    internal class ScrollRightGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four scroll left glyph paintables.
    /// </summary>
    internal class ScrollLeftGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four scroll up glyph paintables.
    /// </summary>
    internal class ScrollUpGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin down glyph paintables.
    /// </summary>
    internal class SpinDownGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin right glyph paintables.
    /// </summary>
    internal class SpinRightGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin left glyph paintables.
    /// </summary>
    internal class SpinLeftGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin up glyph paintables.
    /// </summary>
    internal class SpinUpGlyphStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin down background paintables.
    /// </summary>
    internal class SpinDownButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin right background paintables.
    /// </summary>
    internal class SpinRightButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin left background paintables.
    /// </summary>
    internal class SpinLeftButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of four spin up background paintables.
    /// </summary>
    internal class SpinUpButtonBackgroundStates
    {
      public IPaintable Idle;
      public IPaintable Disabled;
      public IPaintable Down;
      public IPaintable Hot;
    }

    /// <summary>
    /// Holder of ten tool bar paintables with no Disabled or Focused slot. Its selector returns
    /// only Idle, Down or Hot, and the chevron background Init overloads share those three.
    /// </summary>
    internal class ToolBarButtonStates
    {
      public IPaintable Idle;
      public IPaintable Down;
      public IPaintable Hot;
      public IPaintable Checked;
      public IPaintable CheckedOver;
      public IPaintable Mixed;
      public IPaintable MixedOver;
      public IPaintable MixedDropDown;
      public IPaintable MixedDropDownOver;
      public IPaintable MixedDropDownDown;
    }

    #endregion Internal Classes
  }
}
