/*
 * SignalR hub for IIntegrationClient callers. It forwards connect, disconnect and reconnect to an
 * injected IHubInstance, and logs any failure before rethrowing it as a HubException carrying the
 * original message and Data. ParseIds gives derived hubs a Guid parser whose format errors are
 * logged and marked Handled, so ErrorHandlingPipelineModule does not log them a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNet.SignalR;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
using Ex = System.Exception;
using HubEx = Microsoft.AspNet.SignalR.HubException;
using SUID = System.Guid;
using Threading = System.Threading;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR
{
    public class HubAbstraction : Hub<IIntegrationClient>
    {
        public HubAbstraction(IHubInstance instance)
        {
            Instance = instance;
        }

        private IHubInstance Instance { get; }
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        public override async Threading.Tasks.Task OnConnected()
        {
            try
            {
                await Instance.OnConnected(Context);
            }
            catch (Ex error)
            {
                Logger.Error(error);
                // Only the message and Data reach the HubException; the original exception type
                // and stack trace are not carried over.
                throw new HubEx(error.Message, error.Data);
            }
        }

        public override async Threading.Tasks.Task OnDisconnected(bool stopCalled)
        {
            try
            {
                await Instance.OnDisconnected(Context, stopCalled);
            }
            catch (Ex error)
            {
                Logger.Error(error);
                throw new HubEx(error.Message, error.Data);
            }
        }

        public override async Threading.Tasks.Task OnReconnected()
        {
            try
            {
                await Instance.OnReconnected(Context);
            }
            catch (Ex error)
            {
                Logger.Error(error);
                throw new HubEx(error.Message, error.Data);
            }
        }

        /// <summary>
        /// A null id makes Guid.Parse throw ArgumentNullException, which is not caught and passes
        /// through unwrapped.
        /// </summary>
        protected SUID ParseIds(string id)
        {
            try
            {
                return SUID.Parse(id);
            }
            catch (FormatException exception)
            {
                exception.Data.Add("Attemted value", id);
                exception.Data.Add("Handled", true);
                Logger.Error(exception);
                throw new HubEx(exception.Message, exception.Data);
            }
        }

        protected IEnumerable<SUID> ParseIds(IEnumerable<string> ids)
        {
            // Lazy: the ids are parsed, and a bad one throws, only when the result is enumerated.
            return ids.Select(ParseIds);
        }
    }
}
