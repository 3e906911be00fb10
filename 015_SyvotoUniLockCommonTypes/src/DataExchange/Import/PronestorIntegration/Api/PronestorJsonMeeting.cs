using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A Pronestor JSON meeting information. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "PronestorJsonMeeting", Namespace = "" )]
  public class PronestorJsonMeeting
    : PronstorJsonObjectBase
  {
    /// <summary>   Gets or sets the meeting identifier. </summary>
    /// <value> The identifier of the meeting. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the period. </summary>
    /// <value> The period. </value>
    [DataMember( Name = "Period", Order = 2 )]
    public PronestorJsonPeriod Period
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the alternate period. </summary>
    /// <value> The alternate period. </value>
    [DataMember( Name = "AlternatePeriod", Order = 3 )]
    public PronestorJsonPeriod AlternatePeriod
    {
      // AlternatePeriod, AlternateOwner and AlternateSubject sit beside the main values and are
      // null when not sent.
      get;
      set;
    }

    /// <summary>   Gets or sets the owner. </summary>
    /// <value> The owner. </value>
    [DataMember( Name = "Owner", Order = 4 )]
    public PronestorJsonUser Owner
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the alternate owner. </summary>
    /// <value> The name of the alternate owner. </value>
    [DataMember( Name = "AlternateOwner", Order = 5 )]
    public string AlternateOwner
    {
      // A plain string, whereas Owner and Contact are user objects.
      get;
      set;
    }

    /// <summary>   Gets or sets the contact. </summary>
    /// <value> The contact. </value>
    [DataMember( Name = "Contact", Order = 6 )]
    public PronestorJsonUser Contact
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the subject. </summary>
    /// <value> The subject. </value>
    [DataMember( Name = "Subject", Order = 7 )]
    public string Subject
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the public subject. </summary>
    /// <value> The public subject. </value>
    [DataMember( Name = "PublicSubject", Order = 8 )]
    public string PublicSubject
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the alternate subject. </summary>
    /// <value> The alternate subject. </value>
    [DataMember( Name = "AlternateSubject", Order = 9 )]
    public string AlternateSubject
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this meeting is private.
    /// </summary>
    /// <value> True if this meeting. is private, false otherwise. </value>
    [DataMember( Name = "IsPrivate", Order = 10 )]
    public bool IsPrivate
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the place of the meeting . </summary>
    /// <value> The place of the meeting. </value>
    [DataMember( Name = "MeetingPlace", Order = 11 )]
    public string MeetingPlace
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the type of the meeting. </summary>
    /// <value> The type of the meeting. </value>
    [DataMember( Name = "MeetingType", Order = 12 )]
    public string MeetingType
    {
      get;
      set;
    }

    /// <summary>   Gets or sets number of internal participants. </summary>
    /// <value> The internal participant count. </value>
    [DataMember( Name = "InternalParticipantCount", Order = 13 )]
    public int InternalParticipantCount
    {
      // The participant counts are ints reported by the service and are not checked against the
      // Participants list.
      get;
      set;
    }

    /// <summary>   Gets or sets number of external participants. </summary>
    /// <value> The external participant count. </value>
    [DataMember( Name = "ExternalParticipantCount", Order = 14 )]
    public int ExternalParticipantCount
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this meeting may be announced.
    /// </summary>
    /// <value>
    ///   True if this meeting may be announced, false otherwise.
    /// </value>
    [DataMember( Name = "MayBeAnnounced", Order = 15 )]
    public bool MayBeAnnounced
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the booking identifier. </summary>
    /// <value> The identifier of the booking. </value>
    [DataMember( Name = "BookingIds", Order = 16 )]
    public List<int> BookingIds
    {
      // The JSON name "BookingIds" is a list of booking ids, even though the summary speaks of a
      // single identifier.
      get;
      set;
    }

    /// <summary>   Gets or sets the participants. </summary>
    /// <value> The participants. </value>
    [DataMember( Name = "Participants", Order = 17 )]
    public List<PronestorJsonParticipant> Participants
    {
      // Null when the reply omits it, not an empty list.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Pronestor JSON meeting as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
