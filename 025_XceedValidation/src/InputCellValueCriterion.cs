/*
 * Validates a grid cell's text by comparing it with the value of another cell in the same row,
 * named by FieldName, using a CompareValueOperator and a ValidationDataType. Evaluate first runs
 * the base data-type check and normalizes the input (null becomes empty, optional trim), then
 * applies the required-field rule. It then walks by reflection from the component to its
 * ParentRow, the row's Cells collection, the string-indexed cell and finally that cell's editor
 * value or Value. Both strings are optionally upper-cased, parsed per DataType and compared inside
 * a try block. A failure fills the Value message template with the operator text, the other cell's
 * value and the criterion name.
 */
namespace Xceed.Validation
{
  using System;
  using System.Reflection;

  /// <summary>
  /// Every grid member it touches is reached by reflection with GetProperty by name, so the
  /// component must expose public ParentRow, Cells, a string indexer, CurrentEditor and Value
  /// members; an object of another shape fails at run time rather than at compile time.
  /// </summary>
  public class InputCellValueCriterion : DataTypeCriterion, ICloneable
  {
    //Private Fields
    private string m_fieldName = null;
    /// <summary>
    /// Equal is the operator in effect when none is supplied, for example after the parameterless
    /// constructor.
    /// </summary>
    private CompareValueOperator m_operator = CompareValueOperator.Equal;

    #region Constructors
    //
    // Constructors
    //
    public InputCellValueCriterion()
    {

    }

    /// <summary>
    /// All arguments except the operator and field name go to the DataTypeCriterion base
    /// constructor, which runs before the field name is checked here.
    /// </summary>
    public InputCellValueCriterion( string criterionName, ValidationLevel level, CompareValueOperator compareOperator, string fieldName, ValidationDataType dataType, bool requiredField,
      bool caseSensitive, bool trim, CustomValidationMessages customMessages )
      : base( criterionName, level, dataType, requiredField, caseSensitive, trim, customMessages )
    {
      m_operator = compareOperator;

      // Both null and "" are rejected with the same exception, so a criterion built with this
      // constructor always names a field.
      if( fieldName == null || fieldName == String.Empty )
      {
        throw new InvalidOperationException( "Cannot define an InputCellValueCriterion object using a null field name." );
      }

      m_fieldName = fieldName;
    }
    #endregion

    #region ICloneable
    //
    // ICloneable implementation
    //

    public override object Clone()
    {
      // The copy receives the same settings and a clone of CustomValidationMessages rather than
      // the same reference; because the constructor rejects a null name, cloning a criterion whose
      // FieldName was never set throws.
      return new InputCellValueCriterion( this.CriterionName, this.ValidationLevel, this.Operator, this.FieldName, this.DataType, this.RequiredField,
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
    public string FieldName
    {
      get
      {
        return m_fieldName;
      }
      set
      {
        // Same rule as the constructor: a null or empty name throws before the assignment, so the
        // previous name stays in place.
        if( value == null || value == String.Empty )
        {
          throw new InvalidOperationException( "Cannot define an InputCellValueCriterion object using a null field name." );
        }
        m_fieldName = value;
      }
    }
    #endregion

    #region Overriden Methods

    //
    // Overriden Methods
    //
    public override bool CanEvaluate( object componentToValidate )
    {
      // The non-empty FieldName test only matters after the parameterless constructor, since the
      // constructor and setter refuse empty names.
      return ( base.CanEvaluate( componentToValidate ) && this.FieldName != null && this.FieldName != String.Empty );
    }

    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      bool result = true;

      // The base check decides first: if it fails, its message is returned as is and none of the
      // cell lookup below runs.
      result = base.Evaluate( validationProvider, componentToValidate, valueToValidate, out validationMessage );
      if( !result )
        return false;

      // With no component there is no row to look in, so the value passes once the base check has
      // passed; this return comes before the required-field check, so an empty value with a null
      // component also passes.
      if( componentToValidate == null )
        return true;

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
        // The custom required-field text wins over the provider default, and only %name% is
        // substituted, e.g. a template "%name% is required" with CriterionName "Quantity" becomes
        // "Quantity is required".
        validationMessage = this.CustomValidationMessages.RequiredField != null ? this.CustomValidationMessages.RequiredField :
          validationProvider.DefaultValidationMessages.RequiredField;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
        return false;
      }

      // get the UIElementSite (actually XceedGridCell) fro the control being validated because it contains the ParentRow property to be used below
      PropertyInfo pi = ( componentToValidate ).GetType().GetProperty( "ParentRow" );
      // If the component's type has no public ParentRow property, pi is null and this call throws.
      object parentRow = pi.GetValue( componentToValidate, null );

      // These lookup failures surface as exceptions instead of a false result, because they happen
      // before the try block that turns comparison errors into a failed validation.
      if( parentRow == null )
      {
        throw new InvalidOperationException( "Cell is not in a row." );
      }

      // get the Cells object from the parentrow, and we must use reflection here because ValidationCriterion doesn't have a reference to the Xceed.Grid assembly for XceedRow
      pi = parentRow.GetType().GetProperty( "Cells" );
      object cells = pi.GetValue( parentRow, null );
      if( cells == null )
      {
        throw new InvalidOperationException( "No cells found on the parent row of cell to validate." );
      }

      //Get the type of Cells, find the index on the field desired for validation
      Type cellCollectionType = cells.GetType();
      // Only the indexer whose single parameter is a string is requested, so the cell is found by
      // field name, as in Cells["EndDate"]; an indexer taking an int does not match.
      PropertyInfo itemProperty = cellCollectionType.GetProperty( "Item", new Type[] { typeof( string ) } );

      // FieldName is passed as the indexer argument; what the collection returns for an unknown
      // name is up to its type, and a null result is handled just below.
      object targetCell = itemProperty.GetValue( cells, new object[] { FieldName } );

      if( targetCell == null )
      {
        throw new InvalidOperationException( "Could not find any cell with field name " + this.FieldName + " on the validation row." );
      }

      //After getting the cell with the specified field name, we try to get the value associated with it. The desired
      //value could either be in an editor or in the cell. If the cell has no current editor, we use the cell value;
      //otherwise, we use the current editor value's text value.
      Type cellType = targetCell.GetType();
      PropertyInfo propInfoEditor = cellType.GetProperty( "CurrentEditor" );
      object currentEditor = propInfoEditor.GetValue( targetCell, null );
      // Starting from empty means a null Value or a null editor value compares as "", which is not
      // caught by the required-field rule because that rule only looks at valueToValidate.
      string valueFromCell = String.Empty;

      // if editor is null, shoot for the Cell.Value property
      if( currentEditor == null )
      {
        PropertyInfo cellValuePropInfo = cellType.GetProperty( "Value" );
        object cellValue = cellValuePropInfo.GetValue( targetCell, null );
        if( cellValue != null )
          valueFromCell = cellValue.ToString();
      }
      else // otherwise retrieve the editor value
      {
        // GetControlValue is looked up on the ICellEditor interface the editor's type implements
        // and invoked with no arguments; its result is turned into text with ToString, just like
        // the cell value.
        MethodInfo method = currentEditor.GetType().GetInterface( "ICellEditor" ).GetMethod( "GetControlValue" );
        object cellValue = method.Invoke( currentEditor, null );

        if( cellValue != null )
          valueFromCell = cellValue.ToString();
      }

      //If the CaseSensitive property is false, convert both the value to validate and the value
      //from the other cell to upper case.
      if( !this.CaseSensitive )
      {
        // ToUpper uses the current culture and both sides get the same treatment, so for String
        // "abc" against "ABC" compares equal; digits are unaffected, so numeric comparisons give
        // the same result.
        valueToValidate = valueToValidate.ToUpper();
        valueFromCell = valueFromCell.ToUpper();
      }

      // Each Parse call can throw for text that does not fit the DataType; the catch below turns
      // that into a failed validation, e.g. Int32 with "12a" against "5" returns false rather than
      // throwing.
      try
      {
        // Each operator repeats the same six DataType cases; a DataType outside them leaves result
        // at the true returned by the base check, so the value passes.
        switch( this.Operator )
        {
          case CompareValueOperator.Equal:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // String == is an ordinal comparison of the possibly upper-cased texts, whereas
                // the ordering operators below use CompareTo, which compares by the current
                // culture.
                result = valueToValidate == valueFromCell;
                break;
              case ValidationDataType.Int32:
                // Int32.Parse accepts surrounding whitespace, so " 42" equals "42" even when Trim
                // is off; text beyond the Int32 range throws OverflowException and so fails
                // through the catch.
                result = Int32.Parse( valueToValidate ) == Int32.Parse( valueFromCell );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) == Int64.Parse( valueFromCell );
                break;
              case ValidationDataType.Date:
                // DateTime.Parse reads both texts with the current culture, so "1/2/2020" is read
                // differently under different regional settings.
                result = ( DateTime.Parse( valueToValidate ) == DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                // Double equality is exact after parsing, so "0.1" equals "0.10" but two texts
                // that parse to slightly different doubles do not.
                result = Double.Parse( valueToValidate ) == Double.Parse( valueFromCell );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) == Decimal.Parse( valueFromCell );
                break;
            }
            break;
          case CompareValueOperator.NotEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // NotEqual is the exact negation of the Equal case for every type, including the
                // ordinal string comparison.
                result = valueToValidate != valueFromCell;
                break;
              case ValidationDataType.Int32:
                result = !( Int32.Parse( valueToValidate ) == Int32.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Int64:
                result = !( Int64.Parse( valueToValidate ) == Int64.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) != DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                result = !( Double.Parse( valueToValidate ) == Double.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) != Decimal.Parse( valueFromCell );
                break;
            }
            break;
          case CompareValueOperator.LessThan:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // CompareTo's result is tested against -1 exactly, e.g. "APPLE" against "BANANA"
                // yields -1 and passes, while equal strings give 0 and fail.
                result = valueToValidate.CompareTo( valueFromCell ) == -1;
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) < Int32.Parse( valueFromCell );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) < Int64.Parse( valueFromCell );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) < DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) < Double.Parse( valueFromCell );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) < Decimal.Parse( valueFromCell );
                break;
            }
            break;
          case CompareValueOperator.GreaterThan:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // GreaterThan mirrors LessThan, requiring a CompareTo result of exactly 1.
                result = valueToValidate.CompareTo( valueFromCell ) == 1;
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) > Int32.Parse( valueFromCell );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) > Int64.Parse( valueFromCell );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) > DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) > Double.Parse( valueFromCell );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) > Decimal.Parse( valueFromCell );
                break;
            }
            break;
          case CompareValueOperator.LessThanOrEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // LessThanOrEqual accepts CompareTo results of -1 or 0, so identical texts pass;
                // CompareTo is called twice on the same pair.
                result = ( valueToValidate.CompareTo( valueFromCell ) == -1 || valueToValidate.CompareTo( valueFromCell ) == 0 );
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) <= Int32.Parse( valueFromCell );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) <= Int64.Parse( valueFromCell );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) <= DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) <= Double.Parse( valueFromCell );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) <= Decimal.Parse( valueFromCell );
                break;
            }
            break;
          case CompareValueOperator.GreaterThanOrEqual:
            switch( this.DataType )
            {
              case ValidationDataType.String:
                // GreaterThanOrEqual accepts CompareTo results of 1 or 0, so identical texts pass.
                result = ( valueToValidate.CompareTo( valueFromCell ) == 1 || valueToValidate.CompareTo( valueFromCell ) == 0 );
                break;
              case ValidationDataType.Int32:
                result = Int32.Parse( valueToValidate ) >= Int32.Parse( valueFromCell );
                break;
              case ValidationDataType.Int64:
                result = Int64.Parse( valueToValidate ) >= Int64.Parse( valueFromCell );
                break;
              case ValidationDataType.Date:
                result = ( DateTime.Parse( valueToValidate ) >= DateTime.Parse( valueFromCell ) );
                break;
              case ValidationDataType.Double:
                result = Double.Parse( valueToValidate ) >= Double.Parse( valueFromCell );
                break;
              case ValidationDataType.Decimal:
                result = Decimal.Parse( valueToValidate ) >= Decimal.Parse( valueFromCell );
                break;
            }
            break;
        }
      }
      //Catch any exception, fail.
      catch
      {
        // Any exception from the comparison block, including FormatException and OverflowException
        // from parsing, becomes false so that the failure message below is built.
        result = false;
      }

      if( !result )
      {
        // The Value template is chosen custom first, then provider default, and filled in three
        // steps: %operator% gets the operator text (chosen the same way), %value% the other cell's
        // text and %name% the criterion name.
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
        // valueFromCell is the possibly upper-cased text, so with CaseSensitive off the message
        // shows "ABC" for a cell holding "abc".
        validationMessage = validationMessage.Replace( "%value%", valueFromCell );
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
      }
      return result;
    }
    #endregion
  }
}
