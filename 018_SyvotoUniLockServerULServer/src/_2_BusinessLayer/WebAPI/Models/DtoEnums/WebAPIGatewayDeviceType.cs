/*
 * Converts gateway connections between the domain pair of LocalityConnectionType and CV72Version
 * and the single Web API WebAPIGatewayDeviceType. Going out, MapToDto folds the connection type
 * and CV72 version into one device value. Coming in, the device value alone is not enough:
 * MapToDomain also takes the WebAPIGatewayType category to tell COM connections apart, and
 * MapToCv72Version recovers the version that MapToDomain drops.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIGatewayDeviceTypeMapper
    {
        /// <summary>
        /// Returns null for connection types that have no device equivalent, for example Serial,
        /// which has no case and so takes the default branch.
        /// </summary>
        public static WebAPIGatewayDeviceType? MapToDto(LocalityConnectionType type, CV72Version cv72Version)
        {
            switch (type)
            {
                // Terminal-server and direct COM connections both become COM here, so the
                // difference between them survives only in the separate WebAPIGatewayType
                // category.
                case LocalityConnectionType.COMPortTerminalServer:
                    return WebAPIGatewayDeviceType.COM;
                case LocalityConnectionType.DirectCOMPort:
                    return WebAPIGatewayDeviceType.COM;
                case LocalityConnectionType.CV72:
                    if (cv72Version == CV72Version.CV72_V2)
                    {
                        return WebAPIGatewayDeviceType.CV72V2;
                    }
                    if (cv72Version == CV72Version.CV72_V1)
                    {
                        return WebAPIGatewayDeviceType.CV72V1;
                    }
                    // A CV72 connection whose version is neither V1 nor V2, such as
                    // CV72Version.Unknown, breaks out of the switch and reaches the final return
                    // null.
                    break;
                case LocalityConnectionType.USB:
                    return WebAPIGatewayDeviceType.USB;
                case LocalityConnectionType.IP2COM:
                    return WebAPIGatewayDeviceType.IPToGSM;

                default:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// A null type or any device that is not CV72 yields CV72Version.Unknown.
        /// </summary>
        public static CV72Version MapToCv72Version(WebAPIGatewayDeviceType? type)
        {
            if (type.HasValue)
            {
                switch (type.Value)
                {
                    case WebAPIGatewayDeviceType.CV72V1:
                        return CV72Version.CV72_V1;
                    case WebAPIGatewayDeviceType.CV72V2:
                        return CV72Version.CV72_V2;
                }
            }
            return CV72Version.Unknown;
        }
        /// <summary>
        /// A null type, or a value with no case, falls through to the throw at the end of the
        /// method.
        /// </summary>
        public static LocalityConnectionType MapToDomain(WebAPIGatewayDeviceType? type, WebAPIGatewayType? category)
        {
            if (type.HasValue) {
                switch (type.Value) {
                    case WebAPIGatewayDeviceType.COM:
                        // Example: COM with category COM gives DirectCOMPort, COM with Modem gives
                        // COMPortTerminalServer, and COM with any other category, including null,
                        // gives Serial.
                        if (category == WebAPIGatewayType.COM)
                        {
                            return LocalityConnectionType.DirectCOMPort;
                        }
                        if (category == WebAPIGatewayType.Modem)
                        {
                            return LocalityConnectionType.COMPortTerminalServer;
                        }
                        return LocalityConnectionType.Serial;
                    case WebAPIGatewayDeviceType.IPToGSM:
                        return LocalityConnectionType.IP2COM;
                    case WebAPIGatewayDeviceType.USB:
                        return LocalityConnectionType.USB;
                    // Both CV72 devices collapse into one connection type, and the version is read
                    // back through MapToCv72Version.
                    case WebAPIGatewayDeviceType.CV72V1:
                        return LocalityConnectionType.CV72;
                    case WebAPIGatewayDeviceType.CV72V2:
                        return LocalityConnectionType.CV72;
                }
            }
            throw new ArgumentOutOfRangeException(@"type", type, null);
        }
}

    /// <summary>
    /// Defines the available types for accessing locker locations.
    /// </summary>
    public enum WebAPIGatewayDeviceType
    {
        /// <summary>
        /// COM port is an android port type used for both direct connection and terminal server connection.
        /// Further categorization is specified by the Communication type field.
        /// </summary>
        [Obsolete("Please use (new) WebAPIGatewayDeviceType.IP instead.")]
        COM,
        [Obsolete("Please use (new) WebAPIGatewayCategory.Modem instead")]
        IPToGSM,
        [Obsolete("Please use (new) WebAPIGatewayDeviceType.USB")]
        USB,
        CV72V1,
        CV72V2
    }
}
