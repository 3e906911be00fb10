/*
 * Supplies a Windows XP style theme that pairs a name and a resource set with a large collection
 * of state objects, one per visual element: buttons, caption, close and help buttons, check boxes,
 * chevrons, column and row headers, combo boxes, groups, scroll bar parts and spin buttons. Each
 * state object is created only when its property is first read. It is then passed to Init so it
 * can be filled for this theme, and it stays in a private field for later reads. Setters let
 * callers place their own instance in a slot, or empty the slot with null. Reset empties most
 * slots at once, so the next read of each of those properties builds and initializes a fresh
 * object.
 */
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace Xceed.UI.WindowsXP
{
  public partial class WindowsXPTheme : Theme
  {
    #region CONSTANTS
    private const string ResourceToValidate = "EditReadOnly.BackColor";
    #endregion CONSTANTS

    #region PRIVATE FIELDS
    /// <summary>
    /// Cache slots for the lazily built state objects. A null slot means the object has not been
    /// built yet, or was cleared by Reset or by a setter given null; the matching property builds
    /// it on its next read. Several elements are split into a button slot, a glyph slot and a
    /// background slot, and each of the three is built on its own.
    /// </summary>
    private ButtonStates            m_button;
    private CaptionButtonStates     m_captionButton;
    private CaptionGlyphStates      m_captionGlyph;
    private CaptionButtonBackgroundStates  m_captionButtonBackground;
    private CloseButtonStates       m_closeButton;
    private CloseGlyphStates        m_closeGlyph;
    private CloseButtonBackgroundStates  m_closeButtonBackground;
    private CheckBoxStates          m_checkBox;
    /// <summary>
    /// Reset clears m_checkBox but not m_checkBoxFlat or m_checkBoxPopup. Those two keep their
    /// instance across a Reset until their setters are given null.
    /// </summary>
    private CheckBoxFlatStates      m_checkBoxFlat;
    private CheckBoxPopupStates     m_checkBoxPopup;
    private HorizontalChevronButtonStates   m_chevronHorizontalButton;
    private HorizontalChevronGlyphStates    m_chevronHorizontalGlyph;
    private HorizontalChevronButtonBackgroundStates  m_chevronHorizontalButtonBackground;
    private VerticalChevronButtonStates     m_chevronVerticalButton;
    private VerticalChevronGlyphStates      m_chevronVerticalGlyph;
    private VerticalChevronButtonBackgroundStates  m_chevronVerticalButtonBackground;
    private ColumnHeaderPaneStates   m_columnHeaderPane;
    private ColumnHeaderBordersStates m_columnHeaderBorders;
    private ColumnHeaderSortingGlyphStates  m_columnHeaderSortingGlyph;
    private ComboBoxBordersStates   m_comboBoxBorders;
    private ComboBoxButtonBackgroundStates  m_comboBoxButtonBackground;
    private ComboBoxButtonStates    m_comboBoxButtons;
    private ComboBoxGlyphStates     m_comboBoxGlyph;
    private ExplorerTaskPaneBackgroundStates m_explorerTaskPaneBackground;
    private GroupBoxStates m_groupBox;
    private GroupStates m_group;
    private HelpButtonStates       m_helpButton;
    private HelpGlyphStates        m_helpGlyph;
    private HelpButtonBackgroundStates  m_helpButtonBackground;
    private NormalGroupStates m_normalGroup;
    private RowHeaderBordersStates m_rowHeaderBorders;
    private RowHeaderPaneStates    m_rowHeaderPane;
    private RowHeaderSelectionGlyphStates  m_rowHeaderSelectionGlyph;
    private RadioButtonStates       m_radioButtons;
    private ScrollBarSizeBoxStates  m_scrollBarSizeBox;
    private ScrollGripperStates     m_scrollGrippers;
    private ScrollGripperVerticalStates  m_scrollGripperVerticals;
    private ScrollShaftStates       m_scrollShaft;
    private ScrollShaftVerticalStates  m_scrollShaftVertical;
    private ScrollThumbStates       m_scrollThumb;
    private ScrollThumbVerticalStates  m_scrollThumbVertical;
    private ScrollDownButtonStates  m_scrollDownButton;
    private ScrollRightButtonStates  m_scrollRightButton;
    private ScrollLeftButtonStates  m_scrollLeftButton;
    private ScrollUpButtonStates    m_scrollUpButton;
    private ScrollDownGlyphStates   m_scrollDownGlyph;
    private ScrollRightGlyphStates   m_scrollRightGlyph;
    private ScrollLeftGlyphStates   m_scrollLeftGlyph;
    private ScrollUpGlyphStates     m_scrollUpGlyph;
    private ScrollDownButtonBackgroundStates  m_scrollDownButtonBackground;
    private ScrollRightButtonBackgroundStates  m_scrollRightButtonBackground;
    private ScrollLeftButtonBackgroundStates  m_scrollLeftButtonBackground;
    private ScrollUpButtonBackgroundStates    m_scrollUpButtonBackground;
    private SpinDownButtonStates    m_spinDownButton;
    private SpinRightButtonStates    m_spinRightButtons;
    private SpinLeftButtonStates    m_spinLeftButtons;
    private SpinUpButtonStates      m_spinUpButton;
    private SpinDownGlyphStates     m_spinDownGlyph;
    private SpinRightGlyphStates     m_spinRightGlyph;
    private SpinLeftGlyphStates     m_spinLeftGlyph;
    private SpinUpGlyphStates       m_spinUpGlyph;
    private SpinDownButtonBackgroundStates  m_spinDownButtonBackground;
    private SpinRightButtonBackgroundStates  m_spinRightButtonBackgrounds;
    private SpinLeftButtonBackgroundStates  m_spinLeftButtonBackgrounds;
    private SpinUpButtonBackgroundStates    m_spinUpButtonBackground;
    private SpecialGroupStates m_specialGroup;
    private TextBoxBorderStates    m_textBoxBorder;
    private ToolBarButtonStates    m_toolBarButton;
    private ExplorerToolBarButtonStates m_explorerToolBarButton;
    private TreeStates m_tree;

    /// <summary>
    /// Resource set supplied at construction. The constructors store it without reading from it or
    /// checking it for null.
    /// </summary>
    private ResourceSet            m_resourceSet;
    /// <summary>
    /// Theme name. The parameterless constructor sets it to the string form of ColorSchemes.Blue;
    /// the other constructors store the caller's string unchanged.
    /// </summary>
    private string                 m_name;
    /// <summary>
    /// Identifier stored alongside the resource set. The public constructor fills it with
    /// AssemblyName.ToString, the assembly's full display name with name, version, culture and
    /// public key token, rather than a file path.
    /// </summary>
    private string                 m_resourcesFileName;
    #endregion PRIVATE FIELDS

    #region CONSTRUCTORS    
    /// <summary>
    /// Default theme: uses the Blue color scheme name and the assembly that contains this class as
    /// the resource source. GetExecutingAssembly is evaluated in this library's code, so a caller
    /// from another assembly still gets this library's assembly, not its own.
    /// </summary>
    public WindowsXPTheme()
      : this( Xceed.UI.Adaptive.SystemTheme.ColorSchemes.Blue.ToString(), Assembly.GetExecutingAssembly() )
    {
    }

    /// <summary>
    /// Builds a theme from the resources of the given assembly. Arguments are evaluated left to
    /// right, so GetResourceSetFromAssembly runs before GetName. A null assembly therefore ends in
    /// an exception at GetName at the latest, and no instance is created.
    /// </summary>
    public WindowsXPTheme( string name, Assembly assembly )
      : this( name, GetResourceSetFromAssembly(assembly), assembly.GetName().ToString() )
    { 
    }

    /// <summary>
    /// Stores the three values as given, with no checks, and builds no state objects. Every cache
    /// slot starts null, so no state object is built until one of the properties is first read.
    /// Being internal, this constructor can be called only from inside this assembly.
    /// </summary>
    internal WindowsXPTheme( string name, ResourceSet resourceSet , string resourcesFileName )
    {
      m_resourcesFileName = resourcesFileName;
      m_name = name;
      m_resourceSet = resourceSet;
    }
        #endregion CONSTRUCTORS

    #region PRIVATE METHODS
    /// <summary>
    /// Sets 67 of the 70 cache slots back to null; m_checkBoxFlat, m_checkBoxPopup and
    /// m_explorerToolBarButton are not in the list and keep their values. Name, resource set and
    /// resource identifier are kept. Objects already handed out are not altered, so callers holding
    /// one keep the old instance while the next property read returns a new one.
    /// </summary>
    internal override void Reset()
    {
      m_button = null;
      m_captionButton = null;
      m_captionButtonBackground = null;
      m_captionGlyph = null;
      m_checkBox = null;
      m_chevronVerticalGlyph = null;
      m_chevronVerticalButton = null;
      m_chevronVerticalButtonBackground = null;
      m_chevronHorizontalGlyph = null;
      m_chevronHorizontalButton = null;
      m_chevronHorizontalButtonBackground = null;
      m_closeButton = null;
      m_closeButtonBackground = null;
      m_closeGlyph = null;
      m_helpGlyph = null;
      m_helpButton = null;
      m_helpButtonBackground = null;
      m_comboBoxBorders = null;
      m_comboBoxButtons = null;
      m_comboBoxGlyph = null;
      m_comboBoxButtonBackground = null;
      m_scrollGrippers = null;
      m_scrollGripperVerticals = null;
      m_normalGroup = null;
      m_radioButtons = null;
      m_scrollLeftButton = null;
      m_scrollRightButton = null;
      m_scrollDownButton = null;
      m_scrollUpButton = null;
      m_scrollLeftGlyph = null;
      m_scrollRightGlyph = null;
      m_scrollDownGlyph = null;
      m_scrollUpGlyph = null;
      m_scrollLeftButtonBackground = null;
      m_scrollRightButtonBackground = null;
      m_scrollDownButtonBackground = null;
      m_scrollUpButtonBackground = null;
      m_scrollBarSizeBox = null;
      m_scrollShaft = null;
      m_scrollShaftVertical = null;
      m_scrollThumb = null;
      m_scrollThumbVertical = null;
      m_toolBarButton = null;
      m_explorerTaskPaneBackground= null;
      m_groupBox = null;
      m_group = null;
      m_textBoxBorder = null;
      m_columnHeaderBorders = null;
      m_columnHeaderSortingGlyph = null;
      m_rowHeaderBorders = null;
      m_rowHeaderSelectionGlyph = null;
      m_rowHeaderPane = null;
      m_columnHeaderPane = null;
      m_specialGroup = null;
      m_tree = null;
      m_spinDownButton = null;
      m_spinDownButtonBackground = null;
      m_spinDownGlyph = null;
      m_spinUpButton = null;
      m_spinUpButtonBackground = null;
      m_spinUpGlyph = null;
      m_spinLeftButtons = null;
      m_spinLeftButtonBackgrounds = null;
      m_spinLeftGlyph = null;
      m_spinRightButtons = null;
      m_spinRightButtonBackgrounds = null;
      m_spinRightGlyph = null;
    }

    /// <summary>
    /// Lazy getter. On the first read it creates a ButtonStates, stores it in m_button and only
    /// then passes it to Init; later reads return the same instance without calling Init again.
    /// Because the field is assigned before Init runs, an exception thrown by Init leaves the new
    /// object in the slot, and later reads return it without calling Init again.
    /// </summary>
    internal ButtonStates Button
    {
      get
      {
        if( m_button == null )
        {
          m_button = new ButtonStates();
          this.Init( m_button );
        }
        return m_button;
      }
      // Stores the value without calling Init, so a caller's instance is used exactly as given.
      // Assigning null makes the next read build and initialize a fresh default object.
      set
      {
        m_button = value;
      }
    }

    /// <summary>
    /// Follows the same lazy pattern as Button. The caption button, its glyph and its background
    /// each have their own slot, so reading CaptionButton does not build CaptionGlyph or
    /// CaptionButtonBackground.
    /// </summary>
    internal CaptionButtonStates CaptionButton
    {
      get
      {
        if( m_captionButton == null )
        {
          m_captionButton = new CaptionButtonStates();
          this.Init( m_captionButton );
        }
        return m_captionButton;
      }
      set
      {
        m_captionButton = value;
      }
    }
    
    /// <summary>
    /// The glyph is cached apart from the button that shows it. Replacing the glyph through the
    /// setter leaves the caption button and background instances as they were.
    /// </summary>
    internal CaptionGlyphStates CaptionGlyph
    {
      get
      {
        if( m_captionGlyph == null )
        {
          m_captionGlyph = new CaptionGlyphStates();
          this.Init( m_captionGlyph );
        }
        return m_captionGlyph;
      }
      set
      {
        m_captionGlyph = value;
      }
    }

    internal CaptionButtonBackgroundStates CaptionButtonBackground
    {
      get
      {
        if( m_captionButtonBackground == null )
        {
          m_captionButtonBackground = new CaptionButtonBackgroundStates();
          this.Init( m_captionButtonBackground );
        }
        return m_captionButtonBackground;
      }
      set
      {
        m_captionButtonBackground = value;
      }
    }

    /// <summary>
    /// Reset clears all three close button slots. After a Reset the button, glyph and background
    /// are each rebuilt only when their own property is read.
    /// </summary>
    internal CloseButtonStates CloseButton
    {
      get
      {
        if( m_closeButton == null )
        {
          m_closeButton = new CloseButtonStates();
          this.Init( m_closeButton );
        }
        return m_closeButton;
      }
      set
      {
        m_closeButton = value;
      }
    }
    
    internal CloseGlyphStates CloseGlyph
    {
      get
      {
        if( m_closeGlyph == null )
        {
          m_closeGlyph = new CloseGlyphStates();
          this.Init( m_closeGlyph );
        }
        return m_closeGlyph;
      }
      set
      {
        m_closeGlyph = value;
      }
    }

    internal CloseButtonBackgroundStates CloseButtonBackground
    {
      get
      {
        if( m_closeButtonBackground == null )
        {
          m_closeButtonBackground = new CloseButtonBackgroundStates();
          this.Init( m_closeButtonBackground );
        }
        return m_closeButtonBackground;
      }
      set
      {
        m_closeButtonBackground = value;
      }
    }

    /// <summary>
    /// Calls Init without the this qualifier. It is the same instance method call the other getters
    /// make.
    /// </summary>
    internal CheckBoxStates CheckBox
    {
      get
      {
        if( m_checkBox == null )
        {
          m_checkBox = new CheckBoxStates();
          Init( m_checkBox );
        }
        return m_checkBox;
      }
      set
      {
        m_checkBox = value;
      }
    }

    /// <summary>
    /// Reset leaves this slot alone. After a Reset this getter keeps returning the instance built
    /// earlier, unless the setter was first given null.
    /// </summary>
    internal CheckBoxFlatStates CheckBoxFlat
    {
      get
      {
        if( m_checkBoxFlat == null )
        {
          m_checkBoxFlat = new CheckBoxFlatStates();
          this.Init( m_checkBoxFlat );
        }
        return m_checkBoxFlat;
      }
      set
      {
        m_checkBoxFlat = value;
      }
    }

    /// <summary>
    /// Like CheckBoxFlat, this slot is outside Reset, so the popup check box instance lasts until
    /// the setter replaces or clears it.
    /// </summary>
    internal CheckBoxPopupStates CheckBoxPopup
    {
      get
      {
        if( m_checkBoxPopup == null )
        {
          m_checkBoxPopup = new CheckBoxPopupStates();
          this.Init( m_checkBoxPopup );
        }
        return m_checkBoxPopup;
      }
      set
      {
        m_checkBoxPopup = value;
      }
    }

    /// <summary>
    /// Horizontal and vertical chevrons use distinct state types and slots. A value set through one
    /// orientation's setter does not affect the other.
    /// </summary>
    internal HorizontalChevronButtonStates HorizontalChevronButton
    {
      get
      {
        if( m_chevronHorizontalButton == null )
        {
          m_chevronHorizontalButton = new HorizontalChevronButtonStates();
          this.Init( m_chevronHorizontalButton );
        }
        return m_chevronHorizontalButton;
      }
      set
      {
        m_chevronHorizontalButton = value;
      }
    }
    
    internal HorizontalChevronGlyphStates HorizontalChevronGlyph
    {
      get
      {
        if( m_chevronHorizontalGlyph == null )
        {
          m_chevronHorizontalGlyph = new HorizontalChevronGlyphStates();
          this.Init( m_chevronHorizontalGlyph );
        }
        return m_chevronHorizontalGlyph;
      }
      set
      {
        m_chevronHorizontalGlyph = value;
      }
    }

    internal HorizontalChevronButtonBackgroundStates HorizontalChevronButtonBackground
    {
      get
      {
        if( m_chevronHorizontalButtonBackground == null )
        {
          m_chevronHorizontalButtonBackground = new HorizontalChevronButtonBackgroundStates();
          this.Init( m_chevronHorizontalButtonBackground );
        }
        return m_chevronHorizontalButtonBackground;
      }
      set
      {
        m_chevronHorizontalButtonBackground = value;
      }
    }

    internal VerticalChevronButtonStates VerticalChevronButton
    {
      get
      {
        if( m_chevronVerticalButton == null )
        {
          m_chevronVerticalButton = new VerticalChevronButtonStates();
          this.Init( m_chevronVerticalButton );
        }
        return m_chevronVerticalButton;
      }
      set
      {
        m_chevronVerticalButton = value;
      }
    }
    
    internal VerticalChevronGlyphStates VerticalChevronGlyph
    {
      get
      {
        if( m_chevronVerticalGlyph == null )
        {
          m_chevronVerticalGlyph = new VerticalChevronGlyphStates();
          this.Init( m_chevronVerticalGlyph );
        }
        return m_chevronVerticalGlyph;
      }
      set
      {
        m_chevronVerticalGlyph = value;
      }
    }

    internal VerticalChevronButtonBackgroundStates VerticalChevronButtonBackground
    {
      get
      {
        if( m_chevronVerticalButtonBackground == null )
        {
          m_chevronVerticalButtonBackground = new VerticalChevronButtonBackgroundStates();
          this.Init( m_chevronVerticalButtonBackground );
        }
        return m_chevronVerticalButtonBackground;
      }
      set
      {
        m_chevronVerticalButtonBackground = value;
      }
    }

    /// <summary>
    /// Worked trace: on the first read m_columnHeaderPane is null, so a new ColumnHeaderPaneStates
    /// is created, stored and initialized. On the second read the slot is set and is returned
    /// directly. After Reset it is null again, so a third read builds a second, separate instance.
    /// </summary>
    internal ColumnHeaderPaneStates ColumnHeaderPane
    {
      get
      {
        if( m_columnHeaderPane == null )
        {
          m_columnHeaderPane = new ColumnHeaderPaneStates();
          this.Init( m_columnHeaderPane );
        }
        return m_columnHeaderPane;
      }
      set
      {
        m_columnHeaderPane = value;
      }
    }

    /// <summary>
    /// The property name is singular while its slot is m_columnHeaderBorders; both refer to the
    /// same cache.
    /// </summary>
    internal ColumnHeaderBordersStates ColumnHeaderBorder
    {
      get
      {
        if( m_columnHeaderBorders == null )
        {
          m_columnHeaderBorders = new ColumnHeaderBordersStates();
          this.Init( m_columnHeaderBorders );
        }
        return m_columnHeaderBorders;
      }
      set
      {
        m_columnHeaderBorders = value;
      }
    }

    /// <summary>
    /// The sorting glyph has its own slot, so building or replacing it does not touch the header
    /// pane or border objects.
    /// </summary>
    internal ColumnHeaderSortingGlyphStates ColumnHeaderSortingGlyph
    {
      get
      {
        if( m_columnHeaderSortingGlyph == null )
        {
          m_columnHeaderSortingGlyph = new ColumnHeaderSortingGlyphStates();
          this.Init( m_columnHeaderSortingGlyph );
        }
        return m_columnHeaderSortingGlyph;
      }
      set
      {
        m_columnHeaderSortingGlyph = value;
      }
    }

    internal ComboBoxBordersStates ComboBoxBorder
    {
      get
      {
        if( m_comboBoxBorders == null )
        {
          m_comboBoxBorders = new ComboBoxBordersStates();
          this.Init( m_comboBoxBorders );
        }
        return m_comboBoxBorders;
      }
      set
      {
        m_comboBoxBorders = value;
      }
    }
    
    internal ComboBoxButtonBackgroundStates ComboBoxButtonBackground
    {
      get
      {
        if( m_comboBoxButtonBackground == null )
        {
          m_comboBoxButtonBackground = new ComboBoxButtonBackgroundStates();
          this.Init( m_comboBoxButtonBackground );
        }
        return m_comboBoxButtonBackground;
      }
      set
      {
        m_comboBoxButtonBackground = value;
      }
    }

    /// <summary>
    /// Backed by m_comboBoxButtons; the plural field name and the singular property name refer to
    /// one instance.
    /// </summary>
    internal ComboBoxButtonStates ComboBoxButton
    {
      get
      {
        if( m_comboBoxButtons == null )
        {
          m_comboBoxButtons = new ComboBoxButtonStates();
          this.Init( m_comboBoxButtons );
        }
        return m_comboBoxButtons;
      }
      set
      {
        m_comboBoxButtons = value;
      }
    }

    internal ComboBoxGlyphStates ComboBoxGlyph
    {
      get
      {
        if( m_comboBoxGlyph == null )
        {
          m_comboBoxGlyph = new ComboBoxGlyphStates();
          this.Init( m_comboBoxGlyph );
        }
        return m_comboBoxGlyph;
      }
      set
      {
        m_comboBoxGlyph = value;
      }
    }

    /// <summary>
    /// Built on first read like the others. Reset clears it together with the group box and group
    /// slots.
    /// </summary>
    internal ExplorerTaskPaneBackgroundStates ExplorerTaskPaneBackground
    {
      get
      {
        if( m_explorerTaskPaneBackground == null )
        {
          m_explorerTaskPaneBackground = new ExplorerTaskPaneBackgroundStates();
          this.Init( m_explorerTaskPaneBackground );
        }
        return m_explorerTaskPaneBackground;
      }
      set
      {
        m_explorerTaskPaneBackground = value;
      }
    }

    internal GroupBoxStates GroupBox
    {
      get
      {
        if( m_groupBox == null )
        {
          m_groupBox = new GroupBoxStates();
          this.Init( m_groupBox );
        }
        return m_groupBox;
      }
      set
      {
        m_groupBox = value;
      }
    }

    /// <summary>
    /// Group, GroupBox and NormalGroup are separate slots of different types. Setting one neither
    /// fills nor clears the others.
    /// </summary>
    internal GroupStates Group
    {
      get
      {
        if( m_group == null )
        {
          m_group = new GroupStates();
          this.Init( m_group );
        }
        return m_group;
      }
      set
      {
        m_group = value;
      }
    }

    internal HelpButtonStates HelpButton
    {
      get
      {
        if( m_helpButton == null )
        {
          m_helpButton = new HelpButtonStates();
          this.Init( m_helpButton );
        }
        return m_helpButton;
      }
      set
      {
        m_helpButton = value;
      }
    }
    
    internal HelpGlyphStates HelpGlyph
    {
      get
      {
        if( m_helpGlyph == null )
        {
          m_helpGlyph = new HelpGlyphStates();
          this.Init( m_helpGlyph );
        }
        return m_helpGlyph;
      }
      set
      {
        m_helpGlyph = value;
      }
    }
    
    internal HelpButtonBackgroundStates HelpButtonBackground
    {
      get
      {
        if( m_helpButtonBackground == null )
        {
          m_helpButtonBackground = new HelpButtonBackgroundStates();
          this.Init( m_helpButtonBackground );
        }
        return m_helpButtonBackground;
      }
      set
      {
        m_helpButtonBackground = value;
      }
    }

    internal NormalGroupStates NormalGroup
    {
      get
      {
        if ( m_normalGroup == null )
        {
          m_normalGroup = new NormalGroupStates();
          this.Init( m_normalGroup );
        }
        return m_normalGroup;
      }
      set
      {
        m_normalGroup = value;
      }
    }

    /// <summary>
    /// Row header borders, pane and selection glyph are three independent slots. All three are
    /// cleared by Reset.
    /// </summary>
    internal RowHeaderBordersStates RowHeaderBorder
    {
      get
      {
        if( m_rowHeaderBorders == null )
        {
          m_rowHeaderBorders = new RowHeaderBordersStates();
          this.Init( m_rowHeaderBorders );
        }
        return m_rowHeaderBorders;
      }
      set
      {
        m_rowHeaderBorders = value;
      }
    }

    internal RowHeaderPaneStates RowHeaderPane
    {
      get
      {
        if( m_rowHeaderPane == null )
        {
          m_rowHeaderPane = new RowHeaderPaneStates();
          this.Init( m_rowHeaderPane );
        }
        return m_rowHeaderPane;
      }
      set
      {
        m_rowHeaderPane = value;
      }
    }

    internal RowHeaderSelectionGlyphStates RowHeaderSelectionGlyph
    {
      get
      {
        if( m_rowHeaderSelectionGlyph == null )
        {
          m_rowHeaderSelectionGlyph = new RowHeaderSelectionGlyphStates();
          this.Init( m_rowHeaderSelectionGlyph );
        }
        return m_rowHeaderSelectionGlyph;
      }
      set
      {
        m_rowHeaderSelectionGlyph = value;
      }
    }

    /// <summary>
    /// Backed by m_radioButtons. The getter builds one instance, which is shared by every caller
    /// until Reset or the setter replaces it.
    /// </summary>
    internal RadioButtonStates RadioButton
    {
      get
      {
        if( m_radioButtons == null )
        {
          m_radioButtons = new RadioButtonStates();
          this.Init( m_radioButtons );
        }
        return m_radioButtons;
      }
      set
      {
        m_radioButtons = value;
      }
    }
    
    /// <summary>
    /// The size box is cached apart from the scroll buttons and shaft, so each is built only when
    /// its own property is read.
    /// </summary>
    internal ScrollBarSizeBoxStates ScrollBarSizeBox
    {
      get
      {
        if( m_scrollBarSizeBox == null )
        {
          m_scrollBarSizeBox = new ScrollBarSizeBoxStates();
          this.Init( m_scrollBarSizeBox );
        }
        return m_scrollBarSizeBox;
      }
      set
      {
        m_scrollBarSizeBox = value;
      }
    }
    
    /// <summary>
    /// Horizontal and vertical grippers use distinct types; ScrollGripperVertical below keeps a
    /// separate instance.
    /// </summary>
    internal ScrollGripperStates ScrollGripper
    {
      get
      {
        if( m_scrollGrippers == null )
        {
          m_scrollGrippers = new ScrollGripperStates();
          this.Init( m_scrollGrippers );
        }
        return m_scrollGrippers;
      }
      set
      {
        m_scrollGrippers = value;
      }
    }
    
    internal ScrollGripperVerticalStates ScrollGripperVertical
    {
      get
      {
        if( m_scrollGripperVerticals == null )
        {
          m_scrollGripperVerticals = new ScrollGripperVerticalStates();
          this.Init( m_scrollGripperVerticals );
        }
        return m_scrollGripperVerticals;
      }
      set
      {
        m_scrollGripperVerticals = value;
      }
    }
    
    /// <summary>
    /// The horizontal shaft and ScrollShaftVertical are cached apart, as are ScrollThumb and
    /// ScrollThumbVertical further down.
    /// </summary>
    internal ScrollShaftStates ScrollShaft
    {
      get
      {
        if( m_scrollShaft == null )
        {
          m_scrollShaft = new ScrollShaftStates();
          this.Init( m_scrollShaft );
        }
        return m_scrollShaft;
      }
      set
      {
        m_scrollShaft = value;
      }
    }
    
    internal ScrollShaftVerticalStates ScrollShaftVertical
    {
      get
      {
        if( m_scrollShaftVertical == null )
        {
          m_scrollShaftVertical = new ScrollShaftVerticalStates();
          this.Init( m_scrollShaftVertical );
        }
        return m_scrollShaftVertical;
      }
      set
      {
        m_scrollShaftVertical = value;
      }
    }
    
    internal ScrollThumbStates ScrollThumb
    {
      get
      {
        if( m_scrollThumb == null )
        {
          m_scrollThumb = new ScrollThumbStates();
          this.Init( m_scrollThumb );
        }
        return m_scrollThumb;
      }
      set
      {
        m_scrollThumb = value;
      }
    }
    
    internal ScrollThumbVerticalStates ScrollThumbVertical
    {
      get
      {
        if( m_scrollThumbVertical == null )
        {
          m_scrollThumbVertical = new ScrollThumbVerticalStates();
          this.Init( m_scrollThumbVertical );
        }
        return m_scrollThumbVertical;
      }
      set
      {
        m_scrollThumbVertical = value;
      }
    }

    /// <summary>
    /// Scroll arrow buttons use one slot per direction. A caller that only reads ScrollLeftButton
    /// and ScrollRightButton never causes the up and down objects to be built.
    /// </summary>
    internal ScrollDownButtonStates ScrollDownButton
    {
      get
      {
        if( m_scrollDownButton == null )
        {
          m_scrollDownButton = new ScrollDownButtonStates();
          this.Init( m_scrollDownButton );
        }
        return m_scrollDownButton;
      }
      set
      {
        m_scrollDownButton = value;
      }
    }

    internal ScrollRightButtonStates ScrollRightButton
    {
      get
      {
        if( m_scrollRightButton == null )
        {
          m_scrollRightButton = new ScrollRightButtonStates();
          this.Init( m_scrollRightButton );
        }
        return m_scrollRightButton;
      }
      set
      {
        m_scrollRightButton = value;
      }
    }
    
    internal ScrollLeftButtonStates ScrollLeftButton
    {
      get
      {
        if( m_scrollLeftButton == null )
        {
          m_scrollLeftButton = new ScrollLeftButtonStates();
          this.Init( m_scrollLeftButton );
        }
        return m_scrollLeftButton;
      }
      set
      {
        m_scrollLeftButton = value;
      }
    }
    
    internal ScrollUpButtonStates ScrollUpButton
    {
      get
      {
        if( m_scrollUpButton == null )
        {
          m_scrollUpButton = new ScrollUpButtonStates();
          this.Init( m_scrollUpButton );
        }
        return m_scrollUpButton;
      }
      set
      {
        m_scrollUpButton = value;
      }
    }
    
    /// <summary>
    /// Each arrow direction also has its own glyph slot, separate from its button slot, so a glyph
    /// can be replaced without rebuilding the button.
    /// </summary>
    internal ScrollDownGlyphStates ScrollDownGlyph
    {
      get
      {
        if( m_scrollDownGlyph == null )
        {
          m_scrollDownGlyph = new ScrollDownGlyphStates();
          this.Init( m_scrollDownGlyph );
        }
        return m_scrollDownGlyph;
      }
      set
      {
        m_scrollDownGlyph = value;
      }
    }
    
    internal ScrollRightGlyphStates ScrollRightGlyph
    {
      get
      {
        if( m_scrollRightGlyph == null )
        {
          m_scrollRightGlyph = new ScrollRightGlyphStates();
          this.Init( m_scrollRightGlyph );
        }
        return m_scrollRightGlyph;
      }
      set
      {
        m_scrollRightGlyph = value;
      }
    }
    
    internal ScrollLeftGlyphStates ScrollLeftGlyph
    {
      get
      {
        if( m_scrollLeftGlyph == null )
        {
          m_scrollLeftGlyph = new ScrollLeftGlyphStates();
          this.Init( m_scrollLeftGlyph );
        }
        return m_scrollLeftGlyph;
      }
      set
      {
        m_scrollLeftGlyph = value;
      }
    }
    
    internal ScrollUpGlyphStates ScrollUpGlyph
    {
      get
      {
        if( m_scrollUpGlyph == null )
        {
          m_scrollUpGlyph = new ScrollUpGlyphStates();
          this.Init( m_scrollUpGlyph );
        }
        return m_scrollUpGlyph;
      }
      set
      {
        m_scrollUpGlyph = value;
      }
    }
    
    /// <summary>
    /// The background slots complete the button, glyph and background triple for each scroll
    /// direction. Reset clears all four of them.
    /// </summary>
    internal ScrollDownButtonBackgroundStates ScrollDownButtonBackground
    {
      get
      {
        if( m_scrollDownButtonBackground == null )
        {
          m_scrollDownButtonBackground = new ScrollDownButtonBackgroundStates();
          this.Init( m_scrollDownButtonBackground );
        }
        return m_scrollDownButtonBackground;
      }
      set
      {
        m_scrollDownButtonBackground = value;
      }
    }
    
    internal ScrollRightButtonBackgroundStates ScrollRightButtonBackground
    {
      get
      {
        if( m_scrollRightButtonBackground == null )
        {
          m_scrollRightButtonBackground = new ScrollRightButtonBackgroundStates();
          this.Init( m_scrollRightButtonBackground );
        }
        return m_scrollRightButtonBackground;
      }
      set
      {
        m_scrollRightButtonBackground = value;
      }
    }
    
    internal ScrollLeftButtonBackgroundStates ScrollLeftButtonBackground
    {
      get
      {
        if( m_scrollLeftButtonBackground == null )
        {
          m_scrollLeftButtonBackground = new ScrollLeftButtonBackgroundStates();
          this.Init( m_scrollLeftButtonBackground );
        }
        return m_scrollLeftButtonBackground;
      }
      set
      {
        m_scrollLeftButtonBackground = value;
      }
    }
    
    internal ScrollUpButtonBackgroundStates ScrollUpButtonBackground
    {
      get
      {
        if( m_scrollUpButtonBackground == null )
        {
          m_scrollUpButtonBackground = new ScrollUpButtonBackgroundStates();
          this.Init( m_scrollUpButtonBackground );
        }
        return m_scrollUpButtonBackground;
      }
      set
      {
        m_scrollUpButtonBackground = value;
      }
    }




    /// <summary>
    /// Spin buttons follow the same per-direction scheme as the scroll buttons but use their own
    /// state types and slots, so scroll and spin objects never share an instance.
    /// </summary>
    internal SpinDownButtonStates SpinDownButton
    {
      get
      {
        if( m_spinDownButton == null )
        {
          m_spinDownButton = new SpinDownButtonStates();
          this.Init( m_spinDownButton );
        }
        return m_spinDownButton;
      }
      set
      {
        m_spinDownButton = value;
      }
    }

    /// <summary>
    /// Backed by m_spinRightButtons; SpinLeftButton below uses m_spinLeftButtons in the same way.
    /// </summary>
    internal SpinRightButtonStates SpinRightButton
    {
      get
      {
        if( m_spinRightButtons == null )
        {
          m_spinRightButtons = new SpinRightButtonStates();
          this.Init( m_spinRightButtons );
        }
        return m_spinRightButtons;
      }
      set
      {
        m_spinRightButtons = value;
      }
    }
    
    internal SpinLeftButtonStates SpinLeftButton
    {
      get
      {
        if( m_spinLeftButtons == null )
        {
          m_spinLeftButtons = new SpinLeftButtonStates();
          this.Init( m_spinLeftButtons );
        }
        return m_spinLeftButtons;
      }
      set
      {
        m_spinLeftButtons = value;
      }
    }
    
    internal SpinUpButtonStates SpinUpButton
    {
      get
      {
        if( m_spinUpButton == null )
        {
          m_spinUpButton = new SpinUpButtonStates();
          this.Init( m_spinUpButton );
        }
        return m_spinUpButton;
      }
      set
      {
        m_spinUpButton = value;
      }
    }
    
    /// <summary>
    /// The spin glyph for each direction is cached apart from its spin button, and Reset clears
    /// both.
    /// </summary>
    internal SpinDownGlyphStates SpinDownGlyph
    {
      get
      {
        if( m_spinDownGlyph == null )
        {
          m_spinDownGlyph = new SpinDownGlyphStates();
          this.Init( m_spinDownGlyph );
        }
        return m_spinDownGlyph;
      }
      set
      {
        m_spinDownGlyph = value;
      }
    }
    
    /// <summary>
    /// Reset clears m_spinRightGlyph, so the next read after a Reset builds and initializes a new
    /// SpinRightGlyphStates.
    /// </summary>
    internal SpinRightGlyphStates SpinRightGlyph
    {
      get
      {
        if( m_spinRightGlyph == null )
        {
          m_spinRightGlyph = new SpinRightGlyphStates();
          this.Init( m_spinRightGlyph );
        }
        return m_spinRightGlyph;
      }
      set
      {
        m_spinRightGlyph = value;
      }
    }
    
    #endregion PRIVATE METHODS
  }
}
