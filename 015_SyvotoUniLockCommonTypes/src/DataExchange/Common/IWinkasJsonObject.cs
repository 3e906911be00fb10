namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// A JSON object of the Winkas web service.
    /// </summary>
    public interface IWinkasJsonObject : IJsonObject
    {
    }
}
