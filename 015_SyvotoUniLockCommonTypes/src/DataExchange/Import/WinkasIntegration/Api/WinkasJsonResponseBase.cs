using Syvoto.UniLock.Common.Types.DataExchange.Common;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A Winkas JSON response base. </summary>
  ///------------------------------------------------------------------------------------------------
  public abstract class WinkasJsonResponseBase
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the winkas error code. </summary>
    /// <value> The winkas error code. </value>
    [DataMember( Name = "WinkasErrorCode", Order = 1 )]
    public int WinkasErrorCode
    {
      // These members are declared with DataMember in a class that has no DataContract attribute
      // of its own; they are carried into each derived contract. Several JSON names use "WinKas",
      // so they differ in case from the property names.
      get;
      set;
    }

    /// <summary>   Gets or sets the winkas status. </summary>
    /// <value> The status of the winkas. </value>
    [DataMember( Name = "WinKasStatus", Order = 2 )]
    public int WinkasStatus
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the winkas status string. </summary>
    /// <value> The winkas status string. </value>
    [DataMember( Name = "WinKasStatusString", Order = 3 )]
    public string WinkasStatusString
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the winkas message. </summary>
    /// <value> The winkas message. </value>
    [DataMember( Name = "WinKasMessage", Order = 4 )]
    public string WinkasMessage
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the API version. </summary>
    /// <value> The API version. </value>
    [DataMember( Name = "ApiVersion", Order = 5 )]
    public string ApiVersion
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the response date and time. </summary>
    /// <value> The response date and time. </value>
    [DataMember( Name = "ResponseDateTime", Order = 6 )]
    public string ResponseDateTime
    {
      // Kept as the raw string from the reply and never parsed here.
      get;
      set;
    }

    /// <summary>   Gets or sets information describing the response. </summary>
    /// <value> Information describing the response. </value>
    [DataMember( Name = "ResponseInfo", Order = 7 )]
    public WinkasJsonResponseInfo ResponseInfo
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the source. </summary>
    /// <value> The source. </value>
    [DataMember( Name = "Source", Order = 8 )]
    public string Source
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON response base as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
