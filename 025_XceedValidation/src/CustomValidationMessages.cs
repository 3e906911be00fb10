/*
 * Holds validation error messages whose built-in fallback texts are all null, by overriding each
 * virtual Default property of ValidationMessages. Because the base getters fall back to these
 * overrides, an unset message reads as null rather than as the base text. Because the base setters
 * compare against them, any non-null string is stored, even one equal to a base default such as
 * "Date". ShouldSerialize then reports a message only when it holds a non-null value.
 */
namespace Xceed.Validation
{
  public class CustomValidationMessages : ValidationMessages
  {
    //******************************************************* CONSTRUCTOR

    public CustomValidationMessages()
    {
    }

    /// <summary>
    /// Passes every argument straight to the base constructor. A null argument is skipped there, so
    /// that message stays unset and reads as null.
    /// </summary>
    public CustomValidationMessages( string between, 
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
      : base( between, dataType, date, equalTo,
        greaterThan, greaterThanOrEqual, inSet, lessThan, lessThanOrEqual,
        notEqual, notInSet, number, regularExpression, requiredField, value)
    {
    }

    //******************************************************* PUBLIC METHODS

    public object Clone()
    {
      // Builds a new CustomValidationMessages from the current getter values. An unset message
      // comes back as null and is skipped again by the constructor, so the copy has the same set
      // of stored overrides.
      return new CustomValidationMessages(
        this.Between, this.DataType,
        this.Date, this.Equal,
        this.GreaterThan, this.GreaterThanOrEqual,
        this.InSet, this.LessThan, this.LessThanOrEqual,
        this.NotEqual, this.NotInSet,
        this.Number, this.RegularExpression,
        this.RequiredField, this.Value );
    }

    //******************************************************* BOUND PROPERTIES

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected override string DefaultDate
    {
      get
      {
        // Null here means the base setter's two checks (equal to the default, or null) both match
        // only null. A stored text is therefore removed only by assigning null or by calling
        // ResetDate.
        return null;
      }
    }

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected override string DefaultNumber
    {
      get
      {
        return null;
      }
    }

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected override string DefaultDataType
    {
      get
      {
        return null;
      }
    }

    [System.ComponentModel.Browsable( false )]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    protected override string DefaultRegularExpression
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Unlike the four overrides above, this one and the ones below carry no designer attributes.
    /// </summary>
    protected override string DefaultBetween
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultValue
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultGreaterThanOrEqual
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultLessThanOrEqual
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultGreaterThan
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultLessThan
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultEqual
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultNotEqual
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultNotInSet
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultInSet
    {
      get
      {
        return null;
      }
    }

    protected override string DefaultRequiredField
    {
      get
      {
        return null;
      }
    }
  }
}
