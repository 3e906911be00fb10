namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// A JSON object of the Pronestor web service.
    /// </summary>
    public interface IPronestorJsonObject : IJsonObject
    {
    }
}
