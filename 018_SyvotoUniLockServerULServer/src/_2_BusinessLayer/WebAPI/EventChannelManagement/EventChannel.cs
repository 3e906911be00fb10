/*
 * Relays notifications from an INotificationProvider to its own public events, so subscribers deal
 * with a single channel object. The constructor stores the provider and calls Init, which attaches
 * one private handler to each provider event. Each handler re-raises the matching public event
 * with the same argument and does nothing when that event has no subscribers.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using SelfHostedServer = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using ClientToServerEventDispatcher =
    Syvoto.UniLock.Common.PollerCommunication.ClientMessaging.IServerToClientMessageHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement
{
    /// <summary>
    /// Class <c>EventChannel</c> gets event channel services from <c>SubscriptionEngine</c> 
    /// </summary>
    public class EventChannel : INotificationService
    {
        /// <summary>
        /// The provider must not be null, because Init subscribes to its events straight away.
        /// </summary>
        public EventChannel(INotificationProvider provider)
        {
            Provider = provider;

            Init();
        }

        public INotificationProvider Provider { get; set; }
        /// <summary>
        /// Each call adds another set of handlers, so calling Init again after the constructor
        /// raises every notification once more per call. The subscriptions stay on the provider
        /// present at the time of the call, even if Provider is replaced later.
        /// </summary>
        public void Init()
        {
            Provider.SetupUpdatedEvent += OnSetupUpdated;
            Provider.EndpointCollectionEvent += OnEndpointCollectionEvent;
            Provider.LogEvent += OnLogEvent;
            Provider.WebAPIStatusEvent += OnWebAPIStatusEvent;
            Provider.AreaChangedEvent += OnAreaChangedEvent;
            Provider.AreaPersonChangedEvent += OnAreaPersonChangedEvent;
            Provider.AlarmDisarmEvent += OnAlarmDisarm;
        }
        /// <summary>
        /// Notification Type Methods
        /// </summary>
        #region NotificationMethods

        private void OnAlarmDisarm(IEnumerable<long> ids) => LogDisarmEvent?.Invoke(ids);

        private void OnAreaPersonChangedEvent(AreaMonitoringPersonChanged obj) => AreaPersonChangedEvent?.Invoke(obj);
        private void OnAreaChangedEvent(AreaViewChanged obj) => AreaChangedEvent?.Invoke(obj);
        private void OnWebAPIStatusEvent(WebAPIStatus newStatus) => WebAPIStatusEvent?.Invoke(newStatus);
        private void OnLogEvent(dbLogEntry obj) => LogEvent?.Invoke(obj);
        #endregion

        /// <summary>
        /// Channel Provider Events
        /// </summary>
        #region ProviderEvents
        public event Action<WebAPIStatus> WebAPIStatusEvent;
        public event Action<WebAPIUniLockObjectType> EndpointCollectionEvent;
        public event Action<SetupEventDto> SetupUpdatedEvent;
        public event Action<dbLogEntry> LogEvent;
        /// <summary>
        /// Raised from the provider's AlarmDisarmEvent through OnAlarmDisarm; the name differs, but
        /// the ids pass through unchanged.
        /// </summary>
        public event Action<IEnumerable<long>> LogDisarmEvent;
        public event Action<AreaMonitoringPersonChanged> AreaPersonChangedEvent;
        public event Action<AreaViewChanged> AreaChangedEvent;
        #endregion
        /// <summary>
        /// Event EndpointCollectionEvent Handler
        /// </summary>
        /// <param name="e"></param>
        private void OnEndpointCollectionEvent(WebAPIUniLockObjectType e)
        {
            EndpointCollectionEvent?.Invoke(e);
        }

        /// <summary>
        /// Event SetupUpdatedEvent Handler
        /// </summary>
        /// <param name="e"></param>
        private void OnSetupUpdated(SetupEventDto e)
        {
            SetupUpdatedEvent?.Invoke(e);
        }
    }
}
