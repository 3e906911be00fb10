/*
 * Exposes SignalR client-to-server calls that subscribe a connection to changes of control points,
 * gateways and gateway connectors, and that remove those subscriptions. Each subscribe method
 * parses its string ids with the inherited ParseIds, tags them with the WebAPIUniLockObjectType
 * matching the method, and hands them with the caller's Context to the injected
 * IOperationHubInstance. In the OperationHubInstance shown here, each Guid is mapped to an oid and
 * the poller item's Updated event is hooked, so later polls push ObjectStatusUpdated to the
 * subscribed connections. Every method handles errors the same way: a HubException passes through,
 * and anything else is logged and rewrapped.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation
{
    /// <summary>
    /// SignalR hub for subscriptions to control point, gateway and gateway connector changes.
    /// </summary> 
    [HubName(OperationHubName)]
    [AuthorizationSignalR]
    public class OperationHub : HubAbstraction
    {
        /// <summary>
        /// Hub name.
        /// </summary>
        public const string OperationHubName = "OperationHub";

        /// <summary>
        /// OperationHubInstance instance.
        /// </summary>
        protected IOperationHubInstance Instance;

        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor for this hub class.
        /// </summary>
        public OperationHub(IOperationHubInstance instance) : base(instance)
        {
            // Stored as the typed interface so the hub can call the Guid-based SubscribeToId,
            // UnsubscribeFromId and Unsubscribe members it exposes.
            Instance = instance;
        }

        #region SignalR_Client->Server Actions
        /// <summary>
        /// Subscribe to operation control point id changes.
        /// </summary>
        [HubMethodName("SubscribeChangesControlPoint")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.ControlPoint)]
        public void SubscribeChangesControlPoint(string id)
        {
            try
            {
                // In OperationHubInstance, a Guid whose oid converts to 0, or whose poller control
                // point is not found, is not added to its subscribed map and gets no Updated
                // handler.
                Instance.SubscribeToId(Context, ParseIds(id), WebAPIUniLockObjectType.ControlPoint);
            }
            catch (HubException)
            {
                // Rethrown as is so a HubException raised by the instance keeps its own message
                // and data for the client.
                throw;
            }
            catch (Exception e)
            {
                // Logged here because the HubException built below keeps only the message and
                // Data, not the original stack.
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        /// <summary>
        /// Subscribe to operation control point ids changes.
        /// </summary>
        [HubMethodName("SubscribeChangesControlPoints")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.ControlPoint)]
        public void SubscribeChangesControlPoints(IEnumerable<string> ids)
        {
            try
            {
                // In OperationHubInstance, the ControlPoint type selects
                // PollerObjectsFinder.GetPLControlUnit; an id already in its subscribed map skips
                // the poller lookup and only reuses the converted oid.
                Instance.SubscribeToId(Context, ParseIds(ids), WebAPIUniLockObjectType.ControlPoint);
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
        /// Subscribe to operation gateway id changes.
        /// </summary>
        [HubMethodName("SubscribeChangesGateway")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Gateway)]
        public void SubscribeChangesGateway(string id)
        {
            try
            {
                // The Gateway type makes OperationHubInstance look the oid up with GetPLLocality;
                // the same Gateway right also guards the connector methods below.
                Instance.SubscribeToId(Context, ParseIds(id), WebAPIUniLockObjectType.Gateway);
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
        /// Subscribe to operation gateway ids changes.
        /// </summary>
        [HubMethodName("SubscribeChangesGateways")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Gateway)]
        public void SubscribeChangesGateways(IEnumerable<string> ids)
        {
            try
            {
                Instance.SubscribeToId(Context, ParseIds(ids), WebAPIUniLockObjectType.Gateway);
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
        /// Subscribe to operation gateway connector id changes.
        /// </summary>
        [HubMethodName("SubscribeChangesGatewayConnector")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Gateway)]
        public void SubscribeChangesGatewayConnector(string id)
        {
            try
            {
                // OperationHubInstance resolves GatewayConnector ids through
                // PollerObjects.FindPLLocalityConnection rather than PollerObjectsFinder, yet this
                // method requires only the Gateway right.
                Instance.SubscribeToId(Context,
                    ParseIds(id),
                    WebAPIUniLockObjectType.GatewayConnector);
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
        /// Subscribe to operation gateway connector ids changes.
        /// </summary>
        [HubMethodName("SubscribeChangesGatewayConnectors")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Gateway)]
        public void SubscribeChangesGatewayConnectors(IEnumerable<string> ids)
        {
            try
            {
                // On later polls, connector changes are reloaded by Guid from
                // GatewayConnectorDataAccessor and sent only when the lookup returns a RootDto.
                Instance.SubscribeToId(Context,
                    ParseIds(ids),
                    WebAPIUniLockObjectType.GatewayConnector);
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
        /// Unsubscribe from group of operation ids changes.
        /// </summary> 
        [HubMethodName("UnsubscribeChanges")]
        public void UnsubscribeChanges(IEnumerable<string> ids)
        {
            try
            {
                // No type is given. In OperationHubInstance, only Guids already in its subscribed
                // map are removed and the others are skipped silently; an entry leaves the map
                // once no connection is subscribed to its oid.
                Instance.UnsubscribeFromId(Context,
                    ParseIds(ids));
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
        /// Unsubscribe from operation id changes.
        /// </summary>
        [HubMethodName("UnsubscribeChange")]
        public void UnsubscribeChange(string id)
        {
            try
            {
                // Single-id form; OperationHubInstance calls the base removal only when the Guid
                // is in its subscribed map, so an unknown id does nothing.
                Instance.UnsubscribeFromId(Context,
                    ParseIds(id));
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
        /// Unsubscribe from all operation changes.
        /// </summary>
        [HubMethodName("Unsubscribe")]
        public void Unsubscribe()
        {
            try
            {
                // OperationHubInstance.OnDisconnected calls this same instance method before the
                // base handler, so a client that drops without calling Unsubscribe still loses its
                // subscriptions.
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
        #endregion
    }
}
