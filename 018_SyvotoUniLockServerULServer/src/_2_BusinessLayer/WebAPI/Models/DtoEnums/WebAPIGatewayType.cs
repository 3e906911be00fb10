using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Gives the connection category shown by the web interface. Several internal types share
    /// Modem, so this cannot be reversed alone and needs the device type too.
    /// </summary>
    public class WebAPIGatewayTypeMapper
    {
        public static WebAPIGatewayType? MapToDto(LocalityConnectionType type)
        {
            switch (type)
            {
                case LocalityConnectionType.Serial:
                {
                    // serial type is not defined on web api models - Defaulted as not found (don't serialize)
                    return default(WebAPIGatewayType?);
                }
                case LocalityConnectionType.DirectCOMPort:
                {
                    return WebAPIGatewayType.COM;
                }
                case LocalityConnectionType.COMPortTerminalServer:
                {
                    return WebAPIGatewayType.Modem;
                }
                case  LocalityConnectionType.USB:
                {
                    return WebAPIGatewayType.USB;
                }
                // IP2COM shares the Modem category with terminal server connections. The two are
                // told apart by the device type (IPToGSM against COM).
                case LocalityConnectionType.IP2COM:
                {
                    return WebAPIGatewayType.Modem;
                }
                case LocalityConnectionType.CV72:
                {
                    return WebAPIGatewayType.IP;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException(@"type", type, null);
                }
            }
        }
}

    /// <summary>
    /// The connection category for the pollers.
    /// </summary>
    public enum WebAPIGatewayType
    {
        /// <summary>
        /// Used when the connection type does not require a port name.
        /// </summary>
        Undefined,
        /// <summary>
        /// Used for direct connection through COM port.
        /// </summary>
        COM,
        /// <summary>
        /// Used for connection through a network router that may also include a modem.
        /// </summary>
        Modem,
        /// <summary>
        /// Used when the connection is USB.
        /// </summary>
        USB,
        /// <summary>
        /// Used when the connection is over a 3G GSM cellular data network.
        /// </summary>
        IP
    }
}
