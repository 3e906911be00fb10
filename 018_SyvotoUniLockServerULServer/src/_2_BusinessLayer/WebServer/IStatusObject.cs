namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer
{
    /// <summary>
    /// A status the web server reports in a StatusResult (session, poller, DAS tree, doors).
    /// </summary>
    public interface IStatusObject
    {
    }
}
