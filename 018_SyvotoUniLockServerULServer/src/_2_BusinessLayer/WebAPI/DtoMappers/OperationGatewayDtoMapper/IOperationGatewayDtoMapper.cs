/*
 * Declares the mapping that turns gateway runtime data (polling statuses, locality and connection
 * live data, communication handlers, firmware, network and device details) into WebAPI DTOs.
 * MapToDto takes the widest set of inputs and returns a whole OperationGatewayDto. The narrower
 * methods each take one piece of that data and return one section-sized DTO, so a caller can build
 * the full gateway view in one call or a single section on its own. Mapping runs one way: no
 * method takes a DtoModels type as input.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayDtoMapper
{
    public interface IOperationGatewayDtoMapper
    {
        /// <summary>
        /// Takes two PLPollingStatus values, one for the locality and one for its connection,
        /// together with the matching pair of live-data objects, so both sides of the gateway are
        /// reported together. The handlers come as a concrete List.
        /// </summary>
        OperationGatewayDto MapToDto(PLPollingStatus localityPollingStatus,
                                     PLPollingStatus localityConnectionPollingStatus,
                                     ILocalityLiveData localityLiveData,
                                     ILocalityConnectionLiveData localityConnectionLiveData,
                                     List<ILocalityCommunicationHandler> connectionHandlers);

        /// <summary>
        /// Device status draws on three inputs: the locality, its EncryptionStatusValue and the
        /// current IFullSoftware firmware. MapToDeviceCv72Dto takes the same two extra arguments.
        /// </summary>
        DeviceStatusDto MapToDeviceStatusDto(ILocality locality, EncryptionStatusValue encryptionStatus, IFullSoftware currentFirmware);

        DeviceJumpersDto MapToDeviceJumpersDto(Jumpers jumpers);

        /// <summary>
        /// Uses the same live-data pair as MapToDto but no PLPollingStatus, so connection info can
        /// be built without polling state.
        /// </summary>
        PollingConnectionInfoDto MapToGatewayConnectionInfoDto(ILocalityLiveData localityLiveData, 
                                                               ILocalityConnectionLiveData localityConnectionLiveData);

        DeviceNetworkInformationDto MapToDeviceNetworkInformationDto(IIPDeviceNetworkInfomation deviceinfo);

        DevicePingTimesDto MapToDevicePingTimesDto(PingTimes pingTimes);

        /// <summary>
        /// The two MapToFirmwareInformationDto overloads both return DeviceFirmwareDto, one from a
        /// ULSoftwareVersion and one from an IFullSoftware, so firmware reports share one shape
        /// whichever source the caller holds.
        /// </summary>
        DeviceFirmwareDto MapToFirmwareInformationDto(ULSoftwareVersion currentFirmware);

        DeviceFirmwareDto MapToFirmwareInformationDto(IFullSoftware currentFirmware);

        /// <summary>
        /// Builds a status from just an id, a WebAPIUniLockObjectType and a ULNodeStatus, with no
        /// live-data object, so it is not tied to one kind of object.
        /// </summary>
        ObjectConnectionStatusDto MapToObjectConnectionStatusDto(Guid id, Models.DtoEnums.WebAPIUniLockObjectType type, Common.Types.DataContracts.Enums.ULNodeStatus status);

        /// <summary>
        /// Of the four CV device mappers, only this one also takes encryption status and firmware;
        /// the others take only their own locality interface.
        /// </summary>
        DeviceCV72Dto MapToDeviceCv72Dto(ILDLocalityIP localityIP, EncryptionStatusValue encryptionStatus, IFullSoftware currentFirmware);

        DeviceCV61Dto MapToDeviceCv61Dto(ILDLocalityCV61 ldLocality61);

        DeviceCV12Dto MapToDeviceCv12Dto(ILDLocalityCV12 ldLocalityCv12);

        DeviceCV10Dto MapToDeviceCv10Dto(ILDLocalityCV10 ldLocalityCv10);

        ConnectionTimingDto MapToConnectionTimingDto(ILDLocalityTimed lDLocalityTimed);

        ConnectionHistoryDto MapToConnectionHistoryDto(ILocalityLiveData localityLiveData);

        DeviceGSMModuleDto MapToDeviceGsmModuleDto(Syvoto.UniLock.Common.Types.DataContracts.EventObjects.GSMModule GsmModuleInfo);

        DeviceCommunicationDto MapToDeviceCommunicationDto(Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters DataCounters);

        /// <summary>
        /// Combines one PLPollingStatus with locality live data and a string-keyed dictionary of
        /// LDControlPoint, so control points can be looked up by key while the DTO is built.
        /// </summary>
        PollingStatusDto MapToGatewayPollingStatusDto(PLPollingStatus pollingStatus, 
                                                      ILocalityLiveData localityLiveData,
                                                      Dictionary<string, LDControlPoint> controlPointDictionary);

        /// <summary>
        /// Takes an IObjectOnlineStatus, not an ILocalityLiveData as the parameter name suggests,
        /// plus the pollingAktiv flag.
        /// </summary>
        ConnectionStateDto MapToConnectionStateDto(IObjectOnlineStatus localityLiveData, bool pollingAktiv);
    }
}
