/*
 * A WinForms container that holds its own UI style, theme and resource assembly in a sparse
 * per-instance table, and otherwise inherits them from the nearest IThemed ancestor, with the
 * cached System theme as the last fallback. Setting UIStyle first applies the matching theme, then
 * stores the style and raises UIStyleChanged. Applying a theme restyles this control and every
 * descendant whose theme is still inherited. System colour changes are marshalled to the UI thread
 * before an adaptive theme adjusts its colours. Cloning and ancestor lookup come from the static
 * helpers on ThemedControl.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Xceed.UI.Adaptive;
using Xceed.UI.WindowsXP;

using Xceed.Utils.Collections;

namespace Xceed.UI
{
  [ToolboxItem( false )]
  public class ThemedContainerControl : ContainerControl, IThemed, IKeyboardHandling
  {
    /// <summary>
    /// Starts with no stored entries, so UIStyle and Theme come from the nearest IThemed ancestor
    /// until one is set.
    /// </summary>
    public ThemedContainerControl()
    {
      this.Initialize();
    }

    /// <summary>
    /// Public properties described on ContainerControl and its bases are copied by reflection, with
    /// Text assigned last. A new table is then built from the template's entries, so the copy keeps
    /// the same explicit UIStyle, Theme and ResourceAssembly. When the template has no entries, the
    /// table stays null.
    /// </summary>
    protected ThemedContainerControl( ThemedContainerControl template )
    {
      this.Initialize();

      // this will effectively copy all of the public settable properties from the
      // template to this instance
      ThemedControl.CopyControlProperties( template, this, ThemedContainerControl.ContainerControlType, null, null );

      // copy the UIStyle
      if( template.m_properties != null )
      {
        m_properties = new LightHashtable( template.m_properties );
      }

      // CanSelect is declared on this class, not on ContainerControl, so the descriptor-based copy
      // above does not reach it and it must be copied here.
      this.CanSelect = template.CanSelect;
    }

    /// <summary>
    /// Runs in both constructors before any property copying. Double buffering is the only style it
    /// sets.
    /// </summary>
    private void Initialize()
    {
      // set control styles
      this.SetStyle( ControlStyles.DoubleBuffer, true );
    }


    #region CanSelect Property

    /// <summary>
    /// Designer reset hook that goes back to DefaultCanSelect, which is true unless a subclass
    /// overrides it.
    /// </summary>
    public void ResetCanSelect()
    {
      this.CanSelect = this.DefaultCanSelect;
    }

    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable( false )]
    protected virtual bool DefaultCanSelect
    {
      get
      {
        return /* default = */ true;
      }
    }

    /// <summary>
    /// Designer hook: CanSelect is written to generated code only when it differs from the default,
    /// e.g. false against the default true.
    /// </summary>
    private bool ShouldSerializeCanSelect()
    {
      return ( this.CanSelect != this.DefaultCanSelect );
    }

    /// <summary>
    /// Backed directly by the Selectable control style rather than by a field, so GetStyle is the
    /// single source of truth.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( "Indicates if the Control can be selected." )]
    [Category( "Behavior" )]
    [Browsable( true )]
    public bool CanSelect
    {
      get
      {
        return this.GetStyle( ControlStyles.Selectable );
      }
      set
      {
        // UpdateStyles is called only when the flag really changes, so a redundant assignment does
        // not push styles to the window again.
        if( this.GetStyle( ControlStyles.Selectable ) != value )
        {
          this.SetStyle( ControlStyles.Selectable, value );
          this.UpdateStyles();
        }
      }
    }

    #endregion CanSelect Property

    #region UIStyle Property

    /// <summary>
    /// Acts only when an explicit style is stored. It removes the style, drops the explicit theme
    /// so Theme becomes inherited again, and raises UIStyleChanged. With nothing stored, no event
    /// is raised.
    /// </summary>
    public void ResetUIStyle()
    {
      if( this.IsPropertyDefined( StaticPropertyKeys.UIStyleKey ) )
      {
        this.RemovePropertyValue( StaticPropertyKeys.UIStyleKey );
        this.ResetTheme();
        this.OnUIStyleChanged( EventArgs.Empty );
      }
    }

    [Category( "Appearance" )]
    [Description( "Indicates the appearance of the control/editor." )]
    public UIStyle UIStyle
    {
      get
      {
        // A stored value wins over anything inherited from ancestors.
        object value = this.GetPropertyValue( StaticPropertyKeys.UIStyleKey );
        if( value != null )
          return (UIStyle)value;

        // Walk the hierarchy until we find an IThemed parent or 
        // run out of parents
        IThemed iThemed = ThemedControl.GetNextIThemedParent( this );
        if( iThemed != null )
          return iThemed.UIStyle;

        // Reached when no ancestor implements IThemed, for example before the control is parented.
        return UIStyle.System;
      }
      set
      {
        // The comparison is against the stored value only. Setting the same style an ancestor
        // supplies still stores it explicitly, because a missing entry reads as null, and a boxed
        // enum never equals null.
        if( !value.Equals( this.GetPropertyValue( StaticPropertyKeys.UIStyleKey ) ) )
        {
          // The theme is applied before the style is stored. If UseResourceAssembly throws, the
          // UIStyle entry and the change event are both skipped.
          switch( value )
          {
            case UIStyle.ResourceAssembly:
              this.UseResourceAssembly();
              break;
            case UIStyle.WindowsClassic:
              this.SetUserTheme( Xceed.UI.ThemeCache.WindowsClassic );
              break;
            case UIStyle.WindowsXP:
              this.SetUserTheme( Xceed.UI.ThemeCache.WindowsXP );
              break;
            case UIStyle.System:
              this.SetUserTheme( Xceed.UI.ThemeCache.System );
              break;
            default:
              // Any value outside the four handled members is rejected before anything is stored.
              throw new InvalidOperationException( "The value of the UIStyle property was set to an unexpected value." );
          }

          // Stored only after the theme switch succeeded; listeners are notified afterwards.
          this.Properties[ StaticPropertyKeys.UIStyleKey ] = value;
          this.OnUIStyleChanged( EventArgs.Empty );
        }
      }
    }

    private bool ShouldSerializeUIStyle()
    {
      return this.IsPropertyDefined( StaticPropertyKeys.UIStyleKey );
    }

    /// <summary>
    /// Handlers live in the component's Events list under a shared key, which RaiseEvent uses to
    /// find them.
    /// </summary>
    [Category( "Property Changed" )]
    [Description( "Raised when the value of the UIStyle property is changed." )]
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
      this.RaiseEvent( StaticPropertyKeys.UIStyleChangedEventKey, e );
    }

    #endregion UIStyle Property

    #region Theme Property
    /// <summary>
    /// Resolution order is explicit stored theme, then the nearest IThemed ancestor's Theme (which
    /// resolves the same way), then the cached System theme. The property is read-only; it changes
    /// through UIStyle or ResourceAssembly.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable( false )]
    public virtual Theme Theme
    {
      get
      {
        object themeValue = this.GetPropertyValue( StaticPropertyKeys.ThemeKey );
        if( themeValue != null )
          return themeValue as Theme;

        IThemed parentThemed = ThemedControl.GetNextIThemedParent( this );
        if( parentThemed != null )
          return parentThemed.Theme;

        return ThemeCache.System;
      }
    }

    /// <summary>
    /// True when no explicit theme is stored. UpdateAmbientChildren uses this to decide which
    /// descendants follow a parent's theme change.
    /// </summary>
    internal bool IsThemeAmbient
    {
      get
      {
        return ( this.GetPropertyValue( StaticPropertyKeys.ThemeKey ) == null );
      }
    }

    /// <summary>
    /// Restyles this control, then walks its children. Children that hold their own theme are
    /// skipped together with their subtrees.
    /// </summary>
    internal void UpdateSelfAndAmbientChildren()
    {
      this.UpdateStyles();

      ControlCollection controls = this.Controls;
      if( controls.Count > 0 )
        ThemedControl.UpdateAmbientChildren( controls );
    }

    /// <summary>
    /// Does nothing when no explicit theme is stored, which avoids a needless restyle of the
    /// subtree.
    /// </summary>
    private void ResetTheme()
    {
      if( this.IsPropertyDefined( StaticPropertyKeys.ThemeKey ) )
      {
        this.RemovePropertyValue( StaticPropertyKeys.ThemeKey );
        this.UpdateSelfAndAmbientChildren();
      }
    }

    /// <summary>
    /// A null theme means return to the inherited theme. A theme equal to the stored one is
    /// ignored, so the subtree is not restyled.
    /// </summary>
    private void SetUserTheme( Theme value )
    {
      if( value == null )
      {
        this.ResetTheme();
        return;
      }

      if( value.Equals( this.GetPropertyValue( StaticPropertyKeys.ThemeKey ) ) )
        return;

      this.Properties[ StaticPropertyKeys.ThemeKey ] = value;
      this.UpdateSelfAndAmbientChildren();
    }
    #endregion Theme Property

    #region ResourceAssembly Property

    /// <summary>
    /// Setting null removes the entry. When the effective UIStyle, stored or inherited, is
    /// ResourceAssembly, the theme is rebuilt at once. ResourceAssemblyChanged fires on every set
    /// except one equal to the stored assembly; this includes null when nothing was stored.
    /// </summary>
    [Browsable( false )]
    [DefaultValue( null )]
    [Description( "Indicates the assembly representing the resource from which the UI style is loaded." )]
    public Assembly ResourceAssembly
    {
      get
      {
        return (Assembly)this.GetPropertyValue( StaticPropertyKeys.ResourceAssemblyKey );
      }
      set
      {
        if( value != null )
        {
          if( value.Equals( this.Properties[ StaticPropertyKeys.ResourceAssemblyKey ] ) )
            return;
          this.Properties[ StaticPropertyKeys.ResourceAssemblyKey ] = value;
        }
        else
        {
          this.RemovePropertyValue( StaticPropertyKeys.ResourceAssemblyKey );
        }

        // This reads the effective style, which may come from an ancestor.
        if( this.UIStyle == UIStyle.ResourceAssembly )
          this.UseResourceAssembly();

        this.OnResourceAssemblyChanged( EventArgs.Empty );
      }
    }

    [Browsable( true )]
    [Category( "Property Changed" )]
    [Description( "Raised when the value of the ResourceAssembly property is changed." )]
    public event EventHandler ResourceAssemblyChanged;

    /// <summary>
    /// A field-backed event, unlike UIStyleChanged, which is kept in the Events list.
    /// </summary>
    protected virtual void OnResourceAssemblyChanged( EventArgs e )
    {
      if( this.ResourceAssemblyChanged != null )
        this.ResourceAssemblyChanged( this, e );
    }

    /// <summary>
    /// With an assembly set, a WindowsXPTheme is built from its full name and the assembly itself;
    /// otherwise the cached WindowsXPBlue theme is used. If building or applying fails,
    /// WindowsXPBlue is applied so a theme is still in place, and the exception is passed on to the
    /// caller.
    /// </summary>
    private void UseResourceAssembly()
    {
      try
      {
        if( this.ResourceAssembly != null )
        {
          this.SetUserTheme( new WindowsXPTheme( this.ResourceAssembly.FullName, this.ResourceAssembly ) );
        }
        else
        {
          this.SetUserTheme( ThemeCache.WindowsXPBlue );
        }
      }
      catch( Exception ex )
      {
        this.SetUserTheme( ThemeCache.WindowsXPBlue );
        throw ex;
      }
    }

    #endregion // ResourceAssembly Property

    /// <summary>
    /// Exposes the protected Control.IsInputKey through IKeyboardHandling; IsInputChar below does
    /// the same.
    /// </summary>
    bool IKeyboardHandling.IsInputKey( Keys keyData )
    {
      return this.IsInputKey( keyData );
    }

    bool IKeyboardHandling.IsInputChar( char charCode )
    {
      return this.IsInputChar( charCode );
    }

    protected override void OnSystemColorsChanged( EventArgs e )
    {
      // This method can be called from a secondary thread if the theme is defined by a static 
      // property (which configures the colors of all the instances of all types that applies this theme) that is set from a secondary thread.
      // 
      // When the OnSystemColorChanged method is invoked on each control, the AdjustToSystemColors method is also called. This method modifies the color table
      // and will behave badly so if it is invoked from a secondary thread. 
      // The following lines perform a cross-thread call when necessary.
      if( this.InvokeRequired )
      {
        this.Invoke( new AdjustToSystemColorsHandler( this.AdjustToSystemColors ) );
      }
      else
      {
        this.AdjustToSystemColors();
      }

      // The base handler runs on the calling thread after the adjustment has finished.
      base.OnSystemColorsChanged( e );
    }

    /// <summary>
    /// Only adaptive themes react. The effective theme may be an ancestor's or the cached instance,
    /// so adjusting it changes the colours of every control that uses it; this control then
    /// restyles. Callers and subclasses must meet the strong-name identity demands declared on this
    /// method.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    [StrongNameIdentityPermission( SecurityAction.LinkDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" ),
    StrongNameIdentityPermission( SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2" )]
    public virtual void AdjustToSystemColors()
    {
      AdaptiveTheme theme = this.Theme as AdaptiveTheme;
      if( theme != null )
      {
        theme.AdjustToSystemColors();
        this.UpdateStyles();
      }
    }

    #region Private/Protected/Internal Members

    /// <summary>
    /// Signature used to marshal AdjustToSystemColors onto the UI thread through Invoke.
    /// </summary>
    private delegate void AdjustToSystemColorsHandler();
    /// <summary>
    /// Limits the copy constructor to properties described on ContainerControl and its bases.
    /// </summary>
    private static readonly Type ContainerControlType = typeof( ContainerControl );

    /// <summary>
    /// Creates the table on first access. Read-only paths use GetPropertyValue or
    /// IsPropertyDefined, so a lookup does not allocate one.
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

    /// <summary>
    /// Returns null when the table was never created; callers treat null as not set.
    /// </summary>
    protected object GetPropertyValue( object key )
    {
      if( m_properties == null )
        return null;

      return m_properties[ key ];
    }

    /// <summary>
    /// The table is dropped when its last entry is removed, and Properties recreates it on the next
    /// write.
    /// </summary>
    protected void RemovePropertyValue( object key )
    {
      if( m_properties == null )
        return;

      m_properties.Remove( key );

      if( m_properties.Count == 0 )
        m_properties = null;
    }

    /// <summary>
    /// Presence is tested by key through IndexOf, so an entry that exists counts as defined.
    /// </summary>
    protected bool IsPropertyDefined( object key )
    {
      if( m_properties == null )
        return false;

      return ( m_properties.IndexOf( key ) != -1 );
    }

    /// <summary>
    /// DynamicInvoke calls each handler in the combined delegate with this control and the
    /// arguments, through reflection.
    /// </summary>
    protected void RaiseEvent( object eventKey, EventArgs e )
    {
      Delegate eventDelegate = this.Events[ eventKey ];
      if( eventDelegate != null )
        eventDelegate.DynamicInvoke( new object[] { this, e } );
    }

    // Show/Hide no longer flags controls as dirty when visibility changes,
    // so we need to flag all controls as dirty if we encounter a visibility change.
    protected override void OnVisibleChanged( EventArgs e )
    {
      // Only becoming visible forces a restyle; hiding just passes through to the base.
      if( this.Visible )
        this.UpdateStyles();

      base.OnVisibleChanged( e );
    }

    // properties
    private LightHashtable m_properties;

    #endregion
  }
}
