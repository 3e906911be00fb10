using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A WinkasJson booking owner. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonBookingOwner", Namespace = "" )]
  public class WinkasJsonBookingOwner
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the identifier of the owner. </summary>
    /// <value> The identifier of the owner. </value>
    [DataMember( Name = "OwnerId", Order = 1 )]
    public int OwnerId
    {
      // Owner id and type are ints, so a missing field deserializes as 0 and can't be told apart
      // from an explicit 0.
      get;
      set;
    }

    /// <summary>   Gets or sets the type of the owner. </summary>
    /// <value> The type of the owner. </value>
    [DataMember( Name = "OwnerType", Order = 2 )]
    public int OwnerType
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the first. </summary>
    /// <value> The name of the first. </value>
    [DataMember( Name = "FirstName", Order = 3 )]
    public string FirstName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the last. </summary>
    /// <value> The name of the last. </value>
    [DataMember( Name = "LastName", Order = 4 )]
    public string LastName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the company. </summary>
    /// <value> The name of the company. </value>
    [DataMember( Name = "CompanyName", Order = 5 )]
    public string CompanyName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the mail address. </summary>
    /// <value> The mail address. </value>
    [DataMember( Name = "MailAddress", Order = 6 )]
    public string MailAddress
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the mobile. </summary>
    /// <value> The mobile. </value>
    [DataMember( Name = "Mobile", Order = 7 )]
    public string Mobile
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the key. </summary>
    /// <value> The key. </value>
    [DataMember( Name = "Key", Order = 8 )]
    public string Key
    {
      // Key and PINCode arrive as strings, so leading zeros are kept; the JSON name "PINCode"
      // differs in case from the property.
      get;
      set;
    }

    /// <summary>   Gets or sets the pin code. </summary>
    /// <value> The pin code. </value>
    [DataMember( Name = "PINCode", Order = 9 )]
    public string PinCode
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This WinkasJson Booking Owner as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
