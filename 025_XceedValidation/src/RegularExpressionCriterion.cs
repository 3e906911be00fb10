/*
 * Validates text against a regular expression, keeping its own RequiredField flag because it
 * derives directly from ValidationCriterion rather than the data-type base. Evaluate turns null
 * into empty, optionally trims and applies the required rule, then builds a Regex,
 * case-insensitive when CaseSensitive is false, and treats a match anywhere in the value as
 * success. Failures use the RegularExpression message template.
 */
namespace Xceed.Validation
{
  using System;
  using System.ComponentModel;
  using System.Text.RegularExpressions;

  public class RegularExpressionCriterion : ValidationCriterion, ICloneable
  {
    private bool m_requiredField = false;
    /// <summary>
    /// An empty pattern makes CanEvaluate return false.
    /// </summary>
    private string m_regularExpression = String.Empty;

    public RegularExpressionCriterion()
      : base()
    {
    }

    public RegularExpressionCriterion( string criterionName, ValidationLevel level, string regularExpression, bool requiredField,
      bool caseSensitive, bool trim, CustomValidationMessages customMessages )
      : base( criterionName, level, caseSensitive, trim, customMessages )
    {
      m_requiredField = requiredField;
      m_regularExpression = regularExpression;
    }

    #region ICloneable
    //
    // ICloneable implementation
    //

    public override object Clone()
    {
      return new RegularExpressionCriterion( this.CriterionName, this.ValidationLevel, this.RegularExpression, this.RequiredField,
        this.CaseSensitive, this.Trim, this.CustomValidationMessages.Clone() as CustomValidationMessages );
    }
    #endregion

    #region Public Properties
    //
    // Public Properties
    //

    public string RegularExpression
    {
      get
      {
        return m_regularExpression;
      }
      set
      {
        m_regularExpression = value;
      }
    }

    [DefaultValue( false )]
    public bool RequiredField
    {
      get
      {
        return m_requiredField;
      }
      set
      {
        m_requiredField = value;
      }
    }
    #endregion

    #region Overriden Methods

    //
    // Overriden Methods
    //
    public override bool CanEvaluate( object componentToValidate )
    {
      // Only a non-empty pattern is needed; base.CanEvaluate is not consulted, and a null pattern
      // passes this test.
      return m_regularExpression != string.Empty;
    }

    public override bool Evaluate( ValidationProvider validationProvider, object componentToValidate, string valueToValidate, out string validationMessage )
    {
      // Success leaves the message empty; there is no base Evaluate call to supply one.
      validationMessage = String.Empty;

      bool result = true;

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

      // A new Regex is built on every call, and a null pattern becomes "", which matches any
      // input; an invalid pattern makes the constructor throw ArgumentException, which is not
      // caught here.
      Regex regularExpression = this.CaseSensitive ? new Regex( this.RegularExpression ?? "" ) : new Regex( this.RegularExpression ?? "", RegexOptions.IgnoreCase );
      // Match searches anywhere in the value, so "\d+" accepts "abc123"; a pattern needs ^ and $
      // to constrain the whole value.
      result = regularExpression.Match( valueToValidate ).Success;

      if( !result )
      {
        // Only %name% is replaced in the regular-expression message; custom text wins over the
        // provider default.
        validationMessage = this.CustomValidationMessages.RegularExpression != null ? this.CustomValidationMessages.RegularExpression :
          validationProvider.DefaultValidationMessages.RegularExpression;
        validationMessage = validationMessage.Replace( "%name%", this.CriterionName );
      }

      return result;
    }
    #endregion
  }
}
