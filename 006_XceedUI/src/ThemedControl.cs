/*
 * The plain-control counterpart of ThemedContainerControl. It uses the same sparse style and theme
 * table, the same inheritance from the nearest IThemed ancestor, and the same theme switching
 * through UIStyle. It also holds the static helpers that both classes call. CopyControlProperties
 * and CloneControl copy designer-visible properties through TypeDescriptor, copy Text last, and
 * rebuild child controls by cloning each one, which recurses through the same code.
 * GetNextIThemedParent drives inheritance upward, while UpdateAmbientChildren carries a theme
 * change downward to descendants with no theme of their own, passing through controls that are not
 * themed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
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
  public class ThemedControl : System.Windows.Forms.Control, IThemed, IKeyboardHandling
  {
    /// <summary>
    /// Starts with no stored entries, so style and theme are inherited until set.
    /// </summary>
    public ThemedControl()
    {
      this.Initialize();
    }

    /// <summary>
    /// Copies properties described on Control and its bases, with Text assigned last. A new table
    /// is built from the template's entries so explicit style, theme and resource assembly carry
    /// over. CanSelect is declared on this class, so it is copied separately.
    /// </summary>
    protected ThemedControl( ThemedControl template )
    {
      this.Initialize();

      // this will effectively copy all of the public settable properties from the
      // template to this instance
      ThemedControl.CopyControlProperties( template, this, ThemedControl.ControlType, null, null );

      // copy the UIStyle
      if( template.m_properties != null )
      {
        m_properties = new LightHashtable( template.m_properties );
      }

      this.CanSelect = template.CanSelect;
    }

    /// <summary>
    /// Double buffering is the only style set here; it runs before any copying in the template
    /// constructor.
    /// </summary>
    private void Initialize()
    {
      // set control styles
      this.SetStyle( ControlStyles.DoubleBuffer, true );
    }

    /// <summary>
    /// The runtime type must have a public parameterless constructor. Descriptors of that runtime
    /// type are used, so properties a subclass adds are copied too. Every failure is wrapped in
    /// InvalidOperationException with the original as inner exception, including failures from the
    /// constructor, a property setter or a child clone.
    /// </summary>
    public static Control CloneControl( Control source )
    {
      if( source == null )
        throw new ArgumentNullException( "source" );

      try
      {
        Type controlType = source.GetType();
        Control newInstance = Activator.CreateInstance( controlType ) as Control;

        ThemedControl.CopyControlProperties( source, newInstance, controlType, null, null );

        return newInstance;
      }
      catch( Exception ex )
      {
        throw new InvalidOperationException( "An attempt was made to clone a control that cannot be cloned.", ex );
      }
    }

    /// <summary>
    /// For the whole copy, layout is suspended on the destination and BeginInit is called when it
    /// supports ISupportInitialize. Both are undone in the finally block even when a setter throws.
    /// Text is kept out of the reflective pass and assigned at the end. When the caller's list
    /// already names Text, Text is not copied at all.
    /// </summary>
    public static void CopyControlProperties( Control source, Control destination, Type type,
      string[] excludedPropertyNames, Control[] excludedControls )
    {
      bool blnTextCopied = false;

      destination.SuspendLayout();

      ISupportInitialize idestination = destination as ISupportInitialize;
      if( idestination != null )
        idestination.BeginInit();

      try
      {
        PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties( type );

        if( excludedPropertyNames == null )
          ThemedControl.CopyProperties( source, destination, controlProperties,
            new string[] { "Text" }, excludedControls );
        else if( Array.IndexOf( excludedPropertyNames, "Text" ) == -1 )
        {
          // The caller's list is copied behind a leading Text entry, e.g. { "Name" } becomes {
          // "Text", "Name" }, so the caller's array is left unchanged.
          int len = excludedPropertyNames.Length;
          string[] excludedNames = new string[ len + 1 ];
          excludedNames[ 0 ] = "Text";
          excludedPropertyNames.CopyTo( excludedNames, 1 );

          ThemedControl.CopyProperties( source, destination, controlProperties, excludedNames, excludedControls );
        }
        else
        {
          blnTextCopied = true;

          ThemedControl.CopyProperties( source, destination, controlProperties, excludedPropertyNames, excludedControls );
        }

        // Text might require the Control's Font to be set first, so copy it now.
        if( !blnTextCopied )
          destination.Text = source.Text;
      }
      finally
      {
        if( idestination != null )
          idestination.EndInit();

        // Layout resumes without forcing an immediate layout pass.
        destination.ResumeLayout( /* performLayout = */ false );
      }
    }

    /// <summary>
    /// Checks both arguments for null and wraps the copy in BeginInit and EndInit when supported.
    /// Unlike CopyControlProperties, it neither suspends layout nor excludes child controls. The
    /// Content branch below uses it for the recursive deep copy.
    /// </summary>
    public static void CopyProperties( object source, object destination, Type type, string[] excludedPropertyNames )
    {
      if( source == null )
        throw new ArgumentNullException( "source" );

      if( destination == null )
        throw new ArgumentNullException( "destination" );

      ISupportInitialize idestination = destination as ISupportInitialize;
      if( idestination != null )
        idestination.BeginInit();

      try
      {
        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( type );
        ThemedControl.CopyProperties( source, destination, properties, excludedPropertyNames, null );
      }
      finally
      {
        if( idestination != null )
          idestination.EndInit();
      }
    }

    /// <summary>
    /// Walks every descriptor. Hidden properties and excluded names are skipped. Content-visibility
    /// properties are copied into the instance the destination already holds. Other properties are
    /// set only when writable and when the source reports a non-default value. A control's Controls
    /// collection is held back and cloned after the loop.
    /// </summary>
    private static void CopyProperties( object source, object destination, PropertyDescriptorCollection properties, string[] excludedPropertyNames, Control[] excludedControls )
    {
      IList list1 = null;
      IList list2 = null;

      int length = properties.Count;
      for( int index1 = 0; index1 < length; index1++ )
      {
        PropertyDescriptor property = properties[ index1 ];

        // Skip all hidden properties  
        if( property.Attributes.Contains( DesignerSerializationVisibilityAttribute.Hidden ) )
          continue;

        // Names are compared with string equality, which is exact and case-sensitive.
        if( excludedPropertyNames != null )
        {
          string propertyName = property.Name;

          bool cancelSet = false;

          int excludedLength = excludedPropertyNames.Length;
          for( int index2 = 0; index2 < excludedLength; index2++ )
          {
            if( propertyName == excludedPropertyNames[ index2 ] )
            {
              cancelSet = true;
              break;
            }
          }

          if( cancelSet )
            continue;
        }

        // The source value is read before the branch because both paths need it.
        object sourceValue = property.GetValue( source );

        // collections
        if( property.Attributes.Contains( DesignerSerializationVisibilityAttribute.Content ) )
        {
          // we already have a collection defined on the destination object
          object destinationCollection = property.GetValue( destination );

          // Only remembered here. Children are added after every other property, such as Font, has
          // been set on the destination.
          if( ( source is Control ) && ( property.Name == "Controls" ) )
          {
            list1 = sourceValue as IList;
            list2 = destinationCollection as IList;
          }
          else // custom collection
          {
            // For list values, the same item objects are added to the destination's list; they are
            // not cloned. Other content values are copied property by property into the
            // destination's existing object, using the descriptors of the value's runtime type.
            IList sourceList = sourceValue as IList;
            if( sourceList != null )
            {
              // this assumes that the property is IList (whih is not verified)

              IList destinationList = destinationCollection as IList;
              foreach( object item in sourceList )
              {
                destinationList.Add( item );
              }
            }
            else
            {
              // deep copy something not an IList
              ThemedControl.CopyProperties( sourceValue, destinationCollection, sourceValue.GetType(), null );
            }
          }
        }
        // non-collections
        else
        {
          // Read-only plain properties are skipped. ShouldSerializeValue limits the copy to values
          // the source reports as changed, e.g. a BackColor left at its default is not copied.
          if( !property.IsReadOnly )
          {
            if( property.ShouldSerializeValue( source ) )
              property.SetValue( destination, sourceValue );
          }
        }
      }

      // Children are copied only when the source has any and the destination exposes its Controls
      // as an IList.
      if( list1 != null && list1.Count > 0 && list2 != null )
      {
        Control destinationControl = destination as Control;

        // The destination is laid out once before the cloned children are added.
        if( destinationControl != null )
          destinationControl.PerformLayout();

        foreach( object sourceItem in list1 )
        {
          // skip this control?
          bool cancelCopy = false;

          if( excludedControls != null )
          {
            int excludedLength = excludedControls.Length;
            for( int index2 = 0; index2 < excludedLength; index2++ )
            {
              // Exclusion is by reference, so only the exact child instances listed are skipped.
              if( sourceItem == excludedControls[ index2 ] )
              {
                cancelCopy = true;
                break;
              }
            }
          }

          if( !cancelCopy )
          {
            // try ICloneable first, fallback on CloneControl
            ICloneable cloneableItem = sourceItem as ICloneable;
            Control destinationControlCopy;

            // A Clone result is used only if it is a Control. Otherwise CloneControl builds a new
            // instance by reflection and recurses here for that child's own children. A failing
            // clone aborts the whole copy.
            if( cloneableItem != null )
              destinationControlCopy = cloneableItem.Clone() as Control;
            else
              destinationControlCopy = ThemedControl.CloneControl( sourceItem as Control );

            // Null clones are skipped silently, so the destination may end up with fewer children
            // than the source.
            if( destinationControlCopy != null )
              list2.Add( destinationControlCopy );
          }
        }
      }
    }

    #region CanSelect Property

    /// <summary>
    /// Designer reset hook that goes back to DefaultCanSelect, true unless overridden.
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
    /// CanSelect is serialized only when it differs from the default, e.g. false against true.
    /// </summary>
    private bool ShouldSerializeCanSelect()
    {
      return ( this.CanSelect != this.DefaultCanSelect );
    }

    /// <summary>
    /// Backed by the Selectable control style; there is no separate field.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [Description( "Indicates if the control can be selected." )]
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
        // A redundant assignment does not call UpdateStyles.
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
    /// Acts only when an explicit style is stored. It also drops the explicit theme so the theme
    /// becomes inherited again, then raises UIStyleChanged.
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

    [Description( "Indicates the appearance of the control/editor." )]
    [Category( "Appearance" )]
    public UIStyle UIStyle
    {
      get
      {
        // A stored value wins. Otherwise the nearest IThemed ancestor supplies the style, and
        // System is the fallback when there is none.
        object value = this.GetPropertyValue( StaticPropertyKeys.UIStyleKey );
        if( value != null )
          return (UIStyle)value;

        // Walk the hierarchy until we find an IThemed parent or 
        // run out of parents
        IThemed iThemed = ThemedControl.GetNextIThemedParent( this );
        if( iThemed != null )
          return iThemed.UIStyle;

        return UIStyle.System;
      }
      set
      {
        // Compared with the stored value only, so a value equal to an inherited style is still
        // stored explicitly.
        if( !value.Equals( this.GetPropertyValue( StaticPropertyKeys.UIStyleKey ) ) )
        {
          // The theme is applied first. When UseResourceAssembly throws, the style is not stored
          // and no event fires.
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
              // Values outside the four handled members are rejected before anything is stored.
              throw new InvalidOperationException( "The value of the UIStyle property was set to an unexpected value." );
          }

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
    /// Handlers are kept in the component's Events list under a shared key that RaiseEvent reads.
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
    /// Explicit stored theme first, then the nearest IThemed ancestor's theme, then the cached
    /// System theme. The property is read-only; it changes through UIStyle or ResourceAssembly.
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
    /// True when no explicit theme is stored, so the control follows its ancestors during
    /// UpdateAmbientChildren.
    /// </summary>
    internal bool IsThemeAmbient
    {
      get
      {
        return ( this.GetPropertyValue( StaticPropertyKeys.ThemeKey ) == null );
      }
    }

    /// <summary>
    /// Restyles this control, then descends into children that still inherit their theme.
    /// </summary>
    internal void UpdateSelfAndAmbientChildren()
    {
      this.UpdateStyles();

      ControlCollection controls = this.Controls;
      if( controls.Count > 0 )
        ThemedControl.UpdateAmbientChildren( controls );
    }

    /// <summary>
    /// Does nothing when no explicit theme is stored.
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
    /// A null theme resets to inherited. An equal theme returns early so the subtree is not
    /// restyled.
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
    /// Setting null removes the entry. The theme is rebuilt when the effective style is
    /// ResourceAssembly, and the change event fires unless the value equals the one already stored.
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

        // This reads the effective style, which may be inherited from an ancestor.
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
    /// Builds a WindowsXPTheme from the assembly's full name and the assembly, or uses
    /// WindowsXPBlue when none is set. On failure, WindowsXPBlue is applied before the exception is
    /// passed on to the caller.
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
    /// Makes the protected IsInputKey and IsInputChar reachable through IKeyboardHandling.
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

      base.OnSystemColorsChanged( e );
    }

    /// <summary>
    /// Only an adaptive theme is adjusted. It may be shared with ancestors or the cache, so the new
    /// colours reach every control that uses it. Callers and subclasses must meet the declared
    /// strong-name identity demands.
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
    /// Signature used by Invoke to run AdjustToSystemColors on the UI thread.
    /// </summary>
    private delegate void AdjustToSystemColorsHandler();
    /// <summary>
    /// Limits the template constructor to properties described on Control and its bases.
    /// </summary>
    private static readonly Type ControlType = typeof( Control );

    /// <summary>
    /// Creates the table on first access; read-only lookups go through GetPropertyValue instead.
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
    /// Returns null when no table exists, which callers treat as not set.
    /// </summary>
    protected object GetPropertyValue( object key )
    {
      if( m_properties == null )
        return null;

      return m_properties[ key ];
    }

    /// <summary>
    /// When the last entry goes, the table is dropped, and Properties recreates it on the next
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

    protected bool IsPropertyDefined( object key )
    {
      if( m_properties == null )
        return false;

      return ( m_properties.IndexOf( key ) != -1 );
    }

    /// <summary>
    /// Calls each handler in the combined delegate with this control and the arguments, through
    /// reflection.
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
      // Only becoming visible forces a restyle.
      if( this.Visible )
        this.UpdateStyles();

      base.OnVisibleChanged( e );
    }

    /// <summary>
    /// Starts at the parent, not at the control itself, and climbs until an ancestor implements
    /// IThemed. Ancestors that are not themed are passed over, and null comes back once the top is
    /// reached.
    /// </summary>
    internal static IThemed GetNextIThemedParent( Control control )
    {
      while( control != null )
      {
        control = control.Parent;

        IThemed iThemedControl = control as IThemed;

        if( iThemedControl != null )
          return iThemedControl;
      }

      return null;
    }

    /// <summary>
    /// For each child of the three themed kinds, a child with an inherited theme restyles itself
    /// and recurses into its own children. A child with an explicit theme is left alone along with
    /// its whole subtree, since its descendants inherit from it. Any other control is passed
    /// through: the walk descends into its children to find themed descendants.
    /// </summary>
    internal static void UpdateAmbientChildren( ControlCollection subControls )
    {
      // NOTE -- This walks the control hierarchy, which is costly,
      // but it only gets called if there are sub controls.

      foreach( Control control in subControls )
      {
        ThemedContainerControl themedContainerControl = control as ThemedContainerControl;
        if( themedContainerControl != null )
        {
          if( themedContainerControl.IsThemeAmbient )
            themedContainerControl.UpdateSelfAndAmbientChildren();

          continue;
        }

        ThemedControl themedControl = control as ThemedControl;
        if( themedControl != null )
        {
          if( themedControl.IsThemeAmbient )
            themedControl.UpdateSelfAndAmbientChildren();

          continue;
        }

        ThemedScrollableControl themedScrollableControl = control as ThemedScrollableControl;
        if( themedScrollableControl != null )
        {
          if ( themedScrollableControl.IsThemeAmbient )
            themedScrollableControl.UpdateSelfAndAmbientChildren();

          continue;
        }

        ControlCollection subControls2 = control.Controls;
        if( subControls2.Count > 0 )
          ThemedControl.UpdateAmbientChildren( subControls2 );
      }
    }

    // properties
    private LightHashtable m_properties;

    #endregion
  }
}
