using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A pronestor JSON location. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "PronestorJsonLocation", Namespace = "" )]
  public class PronestorJsonLocation
    : PronstorJsonObjectBase
  {
    /// <summary>   Gets or sets the location identifier. </summary>
    /// <value> The identifier of the location. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the location. </summary>
    /// <value> The name of the location. </value>
    [DataMember( Name = "Name", Order = 2 )]
    public string Name
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the timezone indentifier of the location. </summary>
    /// <value> The timezone identifier of the location. </value>
    [DataMember( Name = "TimeZoneId", Order = 3 )]
    public string TimeZoneId
    {
      // Holds the zone id text as sent and does not convert it.
      get;
      set;
    }

    /// <summary>   Gets or sets the type of the service charge. </summary>
    /// <value> The type of the service charge. </value>
    [DataMember( Name = "ServiceChargeType", Order = 4 )]
    public int ServiceChargeType
    {
      // Kept as the raw int from the reply.
      get;
      set;
    }

    /// <summary>   
    ///   Gets or sets a value indicating whether the location is deleted.
    /// </summary>
    /// <value>   A value indicating whether the location is deleted . </value>
    [DataMember( Name = "IsDeleted", Order = 5 )]
    public bool IsDeleted
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Pronestor JSON location as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
