using System;
using System.ComponentModel;
using System.Collections;
using Xceed.Utils.Collections;

namespace Xceed.Validation
{
  /// <summary>
  /// Base for all validation rules. Hidden from the designer toolbox; a component only so a
  /// design-time site can carry its name.
  /// </summary>
  [DesignTimeVisible(false)]
  [ToolboxItem(false)]
  [TypeConverter("Xceed.Validation.Design.ValidationExpressionConverter,Xceed.Validation.v1.3.Design,Version=1.3.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6")]
  public abstract class ValidationExpression : IComponent, ICloneable
  {
    /// <summary>
    /// Private key object, so no other code can build an equal key for the site entry in the
    /// property table.
    /// </summary>
    private static readonly object SiteFieldKey = new object();

    /// <summary>
    /// Created on first write through Properties and set back to null when its last entry is
    /// removed, so an expression with no site holds no table.
    /// </summary>
    private LightHashtable m_properties = null;
    private string m_name = null;

    //method to decide if the current ValidationProvider can evaluate
    //this ValidationExpression
    public abstract bool CanEvaluate(object componentToValidate);
    //method to be called to evaluate the type
    public abstract bool Evaluate(ValidationProvider validationProvider,
      object componentToValidate, string valueToValidate,
      out string validationMessage);

    /// <summary>
    /// Each subclass builds its own copy, since only it knows its extra fields.
    /// </summary>
    public abstract object Clone();

    private ValidationLevel m_validationLevel = ValidationLevel.AutomaticAndManual;

    public ValidationExpression()
    {
    }

    public ValidationExpression( ValidationLevel level )
    {
      this.m_validationLevel = level;
    }

    [DefaultValue( ValidationLevel.AutomaticAndManual )]
    public ValidationLevel ValidationLevel
    {
      get
      {
        return this.m_validationLevel;
      }
      set
      {
        this.m_validationLevel = value;
      }
    }

    [DefaultValue( null )]
    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        this.m_name = value;
      }
    }

    #region Object Overrides

    /// <summary>
    /// Returns the site name, or null when the expression has never been sited.
    /// </summary>
    public override string ToString()
    {
      // Valid object name
      if( ( (IComponent)this ).Site != null )
        return ( (IComponent)this ).Site.Name;

      // No site, no name
      return null;
    }

    #endregion Object Overrides

    #region IComponent Members

    /// <summary>
    /// Handlers are dropped and the event is never raised, because Dispose frees nothing.
    /// </summary>
    public event EventHandler Disposed
    {
      add { }
      remove { }
    }

    ISite IComponent.Site
    {
      get
      {
        // Reads without creating the table, so asking for the site of an unsited expression
        // allocates nothing.
        return (ISite)this.GetPropertyValue( ValidationExpression.SiteFieldKey );
      }

      set
      {
        // Goes through Properties, which creates the table on the first set; setting null stores a
        // null entry and does not remove the key.
        Properties[ ValidationExpression.SiteFieldKey ] = value;
      }
    }

    void IDisposable.Dispose()
    {
    }

    #endregion

    /// <summary>
    /// Gets the list of properties for this component.
    /// </summary>
    protected IDictionary Properties
    {
      get
      {
        if( m_properties == null )
        {
          m_properties = new LightHashtable();
        }

        return m_properties;
      }
    }

    /// <summary>
    /// Returns the value of the provided property.
    /// </summary>
    /// <param name="key">The identifier of the component's property.</param>
    /// <returns></returns>
    protected object GetPropertyValue( object key )
    {
      // No table means no property was ever stored.
      if( m_properties == null )
        return null;

      return m_properties[ key ];
    }

    /// <summary>
    /// Removes the provided property from the component's properties List.
    /// </summary>
    /// <param name="key">The identifier of the component's property.</param>
    protected void RemovePropertyValue( object key )
    {
      if( m_properties == null )
        return;

      // When the table becomes empty it is dropped and the next write makes a new one.
      m_properties.Remove( key );

      // No properties remaining, release memory
      if( m_properties.Count == 0 )
        m_properties = null;
    }

    /// <summary>
    /// Checks if the component contains the specified property.
    /// </summary>
    /// <param name="key">The identifier of the component's property.</param>
    /// <returns></returns>
    protected bool IsPropertyDefined( object key )
    {
      if( m_properties == null )
        return false;

      // Checks that the key exists, so a key stored with a null value still counts as defined.
      return m_properties.IndexOf( key ) != -1;
    }
  }
}
