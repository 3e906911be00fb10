using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A WinkasJson resource identification. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResourceIdentification", Namespace = "" )]
  public class WinkasJsonResourceIdentification
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the identifier of the door resource. </summary>
    /// <value> The identifier of the door resource. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      // The same identification shape is reused for resource locations, so Id can refer to either
      // a door resource or a location.
      get;
      set;
    }

    /// <summary>   Gets or sets the search key of the door resource. </summary>
    /// <value> The search key of the door resource. </value>
    [DataMember( Name = "SearchKey", Order = 2 )]
    public string SearchKey
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the door resource. </summary>
    /// <value> The name of the door resource. </value>
    [DataMember( Name = "Name", Order = 3 )]
    public string Name
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON resource identification as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
