/*
 * Supplies the handler that processes messages sent from clients to the server.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IClientCommunicationFactory
    {
        IClientToServerMessageHandler GetClientToServerMessageHandler();
    }
}
