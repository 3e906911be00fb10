/*
 * Declares a setup hub instance that takes a setup event DTO, both as an object update and for
 * notifying clients.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup
{
    public interface ISetupHubInstance : IHubInstance
    {
        void NotifyClients(SetupEventDto e);
        void OnObjectUpdated(SetupEventDto setupEvent);
    }
}
