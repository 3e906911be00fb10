/*
 * Gathers server-side notifications from four sources and re-raises them as INotificationProvider
 * events: activity log additions, outgoing server-to-client messages, setup changes published
 * through the static SetupUpdated, and web API status changes. Each source handler only queues the
 * work with Task.Run, so the raising code does not wait for subscribers. Notifications may
 * therefore reach subscribers on thread-pool threads and out of the order they were raised. Every
 * forwarding method catches and traces subscriber exceptions, so errors end up in the trace
 * instead of in an unobserved task.
 */
using System;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using SelfHostedServer = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement
{
    public class SubscriptionEngine : INotificationProvider
    {
        /// <summary>
        /// Subscriptions are made here and never removed. Because ULObjectUpdatedEvent is static,
        /// every engine built joins it, stays referenced by it and forwards every setup change.
        /// </summary>
        public SubscriptionEngine(IServerToClientMessageHandler serverToClient, IActivityLogHandler logHandler, Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.ISelfHostingServer webAPIServer)
        {
            logHandler.LogAdded += ldLogEntryId => Task.Run(() => OnLogAdded(ldLogEntryId));
            serverToClient.SendingMessage += msg => Task.Run(() => OnServerToClientSendingMessage(msg));

            SubscriptionEngine.ULObjectUpdatedEvent += setupEvent => Task.Run(() => OnSetupUpdated(setupEvent));
            webAPIServer.StatusChanged += status => Task.Run(() => OnStatusUpdated(status));
        }

        #region Channel Events
        public static event Action<SetupEventDto> ULObjectUpdatedEvent;
        #endregion

        #region Provider Events
        public event Action<WebAPIStatus> WebAPIStatusEvent;

        public event Action<dbLogEntry> LogEvent;
        public event Action<System.Collections.Generic.IEnumerable<long>> AlarmDisarmEvent;
        #endregion

        #region Provider Implementation

        public event Action<WebAPIUniLockObjectType> EndpointCollectionEvent;
        public event Action<SetupEventDto> SetupUpdatedEvent;

        public event Action<AreaMonitoringPersonChanged> AreaPersonChangedEvent;
        public event Action<AreaViewChanged> AreaChangedEvent;

        #endregion

        #region ChannelSend
        /// <summary>
        /// Maps the change to its Web API form, wraps it with id and oid in a SetupEventDto and
        /// raises the static event synchronously, which only queues each engine's OnSetupUpdated.
        /// If no engine exists, the call does nothing.
        /// </summary>
        public static void SetupUpdated(Guid id, long oid, ObjectChangedEvent change)
        {
            ULObjectUpdatedEvent?.Invoke(new SetupEventDto(id, oid, WebAPIObjectChangedMapper.MapToDto(change)));
        }
        #endregion

        #region PrioerReceive
        // UINotifications
        private void OnStatusUpdated(WebAPIStatus status)
        {
            try
            {
                WebAPIStatusEvent?.Invoke(status);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
        }

        private void OnSetupUpdated(SetupEventDto setupEvent)
        {
            try
            {
                SetupUpdatedEvent?.Invoke(setupEvent);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
        }

        private void OnLogAdded(LDLogEntryId ldLogEntryId)
        {
            try
            {
                // Subscribers receive the entry's Value, not the id wrapper.
                LogEvent?.Invoke(ldLogEntryId.Value);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
        }

        // General notifications
        private void OnServerToClientSendingMessage(IPollerEventDataContainer obj)
        {
            try
            {
                // Only four message kinds are forwarded; any other container type is ignored
                // without a trace.
                switch (obj)
                {
                    case ObjectChanged o:
                        var objType = WebAPIUniLockObjectTypeMapper.MapToDto(o.ObjectType);
                        // Object types with no Web API counterpart map to None and are dropped.
                        if (objType != WebAPIUniLockObjectType.None)
                            EndpointCollectionEvent?.Invoke(objType);
                        break;
                    case AreaMonitoringPersonChanged apObj:
                        AreaPersonChangedEvent?.Invoke(apObj);
                        break;
                    case AreaViewChanged avObj:
                        AreaChangedEvent?.Invoke(avObj);
                        break;

                    case LogEventAlarmReset reset:
                        AlarmDisarmEvent?.Invoke(reset.AlarmLogIds);
                        break;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
        }
        #endregion
    }
}
