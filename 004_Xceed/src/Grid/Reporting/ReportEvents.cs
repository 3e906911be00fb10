using System;

namespace Xceed.Grid.Reporting
{
  public delegate void GenerateReportProgressionEventHandler( object sender, GenerateReportProgressionEventArgs e );

  /// <summary>
  /// How far the generation of a report has come: its stage and the number of the page (or row,
  /// for a report on one endless page) it reached. Setting Cancel stops the generation.
  /// </summary>
  public class GenerateReportProgressionEventArgs : EventArgs
  {
    public GenerateReportProgressionEventArgs( GenerateReportStatus status, int value, ProgressionValueType valueType )
    {
      m_status = status;
      m_value = value;
      m_valueType = valueType;
    }

    public GenerateReportStatus Status
    {
      get
      {
        return m_status;
      }
    }

    public int Value
    {
      get
      {
        return m_value;
      }
    }

    public ProgressionValueType ValueType
    {
      get
      {
        return m_valueType;
      }
    }

    public bool Cancel
    {
      get
      {
        return m_cancel;
      }
      set
      {
        m_cancel = value;
      }
    }

    private GenerateReportStatus m_status;
    private int m_value;
    private ProgressionValueType m_valueType;
    private bool m_cancel;
  }

  public delegate void QueryVariableTextEventHandler( object sender, QueryVariableTextEventArgs e );

  /// <summary>
  /// A variable of a header or footer text (its name and format, with the page number and page
  /// count) and the text it is replaced with, which handlers may change.
  /// </summary>
  public class QueryVariableTextEventArgs : EventArgs
  {
    public QueryVariableTextEventArgs( IFormatProvider formatProvider, string format, int pageNumber, int pageCount, string variableName, string variableText )
    {
      m_formatProvider = formatProvider;
      m_format = format;
      m_pageNumber = pageNumber;
      m_pageCount = pageCount;
      m_variableName = variableName;
      m_variableText = variableText;
    }

    public IFormatProvider FormatProvider
    {
      get
      {
        return m_formatProvider;
      }
    }

    public string Format
    {
      get
      {
        return m_format;
      }
    }

    public int PageNumber
    {
      get
      {
        return m_pageNumber;
      }
    }

    public int PageCount
    {
      get
      {
        return m_pageCount;
      }
    }

    public string VariableName
    {
      get
      {
        return m_variableName;
      }
    }

    public string VariableText
    {
      get
      {
        return m_variableText;
      }
      set
      {
        m_variableText = value;
      }
    }

    private IFormatProvider m_formatProvider;
    private string m_format;
    private int m_pageNumber;
    private int m_pageCount;
    private string m_variableName;
    private string m_variableText;
  }
}
