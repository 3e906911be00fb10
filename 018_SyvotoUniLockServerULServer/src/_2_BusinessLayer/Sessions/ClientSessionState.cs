/*
 * Names five client session stages, from Undefined through Closed.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions
{
    public enum ClientSessionState
    {
        Undefined,
        Connecting,
        Connected,
        Closing,
        Closed
    }
}
