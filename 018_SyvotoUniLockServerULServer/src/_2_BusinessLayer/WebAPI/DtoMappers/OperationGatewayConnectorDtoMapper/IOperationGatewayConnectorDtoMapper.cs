#region << Using >>

using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Operation = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs;
using Device = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;
using Status = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayConnectorDtoMapper
{
    /// <summary>
    /// Interface for the Mapper of the assigned GatewayconnectorOperationController as per definition
    /// </summary>
    public interface IOperationGatewayConnectorDtoMapper
    {
        /// <summary>
        /// Fills the Operation Status Dto with information from the database
        /// </summary>
        /// <param name="guid">Oid of the controlpoint</param> 
        /// <param name="pollingStatus">extracted from the controlpoint connection and tells if the gateway is connected to the remote controlpoint</param>
        /// <param name="localityConnectionLiveData">localityConnectionLiveData of the connectorgateway</param>
        /// <param name="communicationHandlers">Communicationhandlers, to determine the remote controlpointOids (0 is unconfined)</param>
        OperationGatewayConnectorDto MapToDto(Guid guid, PLPollingStatus pollingStatus, ILocalityConnectionLiveData localityConnectionLiveData, List<ILocalityCommunicationHandler> communicationHandlers);

        /// <summary>
        /// Maps the Information about the Polling Status to the Gateway polling status dto
        /// </summary>
        /// <param name="pollingStatus">polling information</param>
        /// <param name="localityConnectionLiveData">connection information</param>
        /// <param name="communicationHandlers">comm handlers with controlpoint assigned</param>
        Operation.GatewayConnectorPollingStatusDto MapToGatewayPollingStatusDto(PLPollingStatus pollingStatus, ILocalityConnectionLiveData localityConnectionLiveData, List<ILocalityCommunicationHandler> communicationHandlers);

        /// <summary>
        /// Maps the GSMModuleNetworkStatistics Signal and the GSMModuleNetworkStatistics Bit Error Rate into an object of Type DeviceGSMModuleDto
        /// </summary>
        /// <param name="GSMModuleNetStatistics">Containing the information provided by the controlpoint</param>
        /// <returns>A DeviceGSMModuleDto</returns>
        Device.DeviceGSMModuleDto MapToDeviceGsmModuleDto(GSMModuleNetworkStatistics GSMModuleNetStatistics);

        /// <summary>
        /// Sets the values of A DeviceModemDto to false as these values are not supported
        /// </summary>
        /// <returns></returns>
        Device.DeviceModemDto MapToDeviceModemDto();

        /// <summary>
        /// provides the Information that can be retrieved from a LdConnectionV2
        /// </summary>
        /// <param name="ldconnection">points to LdConnectionV2</param>
        /// <returns>DeviceCV17Dto</returns>
        Device.DeviceCV17Dto MapToDeviceCv17Dto(ILocalityConnectionLiveDataProtocolV2 ldconnection);

        /// <summary>
        /// Retrieves the Information related to the status of the Device
        /// </summary>
        /// <param name="localityConnectionLiveData">the object where the states are extracted from</param>
        /// <returns>DeviceStatusDto with the connection status</returns>
        Device.DeviceStatusDto MapToConnectionDeviceStatusDto(ILocalityConnectionLiveData localityConnectionLiveData);


        /// <summary>
        /// Maps the information about the connection state of the ConnectionGateway
        /// </summary>
        /// <param name="OnlineStatus">extracted from the ipGateway connection and tells if the gateway is online</param>
        /// <param name="pollingAktiv">extracted from the ipGateway connection and tells if the gateway is Polling Active</param>
        /// <returns>returns the gateway information in the ConnectionStateDto</returns>
        Status.ConnectionStateDto MapToConnectionStateDto(IObjectOnlineStatus OnlineStatus, bool pollingAktiv);

        /// <summary>
        /// Fills the DeviceNetworkInformationDto with information from the Database
        /// </summary>
        /// <param name="deviceinfo">IPDeviceNetworkInfomation from which we extract information</param>
        Device.DeviceNetworkInformationDto MapToDeviceNetworkInformationDto(IIPDeviceNetworkInfomation deviceinfo);

        /// <summary>
        /// Fills the NetworkCommunicationDto with information from the Database
        /// </summary>
        /// <param name="DataCounters">KPunkt Counters to extract information from</param>
        Device.DeviceCommunicationDto MapToDeviceCommunicationDto(DataCounters DataCounters);

        /// <summary>
        /// Fills the FirmwareInformationDto with information from the Database
        /// </summary>
        /// <param name="currentFirmware">The interface that contains MAC, Version and FirmwareChecksum</param>
        Device.DeviceFirmwareDto MapToFirmwareInformationDto(IFullSoftware currentFirmware);

        /// <summary>
        /// Fills the PingTimesDto with information from the Database
        /// </summary>
        /// <param name="pingTimes">PingTimes from which informations are extracted</param>
        Device.DevicePingTimesDto MapToDevicePingTimesDto(PingTimes pingTimes);
    }
}
