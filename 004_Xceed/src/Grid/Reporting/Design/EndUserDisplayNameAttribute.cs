using System;
using System.ComponentModel;

namespace Xceed.Grid.Reporting.Design
{
  /// <summary>
  /// The name under which a report property is shown to the end user in the report designer.
  /// </summary>
  [AttributeUsage( AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = false )]
  public sealed class EndUserDisplayNameAttribute : DisplayNameAttribute
  {
    public EndUserDisplayNameAttribute( string displayName )
      : base( displayName )
    {
    }
  }
}
