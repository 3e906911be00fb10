namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer
{
    /// <summary>
    /// UniLock objects the web server returns in a UniLockObjectsResult (a person or the persons).
    /// </summary>
    public interface IUniLockObjects
    {
    }
}
