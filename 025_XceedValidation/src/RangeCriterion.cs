/*
 * Checks that a value lies between Min and Max, inclusive at both ends, for a chosen data type.
 * CanEvaluate accepts the bounds only if, for String, both are non-empty strings, or, for the
 * other types, both convert to the type the provider maps DataType to. Evaluate then runs the base
 * check, the empty and required rules and the comparison, and on failure fills the Value template
 * with the Between text and both bounds.
 */
namespace Xceed.Validation
{
  using System;

  public class RangeCriterion : DataTypeCriterion, ICloneable
  {
    //Private Fields
    private object m_min = string.Empty;
    private object m_max = string.Empty;

    #region Constructors
    //
    // Constructors
    //

    public RangeCriterion() : base()
    {
    }

    public RangeCriterion( string criterionName, ValidationLevel level, object min, object max, ValidationDataType dataType, bool requiredField,
      bool caseSensitive, bool trim, CustomValidationMessages customMessages )
      : base( criterionName, level, dataType, requiredField, caseSensitive, trim, customMessages )
    {
      // Bounds are kept as plain objects, so numbers, DateTime values or strings are all accepted
      // here; CanEvaluate decides whether they fit DataType.
      m_min = min;
      m_max = max;
    }
    #endregion

    #region ICloneable
    //
    // ICloneable implementation
    //
    public override object Clone()
    {
      // The copy refers to the same Min and Max objects, with the custom messages cloned.
      return new RangeCriterion( this.CriterionName, this.ValidationLevel, this.Min, this.Max, this.DataType, this.RequiredField,
        this.CaseSensitive, this.Trim, this.CustomValidationMessages.Clone() as CustomValidationMessages );
    }
    #endregion

    #region Public Properties

    //
    // Public Properties
    //
    public object Min
    {
      get
      {
        return m_min;
      }
      set
      {
        m_min = value;
      }
    }

    public object Max
    {
      get
      {
        return m_max;
      }
      set
      {
        m_max = value;
      }
    }
    #endregion

    #region Overriden Methods

    //
    // Overriden Methods
    //

    public override bool CanEvaluate( object componentToValidate )
    {
      object max = this.Max;
      object min = this.Min;

      if( min == null || max == null )
        return false;

      // ValidationProvider.GetTypeFromValidationDataType maps DataType to the .NET type that the
      // bounds are checked against.
      Type result = ValidationProvider.GetTypeFromValidationDataType( this.DataType );
      if( result == typeof( string ) )
      {
        if( max.GetType() != typeof( string ) || min.GetType() != typeof( string ) )
          return false;
        if( (string)max == string.Empty || (string)min == string.Empty )
          return false;
      }
      else
      {
        try
        {
          // Only whether the conversion succeeds matters; the results are discarded and Evaluate
          // converts again, e.g. "10" and "20" pass for Int32 while "ten" fails.
          Convert.ChangeType( min, result );
          Convert.ChangeType( max, result );
        }
        catch( Exception )
        {
          return false;
        }
      }

      // The base condition is checked last, after the bounds are known to be usable.
      return base.CanEvaluate( componentToValidate );
    }

    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      bool result = true;

      result = base.Evaluate( validationProvider, componentToValidate, valueToValidate, out validationMessage );
      if( !result )
        return false;

      //If value to validate is null, convert it to empty string.
      if( valueToValidate == null )
        valueToValidate = String.Empty;

      // If trim, trim it and do not take into account.
      if( this.Trim )
        valueToValidate = valueToValidate.Trim();

      //If RequiredField is false and value to validate is empty, validation succeeds.
      if( !this.RequiredField && valueToValidate == string.Empty )
        return true;

      // If RequiredField, then value is required
      if( this.RequiredField && valueToValidate == string.Empty )
      {
        validationMessage = this.CustomValidationMessages.RequiredField != null ? this.CustomValidationMessages.RequiredField :
          validationProvider.DefaultValidationMessages.RequiredField;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      // Get Max and Min
      object minValue = this.Min;
      object maxValue = this.Max;
      // These strings are used for the String comparison and for the message; for dates they are
      // replaced below by short-date text.
      string minValueString = minValue.ToString();
      string maxValueString = maxValue.ToString();

      //If the case sensitive property is false, convert everything to upper case.
      if( !this.CaseSensitive )
      {
        valueToValidate = valueToValidate.ToUpper();
        minValueString = minValueString.ToUpper();
        maxValueString = maxValueString.ToUpper();
      }

      // Parse failures are not caught in this method; a DataType outside the six cases leaves
      // result true.
      switch( this.DataType )
      {
        case ValidationDataType.String:
          // Inclusive at both ends: CompareTo must return 1 or 0 against the minimum and -1 or 0
          // against the maximum, e.g. "M" between "A" and "Z" passes.
          result = ( valueToValidate.CompareTo( minValueString ) == 1 || valueToValidate.CompareTo( minValueString ) == 0 ) &&
            ( valueToValidate.CompareTo( maxValueString ) == -1 || valueToValidate.CompareTo( maxValueString ) == 0 );
          break;
        case ValidationDataType.Int32:
          // With min 1 and max 10, "10" passes and "11" fails because both comparisons are
          // inclusive.
          result = ( Int32.Parse( valueToValidate ) >= Convert.ToInt32( minValue ) && Int32.Parse( valueToValidate ) <= Convert.ToInt32( maxValue ) );
          break;
        case ValidationDataType.Int64:
          result = ( Int64.Parse( valueToValidate ) >= Convert.ToInt64( minValue ) && Int64.Parse( valueToValidate ) <= Convert.ToInt64( maxValue ) );
          break;
        case ValidationDataType.Date:
          // Date bounds are converted the same way CanEvaluate checks them, so DateTime values and
          // date strings are both accepted.
          DateTime max = Convert.ToDateTime( maxValue );
          DateTime min = Convert.ToDateTime( minValue );
          // The "d" format gives the short date pattern, so the message shows the bounds as dates
          // rather than full date-time text.
          maxValueString = max.ToString( "d" );
          minValueString = min.ToString( "d" );
          result = ( DateTime.Parse( valueToValidate ) >= min && DateTime.Parse( valueToValidate ) <= max );
          break;
        case ValidationDataType.Double:
          result = ( Double.Parse( valueToValidate ) >= Convert.ToDouble( minValue ) && Double.Parse( valueToValidate ) <= Convert.ToDouble( maxValue ) );
          break;
        case ValidationDataType.Decimal:
          result = ( Decimal.Parse( valueToValidate ) >= Convert.ToDecimal( minValue ) && Decimal.Parse( valueToValidate ) <= Convert.ToDecimal( maxValue ) );
          break;
      }

      if( !result )
      {
        validationMessage = this.CustomValidationMessages.Value != null ? this.CustomValidationMessages.Value :
          validationProvider.DefaultValidationMessages.Value;
        // %value% gets both bounds joined by ", ", while %min% and %max% get each one, so a
        // template may use either form.
        validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.Between != null ? this.CustomValidationMessages.Between :
          validationProvider.DefaultValidationMessages.Between );
        validationMessage = validationMessage.Replace( "%value%", minValueString + ", " + maxValueString );
        validationMessage = validationMessage.Replace( "%min%", minValueString );
        validationMessage = validationMessage.Replace( "%max%", maxValueString );
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
      }
      return result;
    }
    #endregion
  }
}
