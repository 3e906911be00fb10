using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   The response to a Winkas authentication request. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResponseAuthentication", Namespace = "" )]
  public class WinkasJsonResponseAuthentication
    : WinkasJsonResponseBase
  {
    /// <summary>   Gets or sets a message describing the authentication. </summary>
    /// <value> A message describing the authentication. </value>
    [DataMember( Name = "AuthenticationMessage", Order = 1 )]
    public string AuthenticationMessage
    {
      // Both members are null when the reply omits them; the error and status fields in the base
      // class carry the outcome.
      get;
      set;
    }

    /// <summary>   Gets or sets information describing the winkas. </summary>
    /// <value> Information describing the winkas. </value>
    [DataMember( Name = "WinKasData", Order = 2 )]
    public WinkasJsonData WinkasData
    {
      // The JSON name is "WinKasData" with a capital K, and it must match the service reply
      // exactly or the member stays null.
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON Response Authentication as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
