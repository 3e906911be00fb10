using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Gets or sets the response information. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonResponseInfo", Namespace = "" )]
  public class WinkasJsonResponseInfo
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the elapsed seconds. </summary>
    /// <value> The elapsed seconds. </value>
    [DataMember( Name = "ElapsedSeconds", Order = 1 )]
    public float ElapsedSeconds
    {
      // This member is filled from the JSON "ElapsedSeconds" field.
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the server. </summary>
    /// <value> The name of the server. </value>
    [DataMember( Name = "ServerName", Order = 2 )]
    public string ServerName
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Winkas JSON response information as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
