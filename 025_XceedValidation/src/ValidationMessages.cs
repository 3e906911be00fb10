/*
 * Holds the text of validation error messages, one string property per kind of check, and keeps
 * only the texts that differ from a built-in default. Each getter looks up a static key in a
 * lazily created LightHashtable and falls back to a virtual Default property when the key is
 * absent. Each setter drops the key on null or default text, so the table holds only overrides.
 * The ShouldSerialize and Reset pairs follow the ComponentModel naming pattern, so designers write
 * out only changed messages. The constructor and Clone go through these setters, and subclasses
 * change fallbacks by overriding the Default properties.
 */
using System;

using Xceed.Utils.Exceptions;
using Xceed.Utils.Collections;

namespace Xceed.Validation
{
  /// <summary>
  /// Nothing is copied into the table up front, so a new instance with no overrides allocates no
  /// table at all until a non-default message is set.
  /// </summary>
  public class ValidationMessages : ICloneable
  {
    //******************************************************* STATICS

    static private readonly object DateKey = new object();
    /// <summary>
    /// Each key is its own object instance, matched by reference, so no two messages can share a
    /// table entry and no string can be mistaken for a key.
    /// </summary>
    static private readonly object NumberKey = new object();
    static private readonly object DataTypeKey = new object();
    static private readonly object RegularExpressionKey = new object();
    static private readonly object BetweenKey = new object();
    static private readonly object ValueKey = new object();
    static private readonly object GreaterThanOrEqualKey = new object();
    static private readonly object LessThanOrEqualKey = new object();
    static private readonly object GreaterThanKey = new object();
    static private readonly object LessThanKey = new object();
    static private readonly object EqualKey = new object();
    static private readonly object NotEqualKey = new object();
    static private readonly object NotInSetKey = new object();
    static private readonly object InSetKey = new object();
    static private readonly object RequiredFieldKey = new object();

    //******************************************************* MEMBERS

    private LightHashtable m_properties;

    //******************************************************* CONSTRUCTOR

    public ValidationMessages()
    {
    }

    /// <summary>
    /// Arguments are named in alphabetical order, while the assignments below follow a different
    /// order. That order is harmless, since each setter touches only its own key.
    /// </summary>
    public ValidationMessages( string between, 
                               string dataType, 
                               string date,
                               string equalTo,
                               string greaterThan,
                               string greaterThanOrEqual,
                               string inSet,
                               string lessThan,
                               string lessThanOrEqual,
                               string notEqual,
                               string notInSet,
                               string number,
                               string regularExpression,
                               string requiredField,
                               string value )
    {
      // A null argument leaves the message unset so its getter keeps returning the default.
      // Passing the default text itself has the same effect, because the setter discards it.
      if( between != null )
        this.Between = between;

      if( dataType != null )
        this.DataType = dataType;

      if( date != null )
        this.Date = date;

      if( equalTo != null )
        this.Equal = equalTo;

      if( greaterThan != null )
        this.GreaterThan = greaterThan;

      if( greaterThanOrEqual != null )
        this.GreaterThanOrEqual = greaterThanOrEqual;

      if( lessThan != null )
        this.LessThan = lessThan;

      if( lessThanOrEqual != null )
        this.LessThanOrEqual = lessThanOrEqual;

      // InSet is assigned after LessThanOrEqual, not in its parameter position. Reordering these
      // blocks changes nothing, as the keys are independent.
      if( inSet != null )
        this.InSet = inSet;

      if( notEqual != null )
        this.NotEqual = notEqual;

      if( notInSet != null )
        this.NotInSet = notInSet;

      if( number != null )
        this.Number = number;

      if( regularExpression != null )
        this.RegularExpression = regularExpression;

      if( requiredField != null )
        this.RequiredField = requiredField;

      if( value != null )
        this.Value = value;
    }

    //******************************************************* PUBLIC METHODS

    public object Clone()
    {
      // Copies the effective values, defaults included, into a new instance. The constructor's
      // setters drop any value equal to the default again. So a message left at "Date" stays unset
      // in the copy, while a stored override such as "Due date" is stored there too.
      return new ValidationMessages( this.Between, 
                                     this.DataType, 
                                     this.Date, 
                                     this.Equal,
                                     this.GreaterThan,
                                     this.GreaterThanOrEqual,
                                     this.InSet,
                                     this.LessThan,
                                     this.LessThanOrEqual,
                                     this.NotEqual,
                                     this.NotInSet,
                                     this.Number,
                                     this.RegularExpression,
                                     this.RequiredField,
                                     this.Value );
    }

    //******************************************************* BOUND PROPERTIES

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected virtual string DefaultDate
    {
      // Read by the Date getter when no override is stored, and by the setter and
      // ShouldSerializeDate to decide what counts as an override. Subclasses may return a
      // different text or null.
      get
      {
        return "Date";
      }
    }

    /// <summary>
    /// Found by name by the designer serializer. With Date set to "Due date" this returns true, and
    /// after ResetDate it returns false because the getter yields the default again.
    /// </summary>
    private bool ShouldSerializeDate()
    {
      return ( this.Date != this.DefaultDate );
    }

    /// <summary>
    /// Assigning the default routes through the setter, which removes the key instead of storing
    /// the default text.
    /// </summary>
    public void ResetDate()
    {
      this.Date = this.DefaultDate;
    }

    /// <summary>
    /// Localizable makes designers place the value in resources, and NotifyParentProperty lets a
    /// property grid refresh the owning property when this one changes.
    /// </summary>
    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default validation error messages of the \"Date\" data type." )]
    public virtual string Date
    {
      get
      {
        // The stored entry is read with as string, so an entry that is not a string, placed
        // through the protected Properties dictionary, reads as null instead of throwing.
        if( this.IsPropertyDefined( DateKey ) )
          return this.GetPropertyValue( DateKey ) as string;

        // Reached when no override exists, including before the table has ever been created.
        return this.DefaultDate;
      }

      set
      {
        // String equality here compares text, not references. Setting "Date" removes any entry,
        // leaving the getter to return "Date". Setting null also removes it, so a null can never
        // be stored and the getter never returns null unless the default is null.
        if( ( value == this.DefaultDate ) || ( value == null ) )
        {
          this.RemovePropertyValue( DateKey );
          return;
        }

        // Going through Properties creates the table on the first stored override. The indexer
        // replaces any earlier value for the same key.
        this.Properties[ DateKey ] = value;
      }
    }

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected virtual string DefaultNumber
    {
      get
      {
        // Like the other defaults, this text is returned only while no override is stored.
        return "Number";
      }
    }

    private bool ShouldSerializeNumber()
    {
      // Compares the effective value with the default, so a stored override always serializes and
      // an unset message never does.
      return ( this.Number != this.DefaultNumber );
    }

    public void ResetNumber()
    {
      // Leaves the table unchanged when Number is already unset, since RemovePropertyValue does
      // nothing for a missing key.
      this.Number = this.DefaultNumber;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default validation error messages of the \"Number\" data type." )]
    public virtual string Number
    {
      get
      {
        // IsPropertyDefined is checked first so an absent key falls back to the default rather
        // than to the null that GetPropertyValue would give.
        if( this.IsPropertyDefined( NumberKey ) )
          return this.GetPropertyValue( NumberKey ) as string;

        return this.DefaultNumber;
      }

      set
      {
        // Same normalization as Date: null or the default text clears the entry, and anything else
        // is stored.
        if( ( value == this.DefaultNumber ) || ( value == null ) )
        {
          this.RemovePropertyValue( NumberKey );
          return;
        }

        this.Properties[ NumberKey ] = value;
      }
    }

    protected virtual string DefaultDataType
    {
      get
      {
        // The %datatype% token is kept as-is; nothing in this class replaces it.
        return "Should be of %datatype% type";
      }
    }

    private bool ShouldSerializeDataType()
    {
      // Designers call this by name to decide whether DataType is written out.
      return ( this.DataType != this.DefaultDataType );
    }

    public void ResetDataType()
    {
      this.DataType = this.DefaultDataType;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Data Type\" validation error messages." )]
    public virtual string DataType
    {
      get
      {
        if( this.IsPropertyDefined( DataTypeKey ) )
          return this.GetPropertyValue( DataTypeKey ) as string;

        return this.DefaultDataType;
      }

      set
      {
        // Clearing on the default keeps ShouldSerializeDataType false after a user types the
        // default text back in.
        if( ( value == this.DefaultDataType ) || ( value == null ) )
        {
          this.RemovePropertyValue( DataTypeKey );
          return;
        }

        this.Properties[ DataTypeKey ] = value;
      }
    }

    protected virtual string DefaultRegularExpression
    {
      get
      {
        // Carries a %name% token, left untouched by this class.
        return "Should follow %name% format";
      }
    }

    private bool ShouldSerializeRegularExpression()
    {
      return ( this.RegularExpression != this.DefaultRegularExpression );
    }

    public void ResetRegularExpression()
    {
      // Returns RegularExpression to its fallback by clearing the key through the setter.
      this.RegularExpression = this.DefaultRegularExpression;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Regular Expression\" validation error messages." )]
    public virtual string RegularExpression
    {
      get
      {
        if( this.IsPropertyDefined( RegularExpressionKey ) )
          return this.GetPropertyValue( RegularExpressionKey ) as string;

        return this.DefaultRegularExpression;
      }

      set
      {
        // Null or default text removes the entry; once the last entry goes, RemovePropertyValue
        // drops the table too.
        if( ( value == this.DefaultRegularExpression ) || ( value == null ) )
        {
          this.RemovePropertyValue( RegularExpressionKey );
          return;
        }

        this.Properties[ RegularExpressionKey ] = value;
      }
    }

    protected virtual string DefaultBetween
    {
      get
      {
        // Holds two tokens, %min% and %max%, which this class never fills in.
        return "be between %min% and %max%";
      }
    }

    private bool ShouldSerializeBetween()
    {
      return ( this.Between != this.DefaultBetween );
    }

    public void ResetBetween()
    {
      // Removes any stored Between text; the getter then yields the default again.
      this.Between = this.DefaultBetween;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Between\" validation error messages." )]
    public virtual string Between
    {
      get
      {
        if( this.IsPropertyDefined( BetweenKey ) )
          return this.GetPropertyValue( BetweenKey ) as string;

        return this.DefaultBetween;
      }

      set
      {
        // Any other text, including an empty string, differs from the default and is stored.
        if( ( value == this.DefaultBetween ) || ( value == null ) )
        {
          this.RemovePropertyValue( BetweenKey );
          return;
        }

        this.Properties[ BetweenKey ] = value;
      }
    }

    protected virtual string DefaultValue
    {
      get
      {
        // Unlike the comparison messages below, which start with a lowercase "be", this one starts
        // with "Should" and holds a %operator% token.
        return "Should %operator%";
      }
    }

    private bool ShouldSerializeValue()
    {
      return ( this.Value != this.DefaultValue );
    }

    public void ResetValue()
    {
      this.Value = this.DefaultValue;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default base validation error messages for any invalid value." )]
    public virtual string Value
    {
      get
      {
        if( this.IsPropertyDefined( ValueKey ) )
          return this.GetPropertyValue( ValueKey ) as string;

        return this.DefaultValue;
      }

      set
      {
        // An empty string is stored here as an override, because it is neither null nor the
        // default.
        if( ( value == this.DefaultValue ) || ( value == null ) )
        {
          this.RemovePropertyValue( ValueKey );
          return;
        }

        this.Properties[ ValueKey ] = value;
      }
    }

    protected virtual string DefaultGreaterThanOrEqual
    {
      get
      {
        // The %value% token stays in the returned text; substitution is outside this class.
        return "be greater than or equal to %value%";
      }
    }

    private bool ShouldSerializeGreaterThanOrEqual()
    {
      return ( this.GreaterThanOrEqual != this.DefaultGreaterThanOrEqual );
    }

    public void ResetGreaterThanOrEqual()
    {
      // Same reset path as the others: the setter treats the default as "no override".
      this.GreaterThanOrEqual = this.DefaultGreaterThanOrEqual;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Greater Than or Equal To\" validation error messages." )]
    public virtual string GreaterThanOrEqual
    {
      get
      {
        if( this.IsPropertyDefined( GreaterThanOrEqualKey ) )
          return this.GetPropertyValue( GreaterThanOrEqualKey ) as string;

        return this.DefaultGreaterThanOrEqual;
      }

      set
      {
        // Removes the entry for null or default text; otherwise stores the new string in place of
        // any previous one.
        if( ( value == this.DefaultGreaterThanOrEqual ) || ( value == null ) )
        {
          this.RemovePropertyValue( GreaterThanOrEqualKey );
          return;
        }

        this.Properties[ GreaterThanOrEqualKey ] = value;
      }
    }

    protected virtual string DefaultLessThanOrEqual
    {
      get
      {
        // Like GreaterThanOrEqual, this contains a %value% token left for outside code.
        return "be less than or equal to %value%";
      }
    }

    private bool ShouldSerializeLessThanOrEqual()
    {
      return ( this.LessThanOrEqual != this.DefaultLessThanOrEqual );
    }

    public void ResetLessThanOrEqual()
    {
      this.LessThanOrEqual = this.DefaultLessThanOrEqual;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Less Than or Equal To\" validation error messages." )]
    public virtual string LessThanOrEqual
    {
      get
      {
        // Falls back to DefaultLessThanOrEqual, which a subclass may override.
        if( this.IsPropertyDefined( LessThanOrEqualKey ) )
          return this.GetPropertyValue( LessThanOrEqualKey ) as string;

        return this.DefaultLessThanOrEqual;
      }

      set
      {
        if( ( value == this.DefaultLessThanOrEqual ) || ( value == null ) )
        {
          this.RemovePropertyValue( LessThanOrEqualKey );
          return;
        }

        this.Properties[ LessThanOrEqualKey ] = value;
      }
    }

    protected virtual string DefaultGreaterThan
    {
      get
      {
        // Returned whenever GreaterThan has no stored override.
        return "be greater than %value%";
      }
    }

    private bool ShouldSerializeGreaterThan()
    {
      return ( this.GreaterThan != this.DefaultGreaterThan );
    }

    public void ResetGreaterThan()
    {
      this.GreaterThan = this.DefaultGreaterThan;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Greater Than\" validation error messages." )]
    public virtual string GreaterThan
    {
      get
      {
        if( this.IsPropertyDefined( GreaterThanKey ) )
          return this.GetPropertyValue( GreaterThanKey ) as string;

        return this.DefaultGreaterThan;
      }

      set
      {
        // A subclass default changes this comparison too, so the same text may be stored in one
        // class and discarded in another.
        if( ( value == this.DefaultGreaterThan ) || ( value == null ) )
        {
          this.RemovePropertyValue( GreaterThanKey );
          return;
        }

        this.Properties[ GreaterThanKey ] = value;
      }
    }

    protected virtual string DefaultLessThan
    {
      get
      {
        // Default text with a %value% token, used until an override is stored.
        return "be less than %value%";
      }
    }

    private bool ShouldSerializeLessThan()
    {
      return ( this.LessThan != this.DefaultLessThan );
    }

    public void ResetLessThan()
    {
      this.LessThan = this.DefaultLessThan;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Less Than\" validation error messages." )]
    public virtual string LessThan
    {
      get
      {
        // Reads the override only when IsPropertyDefined finds the key.
        if( this.IsPropertyDefined( LessThanKey ) )
          return this.GetPropertyValue( LessThanKey ) as string;

        return this.DefaultLessThan;
      }

      set
      {
        if( ( value == this.DefaultLessThan ) || ( value == null ) )
        {
          this.RemovePropertyValue( LessThanKey );
          return;
        }

        this.Properties[ LessThanKey ] = value;
      }
    }

    protected virtual string DefaultEqual
    {
      get
      {
        // The property is named Equal, while the constructor parameter feeding it is equalTo.
        return "be equal to %value%";
      }
    }

    private bool ShouldSerializeEqual()
    {
      // True only while a text other than this default is stored.
      return ( this.Equal != this.DefaultEqual );
    }

    public void ResetEqual()
    {
      this.Equal = this.DefaultEqual;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Equal To\" validation error messages." )]
    public virtual string Equal
    {
      get
      {
        if( this.IsPropertyDefined( EqualKey ) )
          return this.GetPropertyValue( EqualKey ) as string;

        return this.DefaultEqual;
      }

      set
      {
        if( ( value == this.DefaultEqual ) || ( value == null ) )
        {
          this.RemovePropertyValue( EqualKey );
          return;
        }

        this.Properties[ EqualKey ] = value;
      }
    }

    protected virtual string DefaultNotEqual
    {
      get
      {
        // Used as the NotEqual fallback and as the value that clears an override.
        return "not be equal to %value%";
      }
    }

    private bool ShouldSerializeNotEqual()
    {
      return ( this.NotEqual != this.DefaultNotEqual );
    }

    public void ResetNotEqual()
    {
      this.NotEqual = this.DefaultNotEqual;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Not Equal To\" validation error messages." )]
    public virtual string NotEqual
    {
      get
      {
        if( this.IsPropertyDefined( NotEqualKey ) )
          return this.GetPropertyValue( NotEqualKey ) as string;

        return this.DefaultNotEqual;
      }

      set
      {
        if( ( value == this.DefaultNotEqual ) || ( value == null ) )
        {
          this.RemovePropertyValue( NotEqualKey );
          return;
        }

        this.Properties[ NotEqualKey ] = value;
      }
    }

    protected virtual string DefaultNotInSet
    {
      get
      {
        // The %name% token is left for outside code to replace.
        return "not be in %name% set";
      }
    }

    private bool ShouldSerializeNotInSet()
    {
      return ( this.NotInSet != this.DefaultNotInSet );
    }

    public void ResetNotInSet()
    {
      this.NotInSet = this.DefaultNotInSet;
    }

        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.Localizable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Default \"Not in Set of Values\" validation error messages.")]
    public virtual string NotInSet
    {
      get
      {
        // A missing table or missing key both lead to the default below.
        if( this.IsPropertyDefined( NotInSetKey ) )
          return this.GetPropertyValue( NotInSetKey ) as string;

        return this.DefaultNotInSet;
      }

      set
      {
        if( ( value == this.DefaultNotInSet ) || ( value == null ) )
        {
          this.RemovePropertyValue( NotInSetKey );
          return;
        }

        this.Properties[ NotInSetKey ] = value;
      }
    }

    protected virtual string DefaultInSet
    {
      get
      {
        // Default text for InSet; setting it back removes the stored entry.
        return "be in %name% set";
      }
    }

    private bool ShouldSerializeInSet()
    {
      return ( this.InSet != this.DefaultInSet );
    }

    public void ResetInSet()
    {
      this.InSet = this.DefaultInSet;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"In Set of Values\" validation error messages." )]
    public virtual string InSet
    {
      get
      {
        if( this.IsPropertyDefined( InSetKey ) )
          return this.GetPropertyValue( InSetKey ) as string;

        return this.DefaultInSet;
      }

      set
      {
        // Same rule as the other setters: only non-null, non-default text reaches the table.
        if( ( value == this.DefaultInSet ) || ( value == null ) )
        {
          this.RemovePropertyValue( InSetKey );
          return;
        }

        this.Properties[ InSetKey ] = value;
      }
    }

    protected virtual string DefaultRequiredField
    {
      get
      {
        // Unlike most defaults, this text has no placeholder token.
        return "Field is required";
      }
    }

    private bool ShouldSerializeRequiredField()
    {
      return ( this.RequiredField != this.DefaultRequiredField );
    }

    public void ResetRequiredField()
    {
      this.RequiredField = this.DefaultRequiredField;
    }

    [System.ComponentModel.NotifyParentProperty( true )]
    [System.ComponentModel.Localizable( true )]
    [System.ComponentModel.Category( "Appearance" )]
    [System.ComponentModel.Description( "Default \"Required Field\" validation error messages." )]
    public virtual string RequiredField
    {
      get
      {
        // Returns the stored override if present, else the RequiredField default.
        if( this.IsPropertyDefined( RequiredFieldKey ) )
          return this.GetPropertyValue( RequiredFieldKey ) as string;

        return this.DefaultRequiredField;
      }

      set
      {
        // Clears the override for null or default text, so ResetRequiredField and
        // ShouldSerializeRequiredField stay in step.
        if( ( value == this.DefaultRequiredField ) || ( value == null ) )
        {
          this.RemovePropertyValue( RequiredFieldKey );
          return;
        }

        this.Properties[ RequiredFieldKey ] = value;
      }
    }

    //******************************************************* PROTECTED PROPERTIES

    protected System.Collections.IDictionary Properties
    {
      // Creates the table on first access. Only writers should use this; the read helpers check
      // the field directly so lookups never allocate.
      get
      {
        if( this.m_properties == null )
          m_properties = new LightHashtable();

        return this.m_properties;
      }
    }

    //******************************************************* PROTECTED METHODS

    protected object GetPropertyValue( object key )
    {
      // Returns null when no table exists, which is also what an unset key yields here. So callers
      // use IsPropertyDefined to tell the two apart.
      if( this.m_properties == null )
        return null;

      return this.m_properties[ key ];
    }

    /// <summary>
    /// Missing table or missing key is a no-op, so it is safe to call for messages that were never
    /// set.
    /// </summary>
    protected void RemovePropertyValue( object key )
    {
      if( this.m_properties == null )
        return;

      this.m_properties.Remove( key );

      // Dropping the emptied table brings the instance back to its initial state.
      // IsPropertyDefined and GetPropertyValue then take their null-field shortcuts, and
      // Properties builds a fresh table on the next write.
      if( this.m_properties.Count == 0 )
        this.m_properties = null;
    }

    /// <summary>
    /// Returns false when there is no table, without creating one.
    /// </summary>
    protected bool IsPropertyDefined( object key )
    {
      if( this.m_properties == null )
        return false;

      // The key counts as present when IndexOf does not report -1.
      return ( this.m_properties.IndexOf( key ) != -1 );
    }
  }
}
