using Syvoto.UniLock.Common.Types.DataExchange.Common;
using JsonAttribute  = System.Runtime.Serialization.DataContractAttribute;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Specialization of IJsonObject - Base class for a JSON object. </summary>
  ///------------------------------------------------------------------------------------------------
  [Json]
  public abstract class WinkasJsonObjectBase
    : IWinkasJsonObject
  {
    #region IJsonObject

    /// <summary>   Gets the content type. </summary>
    /// <value> The content type. </value>
    public string ContentType
    {
      // Reports "text/xml" even though these objects are exchanged as JSON.
      get { return "text/xml"; }
    }

    /// <summary>
    ///   True if this object is serializable =&gt; will use JSON serializing.
    /// </summary>
    /// <value>
    ///   True if this object is serializable =&gt; will use JSON serializing.
    /// </value>
    public bool IsSerializable
    {
      // Always true, so every derived reply takes the JSON serializing path.
      get { return true; }
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   A Winkas JsonObjectBase. </returns>
    public abstract object AsObject();

    #endregion // IJsonObject
  }
}
