using System;

namespace Xceed.Reporting.Paper.DesSer
{
  /// <summary>
  /// Ties a renderer property to the element properties that hold its expression and the schedule
  /// on which that expression is evaluated.
  /// </summary>
  [AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
  internal sealed class BindToElementExpressionAttribute : Attribute
  {
    private readonly string m_expressionPropertyName;
    private readonly string m_schedulePropertyName;

    public BindToElementExpressionAttribute( string expressionPropertyName, string schedulePropertyName )
    {
      m_expressionPropertyName = expressionPropertyName;
      m_schedulePropertyName = schedulePropertyName;
    }

    public string ExpressionPropertyName
    {
      get
      {
        return m_expressionPropertyName;
      }
    }

    public string SchedulePropertyName
    {
      get
      {
        return m_schedulePropertyName;
      }
    }
  }
}
