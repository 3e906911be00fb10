using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Contains information describing the response to a Winkas Json resources request. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResponseResources", Namespace = "" )]
  public class WinkasJsonResponseResources
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the Winkas resources. </summary>
    /// <value> The Winkas resources. </value>
    [DataMember( Name = "Resources", Order = 1 )]
    public List<WinkasJsonResource> Resources
    {
      // This derives from WinkasJsonObjectBase rather than WinkasJsonResponseBase, so this reply
      // exposes none of the error or status fields.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON response resources as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
