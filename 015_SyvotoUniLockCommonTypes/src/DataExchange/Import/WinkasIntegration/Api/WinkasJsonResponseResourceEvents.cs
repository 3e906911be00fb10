using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Contains information describing a response to a Winkas Json resource event request. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResponseResourceEvents", Namespace = "" )]
  public class WinkasJsonResponseResourceEvents
    : WinkasJsonResponseBase
  {
    /// <summary>   Gets or sets the Winkas resources. </summary>
    /// <value> The Winkas resources. </value>
    [DataMember( Name = "Resources", Order = 1 )]
    public List<WinkasJsonResourceEvent> Resources
    {
      // The list is null, not empty, when the reply has no "Resources" field.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON response resources events as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
