/*
 * Derives the polling action reported to API clients from a poller status and one or two
 * connection states. The first overload looks at the gateway state alone. The second checks the
 * connector first and looks at the gateway only when the connector is Open. Both give a Pause
 * action priority over any connection state.
 */
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIPollingActionMapper
    {
        public static WebAPIPollingAction MapToWebAPIPollingAction(PLPollingStatus pollingStatus, WebAPIGatewayConnectionState gatewayConnectionState)
        {
            // The comparison is exact and case-sensitive, and a null PollingAction simply fails
            // it, since string equality accepts null.
            if (pollingStatus.PollingAction == "Pause")
                return WebAPIPollingAction.CommunicationDelay;
            if (gatewayConnectionState == WebAPIGatewayConnectionState.Open)
            {
                // A nonzero OID is required for either action, and Polling is tested before
                // Checking, so a status with both set reports Polling.
                if (pollingStatus.OID != 0 && pollingStatus.Polling)
                    return WebAPIPollingAction.Polling;
                if (pollingStatus.OID != 0 && pollingStatus.Checking)
                    return WebAPIPollingAction.Checking;
                // Expect to enter The unknown state of gateway is open and not doing polling, connecting or disconnecting
            }
            else if (gatewayConnectionState == WebAPIGatewayConnectionState.Closed)
                return WebAPIPollingAction.ConnectionDelay;
            else if (gatewayConnectionState == WebAPIGatewayConnectionState.Opening)
                return WebAPIPollingAction.Connecting;
            else if (gatewayConnectionState == WebAPIGatewayConnectionState.Closing)
                return WebAPIPollingAction.Disconnecting;

            // Reached when the gateway is Open but neither polling nor checking, or when the state
            // is none of the four listed.
            return WebAPIPollingAction.Unknown;
        }

        public static WebAPIPollingAction MapToWebAPIPollingAction(PLPollingStatus pollingStatus, WebAPIGatewayConnectionState connectorConnectionState, WebAPIGatewayConnectionState gatewayConnectionState)
        {
            if (pollingStatus.PollingAction == "Pause")
                return WebAPIPollingAction.CommunicationDelay;

            //Only matters if the Connector is connected, otherwise no polling/checking can take place
            if (connectorConnectionState == WebAPIGatewayConnectionState.Open)
            {
                if (gatewayConnectionState == WebAPIGatewayConnectionState.Open)
                {
                    if (pollingStatus.OID != 0 && pollingStatus.Polling)
                        return WebAPIPollingAction.Polling;
                    if (pollingStatus.OID != 0 && pollingStatus.Checking)
                        return WebAPIPollingAction.Checking;
                }
                // Unlike the first overload, an open connector whose gateway is not open, or is
                // open but idle, reports ConnectionDelay rather than Unknown. For example,
                // connector Open, gateway Open, OID 5, Polling false and Checking true gives
                // Checking, while Checking false gives ConnectionDelay.
                return WebAPIPollingAction.ConnectionDelay;
            }
            else if (connectorConnectionState == WebAPIGatewayConnectionState.Opening)
                return WebAPIPollingAction.Connecting;
            else if (connectorConnectionState == WebAPIGatewayConnectionState.Closing)
            {
                return WebAPIPollingAction.Disconnecting;
            }
            else if (connectorConnectionState == WebAPIGatewayConnectionState.Closed)
                return WebAPIPollingAction.ConnectionDelay;
            return WebAPIPollingAction.Unknown;
        }
    }
}
