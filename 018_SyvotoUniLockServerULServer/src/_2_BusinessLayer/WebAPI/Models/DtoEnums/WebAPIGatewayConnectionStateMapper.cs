/*
 * Converts a gateway connection status from the event objects contract to the Web API connection
 * state, mapping Opening, Open, Closing, Closed and Failed one to one by explicit case.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIGatewayConnectionStateMapper
    {
        public static WebAPIGatewayConnectionState MapToDto(ConnectionStatus status)
        {
            switch (status)
            {
                case ConnectionStatus.Opening:
                    return WebAPIGatewayConnectionState.Opening;
                case ConnectionStatus.Open:
                    return WebAPIGatewayConnectionState.Open;
                case ConnectionStatus.Closing:
                    return WebAPIGatewayConnectionState.Closing;
                case ConnectionStatus.Closed:
                    return WebAPIGatewayConnectionState.Closed;
                case ConnectionStatus.Failed:
                    return WebAPIGatewayConnectionState.Failed;
                default:
                    // Any other status value throws instead of mapping to a default state, so a
                    // new connection status needs its own case here before it can reach the API.
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }
    }
}
