/*
 * Validates a value by comparing it with the Text of another Windows Forms control, using a
 * CompareValueOperator and a ValidationDataType. Evaluate runs the base data-type check, turns
 * null into empty, optionally trims and enforces RequiredField, then reads the other control's
 * Text through TypeDescriptor. Both strings are optionally upper-cased, parsed according to
 * DataType and compared inside a try block that turns any exception into failure. A failure fills
 * the Value message template with the operator text, the control's text and the criterion name.
 * CanEvaluate needs an InputControl that differs from the component being validated.
 */
namespace Xceed.Validation
{
  using System;
  using System.Windows.Forms;
  using System.ComponentModel;

  /// <summary>
  /// Uses the same operator-by-type comparison table as InputCellValueCriterion; only the source of
  /// the second value differs.
  /// </summary>
  public class InputValueCriterion : DataTypeCriterion, ICloneable
  {
    //Private Fields
    private Control m_inputControl = null;
    /// <summary>
    /// Equal is the operator in effect when none is supplied, for example after the parameterless
    /// constructor.
    /// </summary>
    private CompareValueOperator m_operator = CompareValueOperator.Equal;

    #region Constructors
    //
    // Constructors
    //
    public InputValueCriterion()
    {

    }

    public InputValueCriterion( string criterionName, ValidationLevel level, CompareValueOperator compareOperator, Control inputControl, ValidationDataType dataType, bool requiredField,
      bool caseSensitive, bool trim, CustomValidationMessages customMessages )
      : base( criterionName, level, dataType, requiredField, caseSensitive, trim, customMessages )
    {
      m_operator = compareOperator;
      // The control is stored without a check; a null control makes CanEvaluate return false
      // rather than throwing here.
      m_inputControl = inputControl;
    }
    #endregion

    #region ICloneable
    //
    // ICloneable implementation
    //

    public override object Clone()
    {
      // The copy refers to the same InputControl instance, while it gets its own clone of the
      // custom messages.
      return new InputValueCriterion( this.CriterionName, this.ValidationLevel, this.Operator, this.InputControl, this.DataType, this.RequiredField,
        this.CaseSensitive, this.Trim, this.CustomValidationMessages.Clone() as CustomValidationMessages );
    }
    #endregion

    #region Public Properties

    //
    // Public Properties
    //
    public CompareValueOperator Operator
    {
      get
      {
        return m_operator;
      }
      set
      {
        m_operator = value;
      }
    }
    public Control InputControl
    {
      get
      {
        return m_inputControl;
      }
      set
      {
        m_inputControl = value;
      }
    }
    #endregion

    #region Overriden Methods

    //
    // Overriden Methods
    //
    public override bool CanEvaluate( object componentToValidate )
    {
      // A control is never compared with itself, e.g. a TextBox set as its own InputControl is not
      // evaluated.
      return ( base.CanEvaluate( componentToValidate ) && this.InputControl != null && this.InputControl != componentToValidate );
    }

    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      bool result = true;

      // A failed base check returns at once with the message it produced, before the other control
      // is read.
      result = base.Evaluate( validationProvider, componentToValidate, valueToValidate, out validationMessage );
      if( result == false )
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
        // Custom required-field text wins over the provider default, and only %name% is replaced.
        validationMessage = this.CustomValidationMessages.RequiredField != null ? this.CustomValidationMessages.RequiredField :
          validationProvider.DefaultValidationMessages.RequiredField;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      //Get the value from the input control.
      PropertyDescriptor prop = TypeDescriptor.GetProperties( this.InputControl )[ "Text" ];
      // The value comes from the Text property as exposed through the component model, cast to
      // string.
      string valueFromControl = (string)prop.GetValue( this.InputControl );

      //If the CaseSensitive property is false, convert both the value to validate
      //and the value from the other control to upper case.
      if( !this.CaseSensitive )
      {
        // ToUpper uses the current culture, and both sides are converted, so for String "Abc"
        // equals "ABC" when CaseSensitive is false.
        valueToValidate = valueToValidate.ToUpper();
        valueFromControl = valueFromControl.ToUpper();
      }

      // Parse calls for unsuitable text throw, and the catch below turns that into a failed
      // validation, e.g. Decimal with "1,2,3x" against "5" returns false.
      try
      {
        // A DataType outside the six listed cases leaves result at the true set by the base check,
        // so the value passes.
        switch( this.Operator )
        {
          case CompareValueOperator.Equal:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // String equality is ordinal after the optional upper-casing; the ordering
                // operators below use culture-aware CompareTo.
                result = valueToValidate == valueFromControl;
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) == Int32.Parse( valueFromControl );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) == Int64.Parse( valueFromControl );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) == DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) == Double.Parse( valueFromControl );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) == Decimal.Parse( valueFromControl );
                break;
            }
            break;
          case CompareValueOperator.NotEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                result = valueToValidate != valueFromControl;
                break;
              case ValidationDataType.Int32:
                // NotEqual negates the parsed equality, e.g. Int32 "7" against "07" parses to 7
                // both times, so the result is false.
                result = !( Int32.Parse( valueToValidate ) == Int32.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Int64:
                result = !( Int64.Parse( valueToValidate ) == Int64.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) != DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = !( Double.Parse( valueToValidate ) == Double.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) != Decimal.Parse( valueFromControl );
                break;
            }
            break;
          case CompareValueOperator.LessThan:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // Passes only when CompareTo returns exactly -1, e.g. "A" against "B".
                result = valueToValidate.CompareTo( valueFromControl ) == -1;
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) < Int32.Parse( valueFromControl );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) < Int64.Parse( valueFromControl );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) < DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) < Double.Parse( valueFromControl );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) < Decimal.Parse( valueFromControl );
                break;
            }
            break;
          case CompareValueOperator.GreaterThan:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // Passes only when CompareTo returns exactly 1, the mirror of LessThan.
                result = valueToValidate.CompareTo( valueFromControl ) == 1;
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) > Int32.Parse( valueFromControl );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) > Int64.Parse( valueFromControl );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) > DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) > Double.Parse( valueFromControl );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) > Decimal.Parse( valueFromControl );
                break;
            }
            break;
          case CompareValueOperator.LessThanOrEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // A CompareTo result of -1 or 0 passes, so equal texts pass.
                result = ( valueToValidate.CompareTo( valueFromControl ) == -1 || valueToValidate.CompareTo( valueFromControl ) == 0 );
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) <= Int32.Parse( valueFromControl );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) <= Int64.Parse( valueFromControl );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) <= DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) <= Double.Parse( valueFromControl );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) <= Decimal.Parse( valueFromControl );
                break;
            }
            break;
          case CompareValueOperator.GreaterThanOrEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // A CompareTo result of 1 or 0 passes, so equal texts pass.
                result = ( valueToValidate.CompareTo( valueFromControl ) == 1 || valueToValidate.CompareTo( valueFromControl ) == 0 );
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) >= Int32.Parse( valueFromControl );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) >= Int64.Parse( valueFromControl );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) >= DateTime.Parse( valueFromControl ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) >= Double.Parse( valueFromControl );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) >= Decimal.Parse( valueFromControl );
                break;
            }
            break;
        }
      }
      //Catch any exception, fail.
      catch
      {
        // Every exception from parsing or comparing becomes a plain false so the message below is
        // built.
        result = false;
      }

      if( !result )
      {
        // The Value template's %operator% is filled with the custom operator text when set,
        // otherwise the provider default; an operator outside the six cases leaves %operator%
        // unreplaced.
        validationMessage = this.CustomValidationMessages.Value != null ? this.CustomValidationMessages.Value :
          validationProvider.DefaultValidationMessages.Value;
        switch( this.Operator )
        {
          case CompareValueOperator.Equal:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.Equal != null ? this.CustomValidationMessages.Equal :
              validationProvider.DefaultValidationMessages.Equal );
            break;
          case CompareValueOperator.NotEqual:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.NotEqual != null ? this.CustomValidationMessages.NotEqual :
              validationProvider.DefaultValidationMessages.NotEqual );
            break;
          case CompareValueOperator.LessThan:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.LessThan != null ? this.CustomValidationMessages.LessThan :
              validationProvider.DefaultValidationMessages.LessThan );
            break;
          case CompareValueOperator.GreaterThan:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.GreaterThan != null ? this.CustomValidationMessages.GreaterThan :
              validationProvider.DefaultValidationMessages.GreaterThan );
            break;
          case CompareValueOperator.GreaterThanOrEqual:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.GreaterThanOrEqual != null ? this.CustomValidationMessages.GreaterThanOrEqual :
              validationProvider.DefaultValidationMessages.GreaterThanOrEqual );
            break;
          case CompareValueOperator.LessThanOrEqual:
            validationMessage = validationMessage.Replace( "%operator%", this.CustomValidationMessages.LessThanOrEqual != null ? this.CustomValidationMessages.LessThanOrEqual :
              validationProvider.DefaultValidationMessages.LessThanOrEqual );
            break;
        }
        // %value% shows the control's text as compared, upper-cased when CaseSensitive is false.
        validationMessage = validationMessage.Replace( "%value%", valueFromControl );
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
      }
      return result;
    }
    #endregion
  }
}
