using System;

namespace Xceed.Validation
{
  /// <summary>Type a value is read as before it is compared.</summary>
  public enum ValidationDataType
  {
    String,
    Int32,
    Int64,
    Double,
    Decimal,
    Date,
  }

  public enum CompareValueOperator
  {
    Equal,
    NotEqual,
    LessThan,
    GreaterThan,
    LessThanOrEqual,
    GreaterThanOrEqual,
  }

  public enum CompareListOperator
  {
    InSet,
    NotInSet,
  }

  /// <summary>
  /// When an expression is evaluated: only when the provider is asked to validate, or also
  /// automatically when the control being validated loses focus.
  /// </summary>
  public enum ValidationLevel
  {
    ManualOnly,
    AutomaticAndManual,
  }

  public enum FeatureID
  {
    Validation,
  }
}
