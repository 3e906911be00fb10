/*
 * Declares the data contracts that map serialized booking data onto plain objects. A
 * PronestorJsonBooking nests a PronestorJsonPeriod, a PronestorJsonMeeting, a
 * PronestorJsonResource and a PronestorJsonBillingAccount. The meeting nests periods, users and
 * participants. The resource nests its category (which nests a location), a week schema and table
 * setups. Each class holds only DataMember auto-properties plus an AsObject override, so a
 * serializer can fill the whole graph from one document. Each class extends
 * PronstorJsonObjectBase, and its AsObject returns the same instance, not a copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api
{
#region abstracts
/// <summary>
/// Wire key names come from each DataMember Name, not from the property name, and Order fixes the
/// sequence in which members are written. The empty Namespace keeps the contract name free of a
/// namespace derived from the CLR namespace. Value-typed members such as Id and IsDeleted keep 0
/// and false when they are absent from the input, so a missing value cannot be told apart from a
/// real zero or false.
/// </summary>
[DataContract(Name="PronestorJsonLocation", Namespace = "")]
public class PronestorJsonLocation : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }

    [DataMember(Name="Name", Order = 2)]
    public string Name { get; set; }

    [DataMember(Name="TimeZoneId", Order = 3)]
    public string TimeZoneId { get; set; }

    [DataMember(Name="ServiceChargeType", Order = 4)]
    public int ServiceChargeType { get; set; }

    [DataMember(Name = "IsDeleted", Order = 5)]
	public bool IsDeleted { get; set; }

    /// <summary>
    /// Returns this instance itself; the same pattern repeats in every class below.
    /// </summary>
    public override object AsObject()
    {
        return this;
    }
}
#endregion

#region json
/// <summary>
/// Category of a resource. It nests a full PronestorJsonLocation object rather than a location id,
/// so a resource serialized with its category carries the location two levels down: resource, then
/// category, then location.
/// </summary>
[DataContract(Name="PronestorJsonResourceCategory", Namespace = "")]
public class PronestorJsonResourceCategory : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }

    [DataMember(Name="Name", Order = 2)]
    public string Name { get; set; }

    [DataMember(Name="Type", Order = 3)]
    public int Type { get; set; }

    [DataMember(Name="Location", Order = 4)]
    public PronestorJsonLocation Location { get; set; }

    [DataMember(Name="AccountingCode", Order = 5)]
    public string AccountingCode { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// Opening hours per weekday, as fourteen string members: a Start and End pair for each day, from
/// Monday (Order 1 and 2) to Sunday (Order 13 and 14). The values stay raw strings that nothing
/// here parses or checks, so any time format in the input passes through unchanged, and an absent
/// day leaves both of its members null.
/// </summary>
[DataContract(Name="PronestorJsonWeekSchema", Namespace = "")]
public class PronestorJsonWeekSchema : PronstorJsonObjectBase
{
    [DataMember(Name="MondayStart", Order = 1)]
    public string MondayStart { get; set; }

    [DataMember(Name="MondayEnd", Order = 2)]
    public string MondayEnd { get; set; }

    [DataMember(Name="TuesdayStart", Order = 3)]
    public string TuesdayStart { get; set; }

    [DataMember(Name="TuesdayEnd", Order = 4)]
    public string TuesdayEnd { get; set; }

    [DataMember(Name="WednesdayStart", Order = 5)]
    public string WednesdayStart { get; set; }

    [DataMember(Name="WednesdayEnd", Order = 6)]
    public string WednesdayEnd { get; set; }

    [DataMember(Name="ThursdayStart", Order = 7)]
    public string ThursdayStart { get; set; }

    [DataMember(Name="ThursdayEnd", Order = 8)]
    public string ThursdayEnd { get; set; }

    [DataMember(Name="FridayStart", Order = 9)]
    public string FridayStart { get; set; }

    [DataMember(Name="FridayEnd", Order = 10)]
    public string FridayEnd { get; set; }

    [DataMember(Name="SaturdayStart", Order = 11)]
    public string SaturdayStart { get; set; }

    [DataMember(Name="SaturdayEnd", Order = 12)]
    public string SaturdayEnd { get; set; }

    [DataMember(Name="SundayStart", Order = 13)]
    public string SundayStart { get; set; }

    [DataMember(Name="SundayEnd", Order = 14)]
    public string SundayEnd { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A bookable resource that carries its location in two forms: LocationId as a plain int and,
/// through Category, a nested PronestorJsonLocation. Nothing in this class ties the two together.
/// </summary>
[DataContract(Name="PronestorJsonResource", Namespace = "")]
public class PronestorJsonResource : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }
    [DataMember(Name="Name", Order = 2)]
    public string Name { get; set; }
    [DataMember(Name="Type", Order = 3)]
    public int Type { get; set; }
    [DataMember(Name="Category", Order = 4)]
    public PronestorJsonResourceCategory Category { get; set; }
    [DataMember(Name="LocationId", Order = 5)]
    public int LocationId { get; set; }
    [DataMember(Name="Description", Order = 6)]
    public string Description { get; set; }
    [DataMember(Name="Capacity", Order = 7)]
    public int Capacity { get; set; }
    /// <summary>
    /// PreMinutes and PostMinutes are signed ints here, while ImportPronestorRoom holds its
    /// PreMinutes and PostMinutes as uint, so a negative value here has no uint equivalent.
    /// </summary>
    [DataMember(Name="PreMinutes", Order = 8)]
    public int PreMinutes { get; set; }
    [DataMember(Name="PostMinutes", Order = 9)]
    public int PostMinutes { get; set; }
    /// <summary>
    /// AvailableTime and AvailableBeforeClock are raw strings, left unparsed like the week schema
    /// times.
    /// </summary>
    [DataMember(Name="AvailableTime", Order = 10)]
    public string AvailableTime { get; set; }
    [DataMember(Name="AvailableBeforeClock", Order = 11)]
    public string AvailableBeforeClock { get; set; }
    [DataMember(Name="WeekSchema", Order = 12)]
    public PronestorJsonWeekSchema WeekSchema { get; set; }
    /// <summary>
    /// Lists are null, not empty, when the input omits them, so check them before enumerating.
    /// </summary>
    [DataMember(Name="Attributes", Order = 13)]
    public List<string> Attributes { get; set; }
    [DataMember(Name="TableSetups", Order = 14)]
    public List<PronestorJsonTableSetup> TableSetups { get; set; }
    [DataMember(Name="IsDeleted", Order = 15)]
    public bool IsDeleted { get; set; }
    [DataMember(Name="PermissionType", Order = 16)]
    public int PermissionType { get; set; }
    [DataMember(Name="RequiresBookingNote", Order = 17)]
    public bool RequiresBookingNote { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// An account a booking can be charged to. NoteRegex is only carried as text; no pattern is
/// compiled or applied in this class.
/// </summary>
[DataContract(Name="PronestorJsonBillingAccount", Namespace = "")]
public class PronestorJsonBillingAccount : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }
    [DataMember(Name="Name", Order = 2)]
    public string Name { get; set; }
    [DataMember(Name="Description", Order = 3)]
    public string Description { get; set; }
    [DataMember(Name="AccountingCode", Order = 4)]
    public string AccountingCode { get; set; }
    [DataMember(Name="RequiresNote", Order = 5)]
    public bool RequiresNote { get; set; }
    [DataMember(Name="NoteRegex", Order = 6)]
    public string NoteRegex { get; set; }
    [DataMember(Name="IsDeleted", Order = 7)]
    public bool IsDeleted { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A table setup option listed on a resource. Its flag is named Deleted, while the other classes
/// here use IsDeleted, so the wire key differs between these contracts.
/// </summary>
[DataContract(Name="PronestorJsonTableSetup", Namespace = "")]
public class PronestorJsonTableSetup : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }
    [DataMember(Name="Name", Order = 2)]
    public string Name { get; set; }
    [DataMember(Name="Description", Order = 3)]
    public string Description { get; set; }
    [DataMember(Name="Deleted", Order = 4)]
    public bool Deleted { get; set; }
    [DataMember(Name="ImagePath", Order = 5)]
    public string ImagePath { get; set; }
    [DataMember(Name="IsDefault", Order = 6)]
    public bool IsDefault { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A booking whose Period, MeetingInfo, Resource and BillingAccount are full nested objects, so one
/// serialized booking contains its meeting, resource, category and location. Price is decimal, so
/// amounts keep exact decimal digits instead of binary floating-point rounding.
/// </summary>
[DataContract(Name="PronestorJsonBooking", Namespace = "")]
public class PronestorJsonBooking : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }
    [DataMember(Name="Quantity", Order = 2)]
    public int Quantity { get; set; }
    [DataMember(Name="Price", Order = 3)]
    public decimal Price { get; set; }
    [DataMember(Name="Period", Order = 4)]
    public PronestorJsonPeriod Period { get; set; }
    [DataMember(Name="PreMinutes", Order = 5)]
    public int PreMinutes { get; set; }
    [DataMember(Name="PostMinutes", Order = 6)]
    public int PostMinutes { get; set; }
    [DataMember(Name="IsLocked", Order = 7)]
    public bool IsLocked { get; set; }
    /// <summary>
    /// CreateTime and ModifyTime are strings, unlike the DateTime members of PronestorJsonPeriod,
    /// so they are not converted on read and the consumer must parse them.
    /// </summary>
    [DataMember(Name="CreateTime", Order = 8)]
    public string CreateTime { get; set; }
    [DataMember(Name="ModifyTime", Order = 9)]
    public string ModifyTime { get; set; }
    [DataMember(Name="Note", Order = 10)]
    public string Note { get; set; }
    [DataMember(Name="MeetingInfo", Order = 11)]
    public PronestorJsonMeeting MeetingInfo { get; set; }
    [DataMember(Name="Resource", Order = 12)]
    public PronestorJsonResource Resource { get; set; }
    [DataMember(Name="BillingAccount", Order = 13)]
    public PronestorJsonBillingAccount BillingAccount { get; set; }
    [DataMember(Name="BillingNote", Order = 14)]
    public string BillingNote { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A meeting that groups bookings. It refers to them only by id, through BookingIds, rather than
/// nesting PronestorJsonBooking, so the booking-to-meeting nesting does not form a cycle.
/// </summary>
[DataContract(Name="PronestorJsonMeeting", Namespace = "")]
public class PronestorJsonMeeting : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }

    [DataMember(Name="Period", Order = 2)]
    public PronestorJsonPeriod Period { get; set; }

    [DataMember(Name="AlternatePeriod", Order = 3)]
    public PronestorJsonPeriod AlternatePeriod { get; set; }

    /// <summary>
    /// Owner and Contact are structured PronestorJsonUser objects, while AlternateOwner is a single
    /// string.
    /// </summary>
    [DataMember(Name="Owner", Order = 4)]
    public PronestorJsonUser Owner { get; set; }

    [DataMember(Name="AlternateOwner", Order = 5)]
    public String AlternateOwner { get; set; }

    [DataMember(Name="Contact", Order = 6)]
    public PronestorJsonUser Contact { get; set; }

    [DataMember(Name="Subject", Order = 7)]
    public String Subject { get; set; }

    [DataMember(Name="PublicSubject", Order = 8)]
    public String PublicSubject { get; set; }

    [DataMember(Name="AlternateSubject", Order = 9)]
    public String AlternateSubject { get; set; }

    [DataMember(Name="IsPrivate", Order = 10)]
    public bool IsPrivate { get; set; }

    [DataMember(Name="MeetingPlace", Order = 11)]
    public String MeetingPlace { get; set; }

    [DataMember(Name="MeetingType", Order = 12)]
    public String MeetingType { get; set; }

    /// <summary>
    /// The two counts are independent ints; nothing here checks them against the Participants list.
    /// </summary>
    [DataMember(Name="InternalParticipantCount", Order = 13)]
    public int InternalParticipantCount { get; set; }

    [DataMember(Name="ExternalParticipantCount", Order = 14)]
    public int ExternalParticipantCount { get; set; }

    [DataMember(Name="MayBeAnnounced", Order = 15)]
    public bool MayBeAnnounced { get; set; }

    [DataMember(Name="BookingIds", Order = 16)]
    public List<int> BookingIds { get; set; }

    [DataMember(Name="Participants", Order = 17)]
    public List<PronestorJsonParticipant> Participants { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// One meeting attendee. Unlike PronestorJsonUser it has no Id, so participants cannot be matched
/// to users by key in this model.
/// </summary>
[DataContract(Name="PronestorJsonParticipant", Namespace = "")]
public class PronestorJsonParticipant : PronstorJsonObjectBase
{
    [DataMember(Name="FullName", Order = 1)]
    public string FullName { get; set; }
    [DataMember(Name="Company", Order = 2)]
    public string Company { get; set; }
    [DataMember(Name="Email", Order = 3)]
    public string Email { get; set; }
    [DataMember(Name="IsPrivate", Order = 4)]
    public bool IsPrivate { get; set; }
    [DataMember(Name="IsExternal", Order = 5)]
    public bool IsExternal { get; set; }
    [DataMember(Name="PhoneNumber", Order = 6)]
    public string PhoneNumber { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

[DataContract(Name="PronestorJsonUser", Namespace = "")]
public class PronestorJsonUser : PronstorJsonObjectBase
{
    [DataMember(Name="Id", Order = 1)]
    public int Id { get; set; }
    [DataMember(Name="Login", Order = 2)]
    public string Login { get; set; }
    [DataMember(Name="Initials", Order = 3)]
    public string Initials { get; set; }
    [DataMember(Name="FullName", Order = 4)]
    public string FullName { get; set; }
    [DataMember(Name="EmailAddress", Order = 5)]
    public string EmailAddress { get; set; }
    [DataMember(Name="Phone", Order = 6)]
    public string Phone { get; set; }
    [DataMember(Name="MobilePhone", Order = 7)]
    public string MobilePhone { get; set; }
    [DataMember(Name="IsDeleted", Order = 8)]
    public bool IsDeleted { get; set; }

    public override object AsObject()
    {
        return this;
    }
}

/// <summary>
/// A time span used by bookings and meetings. Start and End are DateTime values and TimeZone is a
/// separate string, so these contracts do not fold the zone into the DateTime values. A missing
/// Start or End leaves DateTime.MinValue.
/// </summary>
[DataContract(Name="PronestorJsonPeriod", Namespace = "")]
public class PronestorJsonPeriod : PronstorJsonObjectBase
{
    [DataMember(Name="Start", Order = 1)]
    public DateTime Start { get; set; }

    [DataMember(Name="End", Order = 2)]
    public DateTime End { get; set; }

    [DataMember(Name="TimeZone", Order = 3)]
    public string TimeZone { get; set; }

    public override object AsObject()
    {
        return this;
    }
}
#endregion
}
