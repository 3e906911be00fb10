using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   The response containing information describing a Winkas resource. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResource", Namespace = "" )]
  public class WinkasJsonResource
    : WinkasJsonResourceIdentification
  {
    /// <summary>   Gets or sets the Winkas resource location. </summary>
    /// <value> The Winkas resource location. </value>
    [DataMember( Name = "ResourceLocation", Order = 1 )]
    public WinkasJsonResourceIdentification ResourceLocation
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the identifier of the location unique. </summary>
    /// <value> The identifier of the location unique. </value>
    [DataMember( Name = "LocationUnique", Order = 2 )]
    public int LocationUnique
    {
      // An int, so a missing "LocationUnique" field reads as 0.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON resource collection as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
