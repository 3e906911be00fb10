/*
 * Holds a fixed list of allowed or forbidden values and checks a text value against it. Evaluate
 * first runs the data-type check inherited from DataTypeCriterion, then trims and upper-cases the
 * text as configured. It then parses the text to DataType and compares it with each list entry
 * until one matches, and Operator turns that match into pass or fail. On failure it fills the
 * Value message template, replacing its %operator%, %value% and %name% placeholders from the
 * custom messages or the provider's defaults.
 */
using System;

namespace Xceed.Validation
{
  /// <summary>
  /// Implementation of a "Constant List" criterion
  /// The value must be in or not in a specific set specified by the object array parameter.
  /// </summary>
  public class ConstantListCriterion : DataTypeCriterion, ICloneable
  {
    /// <summary>
    /// A criterion built with the parameterless constructor uses NotInSet until Operator is set.
    /// </summary>
    private CompareListOperator m_operator = CompareListOperator.NotInSet;
    /// <summary>
    /// For non-string data types each entry must be boxed as that exact type (int, long, DateTime,
    /// double or decimal), because Evaluate unboxes it with a direct cast.
    /// </summary>
    private object[] m_constantList;

    #region Constructors

    public ConstantListCriterion()
    {
    }

    public ConstantListCriterion(string criterionName, ValidationLevel level,
      CompareListOperator compareOperator, object[] constantList,
      ValidationDataType dataType, bool requiredField,
      bool caseSensitive, bool trim,
      CustomValidationMessages customMessages)
      : base(criterionName, level, dataType, requiredField,
      caseSensitive, trim, customMessages)
    {
      this.m_operator = compareOperator;
      this.m_constantList = constantList;
    }

    #endregion

    /// <summary>
    /// Entries are copied one by one into a new array, so replacing an entry in the clone's list
    /// leaves this list unchanged. The custom messages are cloned as well.
    /// </summary>
    public override object Clone()
    {
      object[] constantListAsExistingObject = this.ConstantList;

      int nbelements = constantListAsExistingObject.Length;

      object[] constantListToCreate = new object[ nbelements ];

      for( int i = 0; i < nbelements; i++ )
        constantListToCreate[ i ] = constantListAsExistingObject[ i ];

      return new ConstantListCriterion( this.CriterionName,
        this.ValidationLevel, this.Operator,
        constantListToCreate, this.DataType, this.RequiredField,
        this.CaseSensitive, this.Trim,
        this.CustomValidationMessages.Clone() as CustomValidationMessages );
    }

    #region Public properties

    /// <summary>
    /// Gets or sets the comparison operator.
    /// </summary>
    public CompareListOperator Operator
    {
      get
      {
        return this.m_operator;
      }
      set
      {
        this.m_operator = value;
      }
    }

    /// <summary>
    /// Gets or sets an object array that represents the constant list .
    /// </summary>
    /// <value></value>
    public object[] ConstantList
    {
      get
      {
        return m_constantList;
      }
      set
      {
        m_constantList = value;
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Adds one rule to the base check: a criterion with no list cannot be evaluated.
    /// </summary>
    public override bool CanEvaluate( object componentToValidate )
    {
      Type type = componentToValidate.GetType();
      return ( base.CanEvaluate( componentToValidate )
        && ( this.ConstantList != null )
        );
    }

    /// <summary>
    /// Evaluates this criterion. Returns true if success.
    /// </summary>
    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      bool result = true;

      result = base.Evaluate( validationProvider, componentToValidate, valueToValidate, out validationMessage );
      // On failure the base's message is returned unchanged. On success the text parsed as
      // DataType, but the null-to-empty and trim steps below must run again, because the base
      // changed only its own copy of the string.
      if( result == false )
        return false;

      // Null value equal String.Empty
      if( valueToValidate == null )
        valueToValidate = String.Empty;

      // Trim property case
      if( this.Trim )
      {
        // Remove leading and trailing space
        valueToValidate = valueToValidate.Trim();
      }

      // No evaluation is made ( or needed ), that is our desired behavior
      if( ( this.RequiredField == false ) &&
        ( valueToValidate == String.Empty ) )
      {
        return true;
      }

      // Manage empty value
      if( ( this.RequiredField == true ) &&
        ( valueToValidate == String.Empty ) )
      {
        validationMessage = ( this.CustomValidationMessages.RequiredField != null ) ? this.CustomValidationMessages.RequiredField : validationProvider.DefaultValidationMessages.RequiredField;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      // Parse errors, casts of wrongly typed entries and ToString on a null entry all land in the
      // catch, which sets result to false for either operator.
      try
      {
        bool inSet = false;

        ValidationDataType type = this.DataType;
        switch( type )
        {
          // == For string, manage case sensitive
          case( ValidationDataType.String ):
            {
              if( this.CaseSensitive == false )
              {
                // Remove case problem by using upper case values (ex.: 'ABC' = 'abc' = 'Abc').
                valueToValidate = valueToValidate.ToUpper();
                // Both sides are upper-cased before comparing, and the loop stops at the first
                // match; for example "abc" against {"X", "ABC"} matches at i = 1.
                for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                {
                  // Entries go through ToString, so a boxed 5 in the list compares as the text
                  // "5".
                  string tmpValue = this.m_constantList[ i ].ToString();

                  // Remove case problem by using upper case values (ex.: 'ABC' = 'abc' = 'Abc').
                  inSet = ( tmpValue.ToUpper() == valueToValidate );
                }
              }
              else
              {
                for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                {
                  string tmpValue = this.m_constantList[ i ].ToString();
                  // String == is ordinal, so "abc" does not match "ABC" here.
                  inSet = ( tmpValue == valueToValidate );
                }
              }
              break;
            }
          case( ValidationDataType.Int32 ):
            {
              // For example "7" against {3, 7} parses to 7, fails at i = 0 and matches at i = 1.
              // An entry boxed as a long makes the (int) cast throw.
              for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                inSet = ( int.Parse( valueToValidate ) == ( (int)( m_constantList[ i ] ) ) );
              break;
            }
          case( ValidationDataType.Int64 ):
            {
              for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                inSet = ( long.Parse( valueToValidate ) == ( (long)( m_constantList[ i ] ) ) );
              break;
            }
          case( ValidationDataType.Date ):
            {
              // DateTime equality includes the time of day, so a list entry with a nonzero time
              // never equals date-only input, which parses to midnight.
              for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                inSet = ( DateTime.Parse( valueToValidate ) == ( (DateTime)( m_constantList[ i ] ) ) );
              break;
            }
          case( ValidationDataType.Double ):
            {
              for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                inSet = ( double.Parse( valueToValidate ) == ( (double)( m_constantList[ i ] ) ) );
              break;
            }
          case( ValidationDataType.Decimal ):
            {
              for( int i = 0; i < this.ConstantList.Length && inSet == false; i++ )
                inSet = ( decimal.Parse( valueToValidate ) == ( (decimal)( m_constantList[ i ] ) ) );
              break;
            }
        }


        // With an empty list inSet stays false, so InSet always fails and NotInSet always passes.
        CompareListOperator compareOperator = this.Operator;
        switch( compareOperator )
        {
          case( CompareListOperator.InSet ):
            {
              result = inSet;
              break;
            }
          case( CompareListOperator.NotInSet ):
            {
              result = !inSet;
              break;
            }
        }
      }
      catch
      {
        result = false;
      }

      if( result == false )
      {
        // The Value template is the base text, and its placeholders are replaced in the steps
        // below.
        validationMessage = ( this.CustomValidationMessages.Value != null ) ? this.CustomValidationMessages.Value : validationProvider.DefaultValidationMessages.Value;

        switch( this.Operator )
        {
          case( CompareListOperator.InSet ):
            {
              validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.InSet != null ) ? this.CustomValidationMessages.InSet : validationProvider.DefaultValidationMessages.InSet );
              break;
            }
          case( CompareListOperator.NotInSet ):
            {
              validationMessage = validationMessage.Replace( "%operator%", ( this.CustomValidationMessages.NotInSet != null ) ? this.CustomValidationMessages.NotInSet : validationProvider.DefaultValidationMessages.NotInSet );
              break;
            }
        }

        // The list is inserted only when the template asks for it and the list has entries;
        // otherwise a %value% placeholder stays in the message.
        if( ( validationMessage.IndexOf( "%value%" ) >= 0 ) && ( this.ConstantList.Length > 0 ) )
        {
          string tmp = String.Empty;

          int length = this.ConstantList.Length;

          // Manage date separately since ToString() of DateTime can yield
          // different result than expected according to the culture used on the client.
          // ex. : french 02/20/2004 is invalid where as it is english.
          ValidationDataType type = this.DataType;
          // DateTime entries use the culture's short date pattern "d" so the message matches how
          // the user types dates. Entries of other types fall back to ToString.
          if( type == ValidationDataType.Date )
          {
            for( int i = 0; i < length; i++ )
            {
              if( i == length - 1 )
                tmp += ( m_constantList[ i ] is DateTime ) ? ( (DateTime)m_constantList[ i ] ).ToString( "d" ) : m_constantList[ i ].ToString();
              else
                tmp += ( ( m_constantList[ i ] is DateTime ) ? ( (DateTime)m_constantList[ i ] ).ToString( "d" ) : m_constantList[ i ].ToString() ) + ", ";
            }
          }
          else
          {
            // Entries are joined with ", " and no trailing separator, so {1, 2, 3} becomes "1, 2,
            // 3".
            for( int i = 0; i < length; i++ )
            {
              if( i == length - 1 )
                tmp += m_constantList[ i ].ToString();
              else
                tmp += m_constantList[ i ].ToString() + ", ";
            }
          }
          validationMessage = validationMessage.Replace( "%value%", tmp );
        }
        // The name is replaced last, after %operator% and %value% have been filled in.
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
      }

      return result;
    }

    #endregion // Public methods
  }
}
