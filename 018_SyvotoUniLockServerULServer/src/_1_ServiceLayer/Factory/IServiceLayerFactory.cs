/*
 * Declares start and stop calls for the service layer, plus access to the client event service.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory
{
    public interface IServiceLayerFactory
    {
        void Start();

        void Stop();
        
        IEventService GetClientServiceEvents();
    }
}
