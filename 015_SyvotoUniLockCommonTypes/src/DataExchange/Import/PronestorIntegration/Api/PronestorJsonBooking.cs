using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A pronestor JSON booking. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "PronestorJsonBooking", Namespace = "" )]
  public class PronestorJsonBooking
    : PronstorJsonObjectBase
  {
    /// <summary>   Gets or sets the Pronestor OID of the booking. </summary>
    /// <value> The Pronestor OID of the booking. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the quantity. </summary>
    /// <value> The quantity. </value>
    [DataMember( Name = "Quantity", Order = 2 )]
    public int Quantity
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the price. </summary>
    /// <value> The price. </value>
    [DataMember( Name = "Price", Order = 3 )]
    public decimal Price
    {
      // Decimal keeps the price exact, with no binary rounding.
      get;
      set;
    }

    /// <summary>   Gets or sets the period. </summary>
    /// <value> The period. </value>
    [DataMember( Name = "Period", Order = 4 )]
    public PronestorJsonPeriod Period
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the pre minutes. </summary>
    /// <value> The pre minutes. </value>
    [DataMember( Name = "PreMinutes", Order = 5 )]
    public int PreMinutes
    {
      // These are signed ints in the reply and are stored as uint on ImportPronestorRoom, so a
      // negative value here can't be passed straight through.
      get;
      set;
    }

    /// <summary>   Gets or sets the post minutes. </summary>
    /// <value> The post minutes. </value>
    [DataMember( Name = "PostMinutes", Order = 6 )]
    public int PostMinutes
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this booking is locked.
    /// </summary>
    /// <value> True if this booking is locked, false otherwise. </value>
    [DataMember( Name = "IsLocked", Order = 7 )]
    public bool IsLocked
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the create time. </summary>
    /// <value> The create time. </value>
    [DataMember( Name = "CreateTime", Order = 8 )]
    public string CreateTime
    {
      // CreateTime and ModifyTime are kept as unparsed strings.
      get;
      set;
    }

    /// <summary>   Gets or sets the modify time. </summary>
    /// <value> The modify time. </value>
    [DataMember( Name = "ModifyTime", Order = 9 )]
    public string ModifyTime
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the note. </summary>
    /// <value> The note. </value>
    [DataMember( Name = "Note", Order = 10 )]
    public string Note
    {
      get;
      set;
    }

    /// <summary>   Gets or sets information describing the meeting. </summary>
    /// <value> Information describing the meeting. </value>
    [DataMember( Name = "MeetingInfo", Order = 11 )]
    public PronestorJsonMeeting MeetingInfo
    {
      // Nested objects are null when the reply omits them, so check before dereferencing.
      get;
      set;
    }

    /// <summary>   Gets or sets the resource. </summary>
    /// <value> The resource. </value>
    [DataMember( Name = "Resource", Order = 12 )]
    public PronestorJsonResource Resource
    {
      get;
      set;
    }

    /// <summary>   Gets or sets information describing the billing account. </summary>
    /// <value> Information describing the billing account. </value>
    [DataMember (Name = "BillingAccount", Order = 13)]
    public PronestorJsonBillingAccount BillingAccount
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the billing note. </summary>
    /// <value> The billing note. </value>
    [DataMember (Name = "BillingNote", Order = 14)]
    public string BillingNote
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Pronestor JSON booking as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
