/*
 * Declares data contracts for resource and resource-event responses, the status fields shared by
 * responses, and a booking-owner notification that only formats text. The resource types build on
 * WinkasJsonResourceIdentification, so Id, SearchKey and Name appear in resources, in their
 * locations and in resource events alike. Every JSON contract type here descends from
 * WinkasJsonObjectBase, and each implements AsObject by returning itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api
{
#region Response
/// <summary>
/// A plain list of resources. It derives from WinkasJsonObjectBase, not WinkasJsonResponseBase, so
/// it carries none of the status or error fields.
/// </summary>
[DataContract(Name="WinkasJsonResponseResources", Namespace = "")]
public class WinkasJsonResponseResources : WinkasJsonObjectBase
{
    [DataMember(Name="Resources",Order = 1)]
    public List<WinkasJsonResource> Resources { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A derived data contract writes its base members first, so a resource serializes as Id, SearchKey
/// and Name, then ResourceLocation and LocationUnique. Order = 1 here restarts the count within
/// this class and does not clash with the base Id.
/// </summary>
[DataContract(Name="WinkasJsonResource", Namespace = "")]
public class WinkasJsonResource : WinkasJsonResourceIdentification
{
    [DataMember(Name="ResourceLocation",Order = 1)]
    public WinkasJsonResourceIdentification ResourceLocation { get; set; }

    [DataMember(Name="LocationUnique",Order = 2)]
    public int LocationUnique { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

[DataContract(Name="WinkasJsonResourceIdentification", Namespace = "")]
public class WinkasJsonResourceIdentification : WinkasJsonObjectBase
{
    [DataMember(Name = "Id", Order = 1)]
    public int Id { get; set; }

    [DataMember(Name = "SearchKey", Order = 2)]
    public string SearchKey { get; set; }

    [DataMember(Name = "Name", Order = 3)]
    public string Name { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// Unlike the plain resource list, this response carries the shared status fields from
/// WinkasJsonResponseBase alongside its list of events.
/// </summary>
[DataContract(Name="WinkasJsonResponseResourceEvents", Namespace = "")]
public class WinkasJsonResponseResourceEvents : WinkasJsonResponseBase
{
    [DataMember(Name="Resources",Order = 1)]
    public List<WinkasJsonResourceEvent> Resources { get; set; }

    public override object AsObject()
    {
        return this;
    }
}
[DataContract(Name="WinkasJsonResourceEvent", Namespace = "")]
public class WinkasJsonResourceEvent : WinkasJsonResourceIdentification
{
    [DataMember(Name="ResourceCalendarbookings",Order = 1)]
    public List<WinkasJsonResourceCalendarbooking> ResourceCalendarbookings { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// Holds both a single BookingOwner and a BookingOwners list. Each is filled independently from the
/// input, and nothing here keeps them consistent.
/// </summary>
[DataContract(Name="WinkasJsonResourceCalendarbooking", Namespace = "")]
public class WinkasJsonResourceCalendarbooking : WinkasJsonObjectBase
{
    [DataMember(Name="ResourceCalendarbooking",Order = 1)]
    public WinkasJsonCalendarbooking ResourceCalendarbooking { get; set; }

    [DataMember(Name="BookingOwner",Order = 2)]
    public WinkasJsonBookingOwner BookingOwner { get; set; }

    [DataMember(Name="BookingOwners",Order = 3)]
    public List<WinkasJsonBookingOwner> BookingOwners { get; set; }

    public override object AsObject()
    {
        return this;
    }
}
#endregion

#region abstracts
/// <summary>
/// Wire names differ from property names in casing: WinkasStatus, WinkasStatusString and
/// WinkasMessage map to WinKasStatus, WinKasStatusString and WinKasMessage. Renaming a property
/// keeps its key, but editing Name changes it.
/// </summary>
public abstract class WinkasJsonResponseBase : WinkasJsonObjectBase
{
    [DataMember(Name = "WinkasErrorCode", Order = 1)]
    public int WinkasErrorCode { get; set; }

    [DataMember(Name = "WinKasStatus", Order = 2)]
    public int WinkasStatus { get; set; }

    [DataMember(Name = "WinKasStatusString", Order = 3)]
    public String WinkasStatusString { get; set; }

    [DataMember(Name = "WinKasMessage", Order = 4)]
    public String WinkasMessage { get; set; }

    [DataMember(Name = "ApiVersion", Order = 5)]
    public String ApiVersion { get; set; }

    [DataMember(Name = "ResponseDateTime", Order = 6)]
    public String ResponseDateTime { get; set; }

    [DataMember(Name = "ResponseInfo", Order = 7)]
    public WinkasJsonResponseInfo ResponseInfo { get; set; }

    [DataMember(Name = "Source", Order = 8)]
    public String Source { get; set; }

    public override object AsObject()
    {
        return this;
    }

}

[DataContract(Name="WinkasJsonResponseInfo", Namespace = "")]
public class WinkasJsonResponseInfo : WinkasJsonObjectBase
{
    [DataMember(Name="ElapsedSeconds",Order = 1)]
    public float ElapsedSeconds { get; set; }

    [DataMember(Name="ServerName",Order = 2)]
    public String ServerName { get; set; }

    public override object AsObject()
    {
        return this;
    }
}
#endregion

#region WinkasNotification
/// <summary>
/// Carries no data contract attributes; its only logic is Description.
/// </summary>
public class WinkasNotificationBookingOwner : IWinkasNotification
{
    public int OwnerId { get; set; }

    public String FirstName { get; set; }

    public String LastName { get; set; }

    public String Message { get; set; }

    public String Description
    {
        get
        {
            // string.Format writes null arguments as empty text, so OwnerId 5, FirstName "A", a
            // null LastName and Message "x" give "OwnerId: 5, FirstName: A, LastName: , Message:
            // x".
            return string.Format("OwnerId: {0}, FirstName: {1}, LastName: {2}, Message: {3}", OwnerId, FirstName, LastName, Message);
        }
    }
}
#endregion

#region WinkasJsonObjectBase
[DataContract]
public abstract class WinkasJsonObjectBase : IWinkasJsonObject
{
    /// <summary>
    /// These members are not virtual, so every subclass reports "text/xml" and IsSerializable true;
    /// a subclass can only hide them, not override them.
    /// </summary>
    public string ContentType
    {
        get
        {
            return "text/xml";
        }
    }

    public bool IsSerializable { get { return true; } }

    public abstract object AsObject();
}
#endregion
}
