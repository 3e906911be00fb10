using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Xceed.Utils.Collections;
using Xceed.UI.Adaptive;
using Xceed.UI.WindowsXP;

namespace Xceed.UI
{
  /// <summary>
  /// Container whose style and theme are stored locally only when set. Otherwise both are read from
  /// the nearest IThemed parent, with System as the fallback.
  /// </summary>
  [ToolboxItem( false )]
  public class ThemedScrollableControl : ScrollableControl, IThemed, IKeyboardHandling
  {
    public ThemedScrollableControl()
    {
      this.Initialize();
    }

    /// <summary>
    /// Copies a template's themed state. The template's property dictionary goes into a new table,
    /// so adding or removing keys on one control does not affect the other.
    /// </summary>
    protected ThemedScrollableControl( ThemedScrollableControl template )
    {
      this.Initialize();

      //Copy properties related to themed containers
      ThemedControl.CopyControlProperties( template, this, ThemedScrollableControl.ScrollableControlType, null, null );

      //Properties dictionary
      if (template.m_properties != null)
        m_properties = new LightHashtable( template.m_properties );

      //CanSelect is backed by a control style, so it is copied explicitly
      this.CanSelect = template.CanSelect;
    }

    private void Initialize()
    {
      //Fix the CustomControl flickering issue
      SetStyle( ControlStyles.DoubleBuffer, true );
    }

    public void ResetCanSelect()
    {
      this.CanSelect = this.DefaultCanSelect;
    }

    /// <summary>
    /// Baseline for ResetCanSelect and for designer serialization. Subclasses override it to change
    /// the default.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable( false )]
    protected virtual bool DefaultCanSelect
    {
      get
      {
        return true;
      }
    }

    private bool ShouldSerializeCanSelect()
    {
      return ( this.CanSelect != this.DefaultCanSelect );
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( "Indicates if the Control can be selected." )]
    [Category( "Behavior" )]
    [Browsable( true )]
    public new bool CanSelect
    {
      get
      {
        return this.GetStyle( ControlStyles.Selectable );
      }
      set
      {
        //NB: If we do not check for a new value, we can cause an infinite loop when
        //SetStyle calls us (via OnStyleChanged), since SetStyle only checks for change
        //in Styles bits, and can call a OnStyleChanged virtual even if there are no style changes!
        //(ie: SetStyle does not guarantee us that it will call us only if something changed):
        if( this.GetStyle( ControlStyles.Selectable ) != value )
        {
          //Will set the new value along with other property value storage updates:
          this.SetStyle( ControlStyles.Selectable, value );

          //Needed for the value to be updated/commited:
          this.UpdateStyles();
        }
      }
    }

    /// <summary>
    /// Acts only when a style was set locally. Removing the stored theme as well makes the control
    /// follow its parent again before the event is raised.
    /// </summary>
    public void ResetUIStyle()
    {
      if( this.IsPropertyDefined( StaticPropertyKeys.UIStyleKey ) == true )
      {
        this.RemovePropertyValue( StaticPropertyKeys.UIStyleKey );

        this.ResetTheme();

        this.OnUIStyleChanged( EventArgs.Empty );
      }
    }

    [Description( "Indicates the appearance of the control/editor." )]
    [Category( "Appearance" )]
    public UIStyle UIStyle
    {
      get
      {
        object uIStyle = this.GetPropertyValue( StaticPropertyKeys.UIStyleKey );

        // If the UIStyle is locally set, return it..
        if( uIStyle != null )
          return ( UIStyle )uIStyle;

        // .., else, check the next IThemed parent control for its UIStyle.
        IThemed nextIThemedParent = ThemedControl.GetNextIThemedParent( this );
        if( nextIThemedParent != null )
          return nextIThemedParent.UIStyle;

        // .., if no IThemed parent control was found, or the parent's
        // UIStyle is ambient.
        return UIStyle.System;
      }
      set
      {
        // When nothing is stored locally, the comparison is against null and is never equal. So
        // assigning System while the style is inherited still stores it locally and stops
        // inheriting.
        if( value.Equals( this.GetPropertyValue( StaticPropertyKeys.UIStyleKey ) ) == false )
        {
          // The theme is applied before the key is stored. An unknown value throws with the stored
          // style unchanged, and if loading the resource assembly throws, the style key is not
          // stored either.
          switch( value )
          {
            case UIStyle.ResourceAssembly:
              UseResourceAssembly();
              break;
            case UIStyle.WindowsClassic:
              SetUserTheme( ThemeCache.WindowsClassic );
              break;
            case UIStyle.WindowsXP:
              SetUserTheme( ThemeCache.WindowsXP );
              break;
            case UIStyle.System:
              SetUserTheme( ThemeCache.System );
              break;
            default:
              throw new InvalidOperationException( "The value of the UIStyle property was set to an unexpected value." );
          }

          // Stored after the theme, so handlers of UIStyleChanged see both already updated.
          this.Properties[ StaticPropertyKeys.UIStyleKey ] = value;
          OnUIStyleChanged( EventArgs.Empty );
        }
      }
    }

    private bool ShouldSerializeUIStyle()
    {
      return this.IsPropertyDefined( StaticPropertyKeys.UIStyleKey );
    }

    [Description( "Raised when the value of the UIStyle property is changed." )]
    [Category( "Property Changed" )]
    public event EventHandler UIStyleChanged
    {
      add
      {
        this.Events.AddHandler( StaticPropertyKeys.UIStyleChangedEventKey, value );
      }
      remove
      {
        this.Events.RemoveHandler( StaticPropertyKeys.UIStyleChangedEventKey, value );
      }
    }

    protected internal virtual void OnUIStyleChanged( EventArgs e )
    {
      RaiseEvent( StaticPropertyKeys.UIStyleChangedEventKey, e );
    }

    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public Theme Theme
    {
      get
      {
        object theme = this.GetPropertyValue( StaticPropertyKeys.ThemeKey );

        // If the Theme is locally set, return it..
        if( theme != null )
          return theme as Theme;

        // .., else, check the next IThemed parent control for its Theme.
        IThemed nextIThemedParent = ThemedControl.GetNextIThemedParent( this );
        if( nextIThemedParent != null )
          return nextIThemedParent.Theme;

        // .., if no IThemed parent control was found, or the parent's
        // Theme is ambient.
        return ThemeCache.System;
      }
    }

    /// <summary>
    /// True when no local theme is stored. Such controls take the parent's theme and are refreshed
    /// through the parent.
    /// </summary>
    internal bool IsThemeAmbient
    {
      get
      {
        return ( this.GetPropertyValue( StaticPropertyKeys.ThemeKey ) == null );
      }
    }

    /// <summary>
    /// Refreshes this control, then the children whose theme is ambient, since they read their
    /// theme from here.
    /// </summary>
    internal void UpdateSelfAndAmbientChildren()
    {
      //call self
      this.UpdateStyles();

      //handle children
      Control.ControlCollection children = this.Controls;
      if( children.Count > 0 )
        ThemedControl.UpdateAmbientChildren( children );
    }

    private void ResetTheme()
    {
      if( this.IsPropertyDefined( StaticPropertyKeys.ThemeKey ) == true )
      {
        this.RemovePropertyValue( StaticPropertyKeys.ThemeKey );

        //also update self AND children (since it serves as a container):
        this.UpdateSelfAndAmbientChildren();
      }
    }

    /// <summary>
    /// A null theme means the control goes back to inheriting. An equal theme is ignored, so the
    /// subtree is not restyled for nothing.
    /// </summary>
    private void SetUserTheme( Theme value )
    {
      if( value == null )
      {
        this.ResetTheme();
      }
      else
      {
        Theme currentValue = this.GetPropertyValue( StaticPropertyKeys.ThemeKey ) as Theme;
        if( value.Equals( currentValue ) == true )
          return;

        Properties[ StaticPropertyKeys.ThemeKey ] = value;

        //also update self AND children (since it serves as a container):
        this.UpdateSelfAndAmbientChildren();
      }
    }

    [Browsable( false )]
    [Description( "Indicates the assembly representing the resource from which the UI style is loaded." )]
    [DefaultValue( null )]
    public Assembly ResourceAssembly
    {
      get
      {
        return ( Assembly )this.GetPropertyValue( StaticPropertyKeys.ResourceAssemblyKey );
      }
      set
      {
        // Assigning the same assembly returns early with no event. Clearing always raises
        // ResourceAssemblyChanged, even when nothing was stored.
        if( value != null )
        {
          // Check if the resource assembly being loaded is already loaded
          // and skip everything if it's already loaded.
          if( value.Equals( this.Properties[ StaticPropertyKeys.ResourceAssemblyKey ] ) == true )
            return;

          Properties[ StaticPropertyKeys.ResourceAssemblyKey ] = value;
        }
        else
        {
          this.RemovePropertyValue( StaticPropertyKeys.ResourceAssemblyKey );
        }

        // Reloads only when this control's effective style, local or inherited, is
        // ResourceAssembly.
        if( this.UIStyle == UIStyle.ResourceAssembly )
          this.UseResourceAssembly();

        this.OnResourceAssemblyChanged( EventArgs.Empty );
      }
    }

    [Browsable( true )]
    [Category( "Property Changed" )]
    [Description( "Raised when the value of the ResourceAssembly property is changed." )]
    public event EventHandler ResourceAssemblyChanged;

    protected virtual void OnResourceAssemblyChanged( EventArgs e )
    {
      if( this.ResourceAssemblyChanged != null )
        this.ResourceAssemblyChanged( this, e );
    }

    /// <summary>
    /// Without an assembly, the XP blue theme is used.
    /// </summary>
    private void UseResourceAssembly()
    {
      try
      {
        if( this.ResourceAssembly != null )
          SetUserTheme( new WindowsXPTheme( this.ResourceAssembly.FullName, this.ResourceAssembly ) );
        else
          SetUserTheme( ThemeCache.WindowsXPBlue );
      }
      catch( Exception e )
      {
        // On failure the control still gets a usable theme before the exception reaches the
        // caller.
        SetUserTheme( ThemeCache.WindowsXPBlue );
        throw e; // Rethrow the Exception so the user is notified of the problem.
      }
    }

    #region IKeyboardHandling Members

    bool IKeyboardHandling.IsInputKey( System.Windows.Forms.Keys keyData )
    {
      return this.IsInputKey( keyData );
    }

    bool IKeyboardHandling.IsInputChar( char charCode )
    {
      return this.IsInputChar( charCode );
    }
    #endregion

    protected override void OnSystemColorsChanged( EventArgs e )
    {
      // System colour changes may be reported off the UI thread. The adjustment touches control
      // styles, so it is marshalled to the control's thread.
      if( this.InvokeRequired == true )
      {
        this.Invoke( new AdjustToSystemColorsHandler( AdjustToSystemColors ), new object[] { } );
      }
      else
      {
        AdjustToSystemColors();
      }

      base.OnSystemColorsChanged( e );
    }

    /// <summary>
    /// The link and inheritance demands limit callers and subclasses to assemblies signed with this
    /// strong-name key.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [StrongNameIdentityPermission( SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    [StrongNameIdentityPermission( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    public virtual void AdjustToSystemColors()
    {
      // Only adaptive themes follow system colours; any other theme leaves the control unchanged.
      AdaptiveTheme theme = this.Theme as AdaptiveTheme;
      if( theme != null )
      {
        theme.AdjustToSystemColors();
        this.UpdateStyles();
      }
    }

    #region Utils

    private delegate void AdjustToSystemColorsHandler();

    private static readonly Type ScrollableControlType = typeof( ScrollableControl );

    #endregion

    #region Properties dictionary - Property Management System

    //Note that m_properties is used by both the event management system and the
    //property management system.
    private LightHashtable m_properties;

    /// <summary>
    /// Created on first access through this property. Reads go through GetPropertyValue, so looking
    /// up an unset key does not allocate a table.
    /// </summary>
    protected IDictionary Properties
    {
      get
      {
        if( m_properties == null )
          m_properties = new LightHashtable();

        return m_properties;
      }
    }

    //returns null if not set
    protected object GetPropertyValue( object key )
    {
      if( m_properties != null )
        return m_properties[ key ];
      else
        return null;
    }

    protected void RemovePropertyValue( object key )
    {
      if( m_properties != null )
      {
        m_properties.Remove( key );

        // Dropping the empty table keeps controls with nothing set small; Properties recreates it
        // when needed.
        if( m_properties.Count == 0 )
          m_properties = null; //make the object ligther...
      }
    }

    protected bool IsPropertyDefined( object key )
    {
      if( m_properties != null )
        return ( m_properties.IndexOf( key ) != -1 );
      else
        return false;
    }

    //deals with Events/Properties used by the default event management system:
    protected void RaiseEvent( object eventKey, EventArgs e )
    {
      // Handlers are called late-bound with (this, e), so each one must accept that sender and
      // argument pair.
      Delegate handler = this.Events[ eventKey ];
      if( handler != null )
        handler.DynamicInvoke( new object[] { this, e } );
    }

    #endregion

    protected override void OnVisibleChanged( EventArgs e )
    {
      // Colours may have changed while the control was hidden, so styles are refreshed when it is
      // shown.
      if( this.Visible == true )
      {
        // Make sure the latest color values are used to fill the background.
        this.UpdateStyles();
      }

      base.OnVisibleChanged( e );
    }
  }
}
