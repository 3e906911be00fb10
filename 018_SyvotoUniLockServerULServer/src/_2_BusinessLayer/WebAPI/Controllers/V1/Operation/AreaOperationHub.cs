/*
 * Exposes SignalR client-to-server calls that let a connection subscribe to and unsubscribe from
 * operation area events. Each method hands the caller's Context to the injected
 * IAreaOperationHubInstance, which does the subscription work, so the hub itself keeps no
 * per-connection state. Subscribe calls carry the Area operator-right attribute and tag ids as
 * WebAPIUniLockObjectType.Area, while unsubscribe calls carry no right attribute and pass ids
 * without a type. Every method handles errors the same way: a HubException passes through, and
 * anything else is logged and rewrapped as a HubException for the client.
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
    /// SignalR hub for subscriptions to operation area events.
    /// </summary> 
    [HubName(AreaHubName)]
    [AuthorizationSignalR]
    public class AreaOperationHub : HubAbstraction
    {
        /// <summary>
        /// Hub name.
        /// </summary>
        public const string AreaHubName = "AreaOperationHub";

        /// <summary>
        /// AreaOperationHubInstance instance.
        /// </summary>
        protected IAreaOperationHubInstance Instance;

        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor for this hub class.
        /// </summary>
        public AreaOperationHub(IAreaOperationHubInstance instance) : base(instance)
        {
            // Kept as the typed interface, alongside the copy given to the base, so hub methods
            // can reach the area-specific SubscribeToId and UnsubscribeFromId overloads.
            Instance = instance;
        }

        #region SignalR_Client->Server Actions

        /// <summary>
        /// Subscribe to all user's operation areas.
        /// </summary> 
        [HubMethodName("SubscribeAllAreas")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Area)]
        public void SubscribeAllAreas()
        {
            try
            {
                // Passes the fixed id -1 with no parsed ids and no object type, so this reaches a
                // different SubscribeToId overload than SubscribeAreas does.
                Instance.SubscribeToId(Context, -1);
            }
            catch (HubException)
            {
                // A HubException is rethrown unchanged so its message and data reach the client
                // without being logged or wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is logged here, because the HubException built below carries
                // only the message and Data, not the original exception or its stack.
                _logger.Error(e);
                throw new HubException(e.Message, e.Data);
            }
        }

        /// <summary>
        /// Subscribe to events from list of operation area ids.
        /// </summary> 
        [HubMethodName("SubscribeAreas")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Area)]
        public void SubscribeAreas(IEnumerable<string> ids)
        {
            try
            {
                // The string ids go through the inherited ParseIds before the call; if ParseIds
                // throws, that exception lands in the generic catch below and reaches the client
                // as a HubException.
                Instance.SubscribeToId(Context,
                    ParseIds(ids),
                    WebAPIUniLockObjectType.Area);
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
        /// Subscribe to events from operation area id.
        /// </summary>
        [HubMethodName("SubscribeArea")]
        [TypeAuthorizationSignalR(WebAPIOperatorRight.Area)]
        public void SubscribeArea(string id)
        {
            try
            {
                // Same path as SubscribeAreas, but for one string id through the single-string
                // ParseIds overload.
                Instance.SubscribeToId(Context,
                    ParseIds(id),
                    WebAPIUniLockObjectType.Area);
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
        /// Unsubscribe from group of operation area ids events.
        /// </summary> 
        [HubMethodName("UnsubscribeAreas")]
        public void UnsubscribeAreas(IEnumerable<string> ids)
        {
            try
            {
                // Unlike the subscribe calls, no object type is passed, and the method is not
                // marked with the Area right attribute.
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
        /// Unsubscribe from operation area id events.
        /// </summary>
        [HubMethodName("UnsubscribeArea")]
        public void UnsubscribeArea(string id)
        {
            try
            {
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
        /// Unsubscribe from all operation events.
        /// </summary>
        [HubMethodName("Unsubscribe")]
        public void Unsubscribe()
        {
            try
            {
                // Takes only the Context and no ids, so the instance decides what this connection
                // is unsubscribed from.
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
