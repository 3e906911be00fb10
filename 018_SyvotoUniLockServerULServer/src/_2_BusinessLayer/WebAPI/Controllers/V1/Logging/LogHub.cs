/*
 * Lets SignalR clients choose which kinds of log events they receive, with each WebAPILogType
 * value used as a long subscription id. Hub methods translate client calls into SubscribeToId,
 * UnsubscribeFromId or Unsubscribe calls on the injected ILogHubInstance, which keeps the
 * per-connection subscriptions. String log-type names from clients pass through ParseEnumTypes,
 * which drops names it cannot parse. Subscribe methods carry a log-right authorization attribute,
 * while unsubscribe methods rely only on the class-level check. Failures other than HubException
 * are logged and rewrapped as HubException, since SignalR relays a HubException's message to the
 * calling client.
 */
using System;
using System.Linq;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging
{
    [HubName(LogHubName)]
    [AuthorizationSignalR]
    public class LogHub : HubAbstraction
    {
        /// <summary>
        /// Used by the HubName attribute, so clients must connect to the hub by exactly this name.
        /// </summary>
        public const string LogHubName = "LogHub";
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The same instance goes to HubAbstraction and is also kept in Instance, which every hub
        /// method here uses for subscription changes.
        /// </summary>
        public LogHub(ILogHubInstance instance) : base(instance)
        {
            Instance = instance;
        }

        public ILogHubInstance Instance { get; set; }

        [HubMethodName("SubscribeLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeLogs()
        {
            // Subscribes the caller to every WebAPILogType value in one call, then to six named
            // types one by one. This overload has no try/catch, so its exceptions reach SignalR
            // without being logged or wrapped.
            Instance.SubscribeToId(Context, Enum.GetValues(typeof(WebAPILogType)).Cast<WebAPILogType>().Select(x => (long) x));
            Instance.SubscribeToId(Context, (long) WebAPILogType.ControlPointInfoLogType);
            Instance.SubscribeToId(Context, (long) WebAPILogType.ControlPointLogType);
            Instance.SubscribeToId(Context, (long) WebAPILogType.SystemLogType);
            Instance.SubscribeToId(Context, (long) WebAPILogType.OperatorLogType);
            Instance.SubscribeToId(Context, (long) WebAPILogType.AlarmRaisedLogType);
            Instance.SubscribeToId(Context, (long) WebAPILogType.AlarmClearLogType);
        }

        [HubMethodName("SubscribeLog")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeLog(string logType)
        {
            // Rethrowing HubException unchanged keeps client-facing errors from being logged and
            // wrapped twice; any other exception is logged here with its stack, then turned into a
            // HubException that carries the message and Data.
            try
            {
                // An unknown name is silently dropped by ParseEnumTypes, so the call succeeds with
                // an empty id list rather than reporting an error.
                Instance.SubscribeToId(Context, ParseEnumTypes(new List<string> {logType}));
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeLogs(IEnumerable<string> logTypes)
        {
            try
            {
                // A null logTypes makes the foreach in ParseEnumTypes throw, and that exception is
                // logged and returned to the client as a HubException.
                Instance.SubscribeToId(Context, ParseEnumTypes(logTypes));
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        /// <summary>
        /// Unsubscribe methods have no TypeAuthorizationSignalR attribute, so any caller passing
        /// the class-level authorization can remove its own subscriptions.
        /// </summary>
        [HubMethodName("UnsubscribeLog")]
        public void UnsubscribeLog(string logType)
        {
            try
            {
                Instance.UnsubscribeFromId(Context, ParseEnumTypes(new List<string> {logType}));
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeLogs")]
        public void UnsubscribeLogs(IEnumerable<string> logTypes)
        {
            try
            {
                Instance.UnsubscribeFromId(Context, ParseEnumTypes(logTypes));
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeInfoLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeInfoLogs()
        {
            try
            {
                // The single-type methods pass one id directly and skip string parsing entirely,
                // so they cannot fail on bad names.
                Instance.SubscribeToId(Context, (long)WebAPILogType.ControlPointInfoLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeInfoLogs")]
        public void UnsubscribeInfoLogs()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.ControlPointInfoLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeControlPointLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeControlPointLogs()
        {
            try
            {
                Instance.SubscribeToId(Context, (long)WebAPILogType.ControlPointLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeControlPointLogs")]
        public void UnsubscribeControlPointLogs()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.ControlPointLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeSystemLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeSystemLogs()
        {
            try
            {
                Instance.SubscribeToId(Context, (long)WebAPILogType.SystemLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeSystemLogs")]
        public void UnsubscribeSystemLogs()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.SystemLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeOperatorLogs")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log)]
        public void SubscribeOperatorLogs()
        {
            try
            {
                Instance.SubscribeToId(Context, (long)WebAPILogType.OperatorLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeOperatorLogs")]
        public void UnsubscribeOperatorLogs()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.OperatorLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        /// <summary>
        /// The attribute lists both the Log and Alarm rights for alarm subscriptions, unlike the
        /// log-only subscribe methods above.
        /// </summary>
        [HubMethodName("SubscribeAlarms")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log, WebAPIOperatorRight.Alarm)]
        public void SubscribeAlarms()
        {
            try
            {
                Instance.SubscribeToId(Context, (long)WebAPILogType.AlarmRaisedLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeAlarms")]
        public void UnsubscribeAlarms()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.AlarmRaisedLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("SubscribeAlarmsCleared")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Log, WebAPIOperatorRight.Alarm)]
        public void SubscribeAlarmsCleared()
        {
            try
            {
                Instance.SubscribeToId(Context, (long)WebAPILogType.AlarmClearLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("UnsubscribeAlarmsCleared")]
        public void UnsubscribeAlarmsCleared()
        {
            try
            {
                Instance.UnsubscribeFromId(Context, (long)WebAPILogType.AlarmClearLogType);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        [HubMethodName("Unsubscribe")]
        public void Unsubscribe()
        {
            try
            {
                // Removes all of this connection's subscriptions in one call, whatever types were
                // subscribed.
                Instance.Unsubscribe(Context);
            }
            catch (HubException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        /// <summary>
        /// Converts client-supplied names to long ids, ignoring case and skipping entries that do
        /// not parse. For example, ["systemlogtype", "Bogus"] yields only the id of SystemLogType.
        /// The list is fully built before it is returned, so parsing finishes before the caller
        /// touches Instance.
        /// </summary>
        private IEnumerable<long> ParseEnumTypes(IEnumerable<string> logTypes)
        {
            var ret = new List<long>();
            foreach (var it in logTypes)
            {
                try
                {
                    // Enum.Parse also accepts numeric strings, including numbers with no named
                    // member. Null or whitespace items throw ArgumentException or its subclass
                    // ArgumentNullException and are skipped. A number too large for the enum's
                    // underlying type throws OverflowException, which is not caught here and
                    // reaches the caller's handler.
                    ret.Add((long) (WebAPILogType) Enum.Parse(typeof (WebAPILogType), it, true));
                }
                catch (ArgumentException)
                {
                }
            }
            // Empty input, or input where every name was invalid, returns an empty list, which is
            // still passed on to SubscribeToId or UnsubscribeFromId.
            return ret;
        }
    }
}
