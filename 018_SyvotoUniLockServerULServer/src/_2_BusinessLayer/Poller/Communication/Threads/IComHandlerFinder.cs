/*
 * Returns the communication handler for an OID directly, with no found flag.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public interface IComHandlerFinder
    {
        ICommunicationHandler GetComHandler(long oid);
    }
}
