using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Contains information describing a Winkascalendarbooking and its booking owner(s). </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResourceCalendarbooking", Namespace = "" )]
  public class WinkasJsonResourceCalendarbooking
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the Winkas calendarbooking. </summary>
    /// <value> The Winkas calendarbooking. </value>
    [DataMember( Name = "ResourceCalendarbooking", Order = 1 )]
    public WinkasJsonCalendarbooking ResourceCalendarbooking
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the Winkascalendarbooking owner. </summary>
    /// <value> The Winkascalendarbooking owner. </value>
    [DataMember( Name = "BookingOwner", Order = 2 )]
    public WinkasJsonBookingOwner BookingOwner
    {
      // A booking can carry a single owner, an owner list, or both; either may be null if the
      // service omits it.
      get;
      set;
    }

    /// <summary>   Gets or sets the list of calendarbooking owners. </summary>
    /// <value> A List of owners of the calendarbookings. </value>
    [DataMember( Name = "BookingOwners", Order = 3 )]
    public List<WinkasJsonBookingOwner> BookingOwners
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON resource calendarbooking as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
