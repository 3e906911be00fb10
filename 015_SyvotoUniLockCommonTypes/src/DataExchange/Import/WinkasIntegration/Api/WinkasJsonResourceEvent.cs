using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A WinkasJson resource event. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResourceEvent", Namespace = "" )]
  public class WinkasJsonResourceEvent
    : WinkasJsonResourceIdentification
  {
    /// <summary>   Gets or sets the Winkas resource calendarbookings. </summary>
    /// <value> The Winkas resource calendarbookings. </value>
    [DataMember( Name = "ResourceCalendarbookings", Order = 1 )]
    public List<WinkasJsonResourceCalendarbooking> ResourceCalendarbookings
    {
      // Inherits Id, SearchKey and Name from the identification class; the list is null when the
      // reply has no bookings.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON resource event as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
