namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// A JSON object of the Conventus web service.
    /// </summary>
    public interface IConventusJsonObject : IJsonObject
    {
    }
}
