using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A WinkasJson data. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonData", Namespace = "" )]
  public class WinkasJsonData
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the identifier. </summary>
    /// <value> The identifier. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      // Id is an int, so an absent field reads as 0.
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the user. </summary>
    /// <value> The name of the user. </value>
    [DataMember( Name = "UserName", Order = 2 )]
    public string UserName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the user password. </summary>
    /// <value> The user password. </value>
    [DataMember( Name = "UserPassword", Order = 3 )]
    public string UserPassword
    {
      // Holds the credentials and current token from the authentication reply; they are plain
      // strings on this object.
      get;
      set;
    }

    /// <summary>   Gets or sets the user contract code. </summary>
    /// <value> The user contract code. </value>
    [DataMember( Name = "UserContractCode", Order = 4 )]
    public string UserContractCode
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the current token. </summary>
    /// <value> The current token. </value>
    [DataMember( Name = "CurrentToken", Order = 5 )]
    public string CurrentToken
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the user real. </summary>
    /// <value> The name of the user real. </value>
    [DataMember( Name = "UserRealName", Order = 6 )]
    public string UserRealName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the authentication level. </summary>
    /// <value> The authentication level. </value>
    [DataMember( Name = "AuthLevel", Order = 7 )]
    public string AuthLevel
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the profile. </summary>
    /// <value> The profile. </value>
    [DataMember( Name = "Profile", Order = 8 )]
    public string Profile
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This WinkasJson Data as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
