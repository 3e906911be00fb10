/*
 * Checks that a text value is present when required and that it parses as the configured data
 * type. Null counts as empty, and the text is trimmed when Trim is set. An optional empty value
 * passes without a type check. Failure messages come from the custom messages, falling back to the
 * provider's defaults, with %datatype% and %name% filled in.
 */
using System;

namespace Xceed.Validation
{
  public class DataTypeCriterion : ValidationCriterion, ICloneable
  {
    private ValidationDataType m_dataType;
    private bool m_requiredField;

    public DataTypeCriterion()
    {
    }

    public DataTypeCriterion(string criterionName, ValidationLevel level,
      ValidationDataType dataType, bool requiredField,
      bool caseSensitive, bool trim,
      CustomValidationMessages customMessages)
      : base(criterionName, level, caseSensitive,
      trim, customMessages)
    {
      this.m_requiredField = requiredField;
      this.m_dataType = dataType;
    }

    /// <summary>
    /// The clone gets its own copy of the custom messages, so editing one criterion's messages does
    /// not change the other's.
    /// </summary>
    public override object Clone()
    {
      return new DataTypeCriterion(this.CriterionName, this.ValidationLevel,
        this.DataType, this.RequiredField, this.CaseSensitive,
        this.Trim,
        this.CustomValidationMessages.Clone() as CustomValidationMessages);
    }

    public ValidationDataType DataType
    {
      get
      {
        return this.m_dataType;
      }
      set
      {
        this.m_dataType = value;
      }
    }

    public bool RequiredField
    {
      get
      {
        return this.m_requiredField;
      }
      set
      {
        this.m_requiredField = value;
      }
    }

    /// <summary>
    /// Always true, so this criterion can evaluate any component; derived classes may narrow this.
    /// </summary>
    public override bool CanEvaluate( object componentToValidate )
    {
      return true;
    }

    /// <summary>
    /// On success validationMessage is String.Empty; on failure it carries the filled template.
    /// </summary>
    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      // By default, will be changed if needed
      validationMessage = String.Empty;

      // Null value equal String.Empty
      if (valueToValidate == null)
        valueToValidate = String.Empty;

      // Trim property case
      if( ( valueToValidate != null ) && this.Trim )
      {
        valueToValidate = valueToValidate.Trim();
      }

      // No evaluation can be made, that is our desired behavior
      if( ( this.RequiredField == false ) &&
        ( valueToValidate == String.Empty ) )
      {
        // An optional field left blank (or only spaces when trimming) passes without a type check.
        return true;
      }

      // Manage empty value
      if( ( this.RequiredField == true ) &&
        ( valueToValidate == String.Empty ) )
      {
        // The RequiredField template gets only its %name% placeholder filled.
        validationMessage = ( this.CustomValidationMessages.RequiredField != null ) ? this.CustomValidationMessages.RequiredField : validationProvider.DefaultValidationMessages.RequiredField;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      // Parse results are discarded; only a thrown exception matters. Parsing uses the current
      // culture, and for example Int32 rejects "12a" (format) and "3000000000" (overflow).
      try
      {
        // Validate corresponding data type
        switch( this.DataType )
        {
          case( ValidationDataType.Int32 ):
            {
              int.Parse( valueToValidate );
              break;
            }
          case( ValidationDataType.Int64 ):
            {
              long.Parse( valueToValidate );
              break;
            }
          case( ValidationDataType.Date ):
            {
              DateTime.Parse( valueToValidate );
              break;
            }
          case( ValidationDataType.Double ):
            {
              double.Parse( valueToValidate );
              break;
            }
          case( ValidationDataType.Decimal ):
            {
              decimal.Parse( valueToValidate );
              break;
            }
          case( ValidationDataType.String ):
            {
              // Any non-empty text is accepted as a string.
              break;
            }
        }
      }
      catch
      {
        // Every exception from the parse is reported as a data type error, whatever its cause.
        validationMessage = ( this.CustomValidationMessages.DataType != null ) ? this.CustomValidationMessages.DataType : validationProvider.DefaultValidationMessages.DataType;

        switch( this.DataType )
        {
          case( ValidationDataType.Int32 ):
          case( ValidationDataType.Int64 ):
          case( ValidationDataType.Double ):
          case( ValidationDataType.Decimal ):
            {
              // All four numeric types share the single Number text.
              validationMessage = validationMessage.Replace( "%datatype%", ( this.CustomValidationMessages.Number != null ) ? this.CustomValidationMessages.Number : validationProvider.DefaultValidationMessages.Number );
              break;
            }
          case( ValidationDataType.Date ):
            {
              validationMessage = validationMessage.Replace( "%datatype%", ( this.CustomValidationMessages.Date != null ) ? this.CustomValidationMessages.Date : validationProvider.DefaultValidationMessages.Date );
              break;
            }

          case( ValidationDataType.String ):
          default:
            {
              // This branch inserts fixed literal text instead of a configurable message.
              validationMessage = validationMessage.Replace( "%datatype%", "incorrect type" );
              break;
            }
        }
        // %datatype% is replaced before %name%.
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      // Ok
      return true;
    }
  }
}
