/*
 * Abstract base for named criteria that keeps settings shared by all of them: criterion name,
 * trimming, case sensitivity and custom message texts. The defaults are trim on, case-insensitive
 * and an empty message set. Derived Evaluate methods read these settings directly.
 */
using System;
using System.ComponentModel;

namespace Xceed.Validation
{
  public abstract class ValidationCriterion : ValidationExpression, ICloneable
  {
    private string m_name = String.Empty;
    /// <summary>
    /// New criteria trim by default.
    /// </summary>
    private bool   m_trim = true;
    private bool   m_caseSensitive = false;
    private CustomValidationMessages m_validationMessageSettings = new CustomValidationMessages();

    public ValidationCriterion()
    {
    }

    public ValidationCriterion(string criterionName, ValidationLevel level,
      bool caseSensitive, bool trim,
      CustomValidationMessages customMessages)
      : base( level )
    {
      this.Trim = trim;
      this.CriterionName = criterionName;
      this.CaseSensitive = caseSensitive;
      // Assigning through the property means a null customMessages becomes an empty message set.
      this.CustomValidationMessages = customMessages;
    }

    public override bool CanEvaluate( object componentToValidate )
    {
      return true;
    }

    public string CriterionName
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    public bool Trim
    {
      get
      {
        return m_trim;
      }
      set
      {
        m_trim = value;
      }
    }

    public bool CaseSensitive
    {
      get
      {
        return m_caseSensitive;
      }
      set
      {
        m_caseSensitive = value;
      }
    }

    /// <summary>
    /// The designer serializes the message object's own properties instead of replacing the whole
    /// object.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    [TypeConverter("Xceed.Validation.Design.BlankExpandableObjectConverter,Xceed.Validation.v1.3.Design,Version=1.3.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6")]
    public CustomValidationMessages CustomValidationMessages
    {
      get
      {
        return m_validationMessageSettings;
      }
      set
      {
        // Replacing null with an empty set keeps the property non-null, so derived classes can
        // read its members and test them for null without checking the object first.
        if( value == null )
        {
          m_validationMessageSettings = new CustomValidationMessages();
          return;
        }
        m_validationMessageSettings = value;
      }
    }
  }
}
