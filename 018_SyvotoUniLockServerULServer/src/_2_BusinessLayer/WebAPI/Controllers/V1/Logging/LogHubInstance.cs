/*
 * Pushes log activity to subscribed SignalR clients. The constructor hooks the notification
 * service's log and alarm-disarm events, so each new log entry reaches OnLogReceived and each
 * batch of cleared alarm ids reaches OnAlarmsCleared. A log entry is mapped to a DTO and sent once
 * to every client subscribed to its type key, to its category key or, for alarms, to the alarm
 * key. Cleared alarm ids go to subscribers of the disarm key. Errors while notifying are logged
 * and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging
{
    public class LogHubInstance : HubInstance<LogHub>, ILogHubInstance
    {
        /// <summary>
        /// Negative subscription keys that stand for whole groups of logs, used alongside the
        /// per-type key taken from each log's Type.
        /// </summary>
        public const long AlarmLog = -1;
        public const long InfoLog = -2;
        public const long ControlPointLog = -3;
        public const long SystemLog = -4;
        public const long OperatorLog = -5;
        public const long AlarmDisarm = -6;
        private readonly ILogDtoMapper m_LogDtoMapper;

        public LogHubInstance(
            INotificationService notificationService
            , IDataAccessUtilityClass utility
            , IClientConnectionManager<long> clientManager
            , ILogDtoMapper logMapper
        ) : base(notificationService, utility, clientManager, "LogHub", LogManager.GetCurrentClassLogger())
        {
            m_LogDtoMapper = logMapper;
            // Handlers are attached here, so notifications start as soon as the instance is built.
            notificationService.LogEvent += OnLogReceived;
            notificationService.LogDisarmEvent += OnAlarmsCleared;
        }

        public void OnAlarmsCleared(IEnumerable<long> ids)
        {
            try
            {
                NotifyClients(ids);
            }
            catch (Exception e)
            {
                m_Logger.Error(e);
            }
        }

        public void NotifyClients(IEnumerable<long> ids)
        {
            List<string> clientsToNotify = new List<string>();
            clientsToNotify.AddRange(ClientManager.GetSubscribedClients(AlarmDisarm));
            // When Clients is null the send is skipped without error.
            Clients?.Clients(clientsToNotify).AlarmsCleared(ids);
        }

        public void NotifyClients(dbLogEntry dbLog)
        {
            List<string> clientsToNotify = new List<string>();
            LogDto logDto = m_LogDtoMapper.MapToDto(dbLog, true);
            // A log with no Type falls back to key 0, so subscribers of key 0 receive untyped
            // logs; the int value widens to the long key.
            clientsToNotify.AddRange(ClientManager.GetSubscribedClients((int)logDto.Type.GetValueOrDefault()));
            // Categories not named here add no category subscribers.
            switch (logDto.Category)
            {
                case WebAPILogCategory.Info:
                    clientsToNotify.AddRange(ClientManager.GetSubscribedClients(InfoLog));
                    break;

                case WebAPILogCategory.ControlPoint:
                    clientsToNotify.AddRange(ClientManager.GetSubscribedClients(ControlPointLog));
                    break;

                case WebAPILogCategory.System:
                    clientsToNotify.AddRange(ClientManager.GetSubscribedClients(SystemLog));
                    break;

                case WebAPILogCategory.Operator:
                    clientsToNotify.AddRange(ClientManager.GetSubscribedClients(OperatorLog));
                    break;
            }
            // An IsAlarm of null counts as not an alarm.
            if (logDto.IsAlarm == true) clientsToNotify.AddRange(ClientManager.GetSubscribedClients(AlarmLog));
            // A client subscribed to several matching keys, such as the log's type and InfoLog, is
            // collected once per key; Distinct keeps a single entry so the client is listed once.
            Clients?.Clients(clientsToNotify.Distinct().ToList()).LogReceived(logDto);
        }

        /// <summary>
        /// Exceptions are logged and not rethrown, so a failure while notifying does not reach the
        /// code that raised the event.
        /// </summary>
        public void OnLogReceived(dbLogEntry dbLog)
        {
            try
            {
                NotifyClients(dbLog);
            }
            catch (Exception e)
            {
                m_Logger.Error(e);
            }
        }
    }
}
