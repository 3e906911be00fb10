using System;

namespace Xceed.Grid.Reporting.Design
{
  /// <summary>
  /// Whether the report designer shows a property to the end user.
  /// </summary>
  [AttributeUsage( AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = false )]
  public sealed class EndUserBrowsableAttribute : Attribute
  {
    private readonly bool m_browsable;

    public EndUserBrowsableAttribute( bool browsable )
    {
      m_browsable = browsable;
    }

    public bool Browsable
    {
      get
      {
        return m_browsable;
      }
    }
  }
}
