using System;
using System.Linq;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup
{
    /// <summary>
    /// Pushes setup changes to the SetupHub clients. A client subscribes to a resource type under
    /// the type's number (persons 11, gateways 13, ...), so each change goes to the connections
    /// subscribed to its object type.
    /// </summary>
    public class SetupHubInstance : HubInstance<SetupHub>, ISetupHubInstance
    {
        public SetupHubInstance(
            INotificationService notificationService
            , IDataAccessUtilityClass utility
            , IClientConnectionManager<long> clientManager
        ) : base(notificationService, utility, clientManager, SetupHub.SetupHubName, LogManager.GetCurrentClassLogger())
        {
            notificationService.SetupUpdatedEvent += OnObjectUpdated;
        }

        public void OnObjectUpdated(SetupEventDto setupEvent)
        {
            try
            {
                NotifyClients(setupEvent);
            }
            catch (Exception e)
            {
                m_Logger.Error(e);
            }
        }

        public void NotifyClients(SetupEventDto e)
        {
            var clientsToNotify = ClientManager.GetSubscribedClients((long)e.ObjectType).Distinct().ToList();
            Clients?.Clients(clientsToNotify).ObjectUpdated(e);
        }
    }
}
