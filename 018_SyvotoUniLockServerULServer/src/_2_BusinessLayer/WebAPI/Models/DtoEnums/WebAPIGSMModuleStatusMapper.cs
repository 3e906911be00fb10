/*
 * Converts the GSM module status reported for a device to the Web API GSM module status. The
 * switch pairs eight members by identical names: the initializing, network-connecting and
 * connected states, plus three error states.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIGSMModuleStatusMapper
    {
        public static WebAPIGSMModuleStatus MapToDto(GSMModuleStatus GsmStatus)
        {
            switch (GsmStatus)
            {
                case GSMModuleStatus.Unknown:
                    return WebAPIGSMModuleStatus.Unknown;
                case GSMModuleStatus.Initializing:
                    return WebAPIGSMModuleStatus.Initializing;
                case GSMModuleStatus.Connecting_GSMNet:
                    return WebAPIGSMModuleStatus.Connecting_GSMNet;
                case GSMModuleStatus.Connected_GSMNet:
                    return WebAPIGSMModuleStatus.Connected_GSMNet;
                case GSMModuleStatus.Connected_Gateway:
                    return WebAPIGSMModuleStatus.Connected_Gateway;
                case GSMModuleStatus.Error_SIMCardHasPINCode:
                    return WebAPIGSMModuleStatus.Error_SIMCardHasPINCode;
                case GSMModuleStatus.Error_MissingSIMCard:
                    return WebAPIGSMModuleStatus.Error_MissingSIMCard;
                case GSMModuleStatus.Error_NoResponseFromModule:
                    return WebAPIGSMModuleStatus.Error_NoResponseFromModule;
                default:
                    // A status outside the eight listed cases throws, and nameof reports the
                    // parameter as GsmStatus. Any caller converting a device reading must be ready
                    // to handle this exception.
                    throw new ArgumentOutOfRangeException(nameof(GsmStatus), GsmStatus, null);
            }
        }
    }
}
