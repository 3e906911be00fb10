/*
 * Turns a gateway's live status objects into the DTO tree returned by the Web API. MapToDto is the
 * entry point. It validates its inputs and indexes every control unit of the given communication
 * handlers by name. It then fills each part of the gateway DTO through the public sub-mappers:
 * connection state, polling status, device status, connection info and a connector reference. The
 * device part is chosen by testing the locality against the CV10, CV12, CV61 and CV72 interfaces
 * in turn. The mapper keeps no state of its own; object identifiers and string cleanup come from
 * the WebApiMapper base, which receives the data utility passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayDtoMapper
{
    public class OperationGatewayDtoMapper : WebApiMapper, IOperationGatewayDtoMapper
    {
        public OperationGatewayDtoMapper(IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        {
        }

        /// <summary>
        /// Assembles the full gateway DTO. The four status and live-data arguments are checked
        /// first, so a missing one fails with ArgumentNullException before any mapping starts.
        /// Polling data and connection data come from separate PLPollingStatus and live-data
        /// objects; the locality's own polling status feeds the polling section.
        /// </summary>
        public OperationGatewayDto MapToDto(
            PLPollingStatus localityPollingStatus,
            PLPollingStatus localityConnectionPollingStatus,
            ILocalityLiveData localityLiveData, 
            ILocalityConnectionLiveData localityConnectionLiveData, List<ILocalityCommunicationHandler> connectionHandlers)
        {
            if (localityPollingStatus == null)
            {
                throw new ArgumentNullException("localityPollingStatus");
            }

            if (localityConnectionPollingStatus == null)
            {
                throw new ArgumentNullException("localityConnectionPollingStatus");
            }

            if (localityLiveData == null)
            {
                throw new ArgumentNullException("localityLiveData");
            }

            if (localityConnectionLiveData == null)
            {
                throw new ArgumentNullException("localityConnectionLiveData");
            }

            var locality = localityLiveData.Locality;
            // Flattens the control units of all handlers into one lookup keyed by Name.
            // ToDictionary throws if two units across the handlers share a name. The polling
            // section uses this lookup to turn last checked and last polled names into control
            // point references.
            var controlPointDictionary = connectionHandlers.SelectMany(x => x.ControlUnits).ToDictionary(key => key.Name);

            // Device firmware is only available when the live data also implements
            // IProtocol2FirmwareUnit; otherwise a null firmware is handed to the device mapper.
            return new OperationGatewayDto()
            {
                Guid = locality.Guid,
                Name = locality.Name,
                State = MapToConnectionStateDto(localityLiveData.OnlineStatus, localityLiveData.PollingAktiv),
                Polling = MapToGatewayPollingStatusDto(localityPollingStatus, localityLiveData, controlPointDictionary),
                Device = MapToDeviceStatusDto(locality, localityLiveData.EncryptionKeyStatus, (localityLiveData as IProtocol2FirmwareUnit)?.CurrentFirmware),
                GatewayConnectionInfo = MapToGatewayConnectionInfoDto(localityLiveData, localityConnectionLiveData),
                GatewayConnector = new ObjectReferenceDto(
                    MapIdToObjectIdentifier(localityConnectionLiveData.OID, WebAPIUniLockObjectType.GatewayConnector),
                    WebAPIUniLockObjectType.GatewayConnector)
            };            
        }

        /// <summary>
        /// LastStatusChange takes the explicit status change time, and the online status goes
        /// through WebAPIObjectOnlineStatusMapper.
        /// </summary>
        public ConnectionStateDto MapToConnectionStateDto(IObjectOnlineStatus OnlineStatus, bool pollingAktiv)
        {
            return new ConnectionStateDto()
            {
                Status = WebAPIObjectOnlineStatusMapper.MapToDto(OnlineStatus.OnlineStatus),
                LastStatusChange = OnlineStatus.LastExplicitStatusChange,
                PollingActive = pollingAktiv
            };
        }

        /// <summary>
        /// Copies the IP device's network settings, passing most strings through the base
        /// SetStringValue. The server name has its NUL characters removed and trailing whitespace
        /// trimmed before that call. DNSName is filled only when the DNS status is Registered;
        /// everything DNSRegistrationNamePattern matches in the registered name is removed. For any
        /// other status it is an empty string.
        /// </summary>
        public DeviceNetworkInformationDto MapToDeviceNetworkInformationDto(IIPDeviceNetworkInfomation deviceinfo)
        {    
            return new DeviceNetworkInformationDto()
            {
                //Converting DeviceName 
                Description = SetStringValue(deviceinfo.Servername?.Replace("\0",string.Empty).Replace("\0",string.Empty).TrimEnd()),
                HostName = SetStringValue(deviceinfo.Hostname),
                DomainName = SetStringValue(deviceinfo.Domain),
                
                //Converting DNS Registration              
                DNSRegistrationAddress = SetStringValue(deviceinfo.RegisteredAddress),
                DNSRegistrationStatus = WebAPIDNSRegistrationStatusMapper.MapToDto(deviceinfo.DNSRegistrationStatus),
                DNSName = deviceinfo.DNSRegistrationStatus == DNSRegistrationCode.Registered ? DNSRegistrationNamePattern.Replace(SetStringValue(deviceinfo.RegisteredDnsName),string.Empty): string.Empty,
                
                //network information (DHCP true/false, ip address, port, and netmask)     
                DHCPEnabled = deviceinfo.DynamicIP,
                IPPort = SetStringValue(deviceinfo.Port),
                IPAddress = SetStringValue(deviceinfo.IP),
                NetMask = SetStringValue(deviceinfo.SubnetMask),
                IPGateway = SetStringValue(deviceinfo.Gateway),
                DynamicDNSEnabled = deviceinfo.DynamicDNS,
                DNSServerAddress = SetStringValue(deviceinfo.DnsAddress),

                //Timestamp
                TimeInDevice = deviceinfo.DeviceTime
            };
        }

        /// <summary>
        /// Each of the four jumpers W1 to W4 is mapped independently from its Status through
        /// WebAPIJumperStateMapper.
        /// </summary>
        public DeviceJumpersDto MapToDeviceJumpersDto(Jumpers jumpers)
        {
            return new DeviceJumpersDto()
            {
                W1 = WebAPIJumperStateMapper.MapToDto(jumpers.W1.Status),
                W2 = WebAPIJumperStateMapper.MapToDto(jumpers.W2.Status),
                W3 = WebAPIJumperStateMapper.MapToDto(jumpers.W3.Status),
                W4 = WebAPIJumperStateMapper.MapToDto(jumpers.W4.Status)
            };
        }

        /// <summary>
        /// Copies the current, minimum and maximum ping readings into the millisecond fields by
        /// reading each one's Value.
        /// </summary>
        public DevicePingTimesDto MapToDevicePingTimesDto(PingTimes pingTimes)
        {
            return new DevicePingTimesDto()
            {
                CurrentMilliseconds = pingTimes.Current.Value,
                MinMilliseconds = pingTimes.Min.Value,
                MaxMilliseconds = pingTimes.Max.Value
            };
        }

        /// <summary>
        /// The ToDevices counters fill ToDevices, and the ToPc counters fill ToServer. Both sides
        /// copy errors plus received and sent bytes and packets.
        /// </summary>
        public DeviceCommunicationDto MapToDeviceCommunicationDto(Common.Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters DataCounters)
        {
            return new DeviceCommunicationDto()
            {
                ToDevices = new DataCounterDto()
                {
                    Errors = DataCounters.ToDevices.Errors.Value ,
                    RecievedBytes = DataCounters.ToDevices.Received.Bytes.Value,
                    RecievedPackets = DataCounters.ToDevices.Received.Packets.Value,
                    SentBytes = DataCounters.ToDevices.Sent.Bytes.Value,
                    SentPackets = DataCounters.ToDevices.Sent.Packets.Value
                },
                ToServer = new DataCounterDto()
                {
                    Errors = DataCounters.ToPc.Errors.Value,
                    RecievedBytes = DataCounters.ToPc.Received.Bytes.Value,
                    RecievedPackets = DataCounters.ToPc.Received.Packets.Value,
                    SentBytes = DataCounters.ToPc.Sent.Bytes.Value,
                    SentPackets = DataCounters.ToPc.Sent.Packets.Value
                }
            };
        }

        /// <summary>
        /// Pairs a mapped online status with a reference whose identifier is built from the given
        /// id and object type.
        /// </summary>
        public ObjectConnectionStatusDto MapToObjectConnectionStatusDto(Guid id, WebAPIUniLockObjectType type, ULNodeStatus status)
        {
            return new ObjectConnectionStatusDto()
            {
                Status = WebAPIObjectOnlineStatusMapper.MapToDto(status),
                Object = new ObjectReferenceDto(
                    MapIdToObjectIdentifier(id, type),
                    type)
            };
        }

        /// <summary>
        /// TimeSpan.MinValue is treated as "no uptime known" and becomes null; any other value is
        /// passed through.
        /// </summary>
        public DeviceGSMModuleDto MapToDeviceGsmModuleDto(GSMModule GsmModuleInfo)
        {
            return new DeviceGSMModuleDto()
            {
                NumberOfGSMStartups = GsmModuleInfo.StartupsCount,
                CurrentSignalLevel = GsmModuleInfo.SignalStrength,
                Uptime = GsmModuleInfo.UpTime == TimeSpan.MinValue ? null : GsmModuleInfo.UpTime
            };
        }

        /// <summary>
        /// The name is the firmware type, or "PIC" when the type is null, followed by the number.
        /// The integer version is split at base 100, so 1205 gives "12.05" and 300 gives "3.0". The
        /// trailing space added by the helper is trimmed here.
        /// </summary>
        public DeviceFirmwareDto MapToFirmwareInformationDto(ULSoftwareVersion currentFirmware)
        {
            return new DeviceFirmwareDto()
            {
                RevisionData = currentFirmware.RevisionDate,
                Name = string.Format("{0}{1}", currentFirmware.Type ?? "PIC", currentFirmware.Number),
                Version = GetVersionWithDot(currentFirmware.Version).TrimEnd()
            };
        }

        /// <summary>
        /// A SoftwareNumber of 0 yields an empty name. Otherwise the name is the software type, or
        /// "TOT" when the type is null or empty, followed by the number. The version is
        /// "major.minor", so 2 and 7 give "2.7".
        /// </summary>
        public DeviceFirmwareDto MapToFirmwareInformationDto(IFullSoftware currentFirmware)
        {
            return new DeviceFirmwareDto()
            {
                RevisionData = currentFirmware.Revision.AsDatetime,
                Name = currentFirmware.SoftwareNumber == 0 ? string.Empty : string.Format("{0}{1}", string.IsNullOrEmpty(currentFirmware.SoftwareType) ? "TOT" : currentFirmware.SoftwareType, currentFirmware.SoftwareNumber),
                Version = string.Format("{0}.{1}", currentFirmware.MajorVersion, currentFirmware.MinorVersion)
            };
        }

        /// <summary>
        /// The current action comes from combining the polling status with the mapped connection
        /// state. Current points at pollingStatus.OID only while the connection state maps to Open;
        /// in any other state it uses id 0. LastChecked and LastPolled are looked up by control
        /// point name.
        /// </summary>
        public PollingStatusDto MapToGatewayPollingStatusDto(
            PLPollingStatus pollingStatus, 
            ILocalityLiveData localityLiveData,
            Dictionary<string, LDControlPoint> controlPointDictionary)
        {
            var pollingStatusDto = new PollingStatusDto();

            var status = WebAPIGatewayConnectionStateMapper.MapToDto(localityLiveData.ConnectStatus);
            pollingStatusDto.CurrentAction = WebAPIPollingActionMapper.MapToWebAPIPollingAction(pollingStatus, status);

            var objectId = status == WebAPIGatewayConnectionState.Open ? pollingStatus.OID : 0;
            pollingStatusDto.Current = new ObjectReferenceDto(MapIdToObjectIdentifier(objectId, WebAPIUniLockObjectType.ControlPoint),WebAPIUniLockObjectType.ControlPoint);
            pollingStatusDto.LastChecked = new ObjectReferenceDto(MapToIdentifier(pollingStatus.LastChecked, controlPointDictionary), WebAPIUniLockObjectType.ControlPoint);
            pollingStatusDto.LastPolled = new ObjectReferenceDto(MapToIdentifier(pollingStatus.LastPolled, controlPointDictionary), WebAPIUniLockObjectType.ControlPoint);
            pollingStatusDto.RoundtripCheckMilliseconds = localityLiveData.CheckTime;
            pollingStatusDto.RoundtripPollingMilliseconds = localityLiveData.PollingTime;

            return pollingStatusDto;
        }

        /// <summary>
        /// Returns null when the name is not in the lookup. When the name is present but its entry
        /// is null, the OID falls back to 0.
        /// </summary>
        private ObjectIdentifiers MapToIdentifier(string name, IReadOnlyDictionary<string, LDControlPoint> controlPointDictionary)
        {
            if (!controlPointDictionary.ContainsKey(name))
            {
                return null;
            }

            var OId = controlPointDictionary[name]?.OID ?? 0;

            return MapIdToObjectIdentifier(OId, WebAPIUniLockObjectType.ControlPoint);
        }

        /// <summary>
        /// Method, counters and status are always filled. Timing is added only when the
        /// connection's polling method is Timed and the live data implements ILDLocalityTimed.
        /// Otherwise Timing stays unset, and the early return gives back the same partly filled
        /// object.
        /// </summary>
        public PollingConnectionInfoDto MapToGatewayConnectionInfoDto(
            ILocalityLiveData localityLiveData, 
            ILocalityConnectionLiveData localityConnectionLiveData)
        {
            var gatewayConnectionInfo = new PollingConnectionInfoDto();

            gatewayConnectionInfo.Method = WebAPIPollingMethodMapper.MapToDto(localityLiveData.PollingType);            
            gatewayConnectionInfo.ConnectionCounters = MapToConnectionHistoryDto(localityLiveData);
            gatewayConnectionInfo.Status = WebAPIGatewayConnectionStateMapper.MapToDto(localityLiveData.ConnectStatus);
            if (localityConnectionLiveData.PollingMethod == PollingMethod.Timed)
            {
                var locality = localityLiveData as ILDLocalityTimed;
                if (locality == null)
                {
                    return gatewayConnectionInfo;
                }

                gatewayConnectionInfo.Timing = MapToConnectionTimingDto(locality);

            }

            return gatewayConnectionInfo;
        }

        /// <summary>
        /// Copies the successful, disconnected and failed call counts straight from the live data.
        /// </summary>
        public ConnectionHistoryDto MapToConnectionHistoryDto(
           ILocalityLiveData localityLiveData)
        {
            return new ConnectionHistoryDto()
            {
                Succeeded = localityLiveData.NumberOfSuccessfulCalls,
                Disconnected = localityLiveData.NumberOfDisconnections,
                Failed = localityLiveData.NumberOfFailedCalls,
            };
        }

        /// <summary>
        /// The last call duration is stored in milliseconds and wrapped as a TimeSpan, so 1500
        /// becomes 1.5 seconds.
        /// </summary>
        public ConnectionTimingDto MapToConnectionTimingDto(
            ILDLocalityTimed lDLocalityTimed)
        {
            return new ConnectionTimingDto()
            {
                LastConnection = lDLocalityTimed.LastCallTime,
                LastConnectionDuration = TimeSpan.FromMilliseconds(lDLocalityTimed.LastCallDurationMS),
                NextConnection = lDLocalityTimed.NextPollingTime,
            };
        }

        /// <summary>
        /// Returns null when no IP locality is given. The type is CV72V2 when the locality's
        /// security object is an ISecurityV2 and CV72V1 otherwise. Firmware comes from the passed
        /// IFullSoftware, not from the locality itself.
        /// </summary>
        public DeviceCV72Dto MapToDeviceCv72Dto(ILDLocalityIP localityIP, EncryptionStatusValue encryptionStatus, IFullSoftware currentFirmware)
        {
            if (localityIP == null)
            {
                return null;
            }

            var cv72 = new DeviceCV72Dto()
            {
                Type = localityIP.Security is ISecurityV2 ? WebAPIOperationGatewayDeviceType.CV72V2 : WebAPIOperationGatewayDeviceType.CV72V1,
                Firmware = MapToFirmwareInformationDto(currentFirmware)
            };

            // Uptime, network info, data counters and ping are filled only when the IP locality is
            // also an ILDLocalityCV72. When MapToDeviceStatusDto calls this method, the argument
            // is already of that type, so these fields are always filled on that path.
            var LocalityCv72 = localityIP as ILDLocalityCV72;

            if (LocalityCv72 != null)
            {
                cv72.Uptime = LocalityCv72.IPDeviceInfo.Uptime == TimeSpan.MinValue ? null : LocalityCv72.IPDeviceInfo.Uptime;
                cv72.NetworkInfo = MapToDeviceNetworkInformationDto(LocalityCv72.IPDeviceInfo);
                cv72.DataCounters = MapToDeviceCommunicationDto(LocalityCv72.DataCounters);
                cv72.Ping = MapToDevicePingTimesDto(LocalityCv72.PingTimes);
            }

            return cv72;
        }

        /// <summary>
        /// Firmware and uptime come from the modem device info, with a MinValue uptime mapped to
        /// null. Counters, ping, jumpers and GSM module data are then added through the other
        /// sub-mappers.
        /// </summary>
        public DeviceCV61Dto MapToDeviceCv61Dto(ILDLocalityCV61 ldLocality61)
        {
            var cv61 = new DeviceCV61Dto()
            {
                Type = WebAPIOperationGatewayDeviceType.CV61GSM,
                Firmware = MapToFirmwareInformationDto(ldLocality61.ModemDeviceInfo.Software),
                Uptime = ldLocality61.ModemDeviceInfo.UpTime == TimeSpan.MinValue ? null : ldLocality61.ModemDeviceInfo.UpTime, 
            };

            cv61.DataCounters = MapToDeviceCommunicationDto(ldLocality61.DataCounters);
            cv61.Ping = MapToDevicePingTimesDto(ldLocality61.PingTimes);
            cv61.Jumpers = MapToDeviceJumpersDto(ldLocality61.Jumpers);            
            cv61.GSMModule = MapToDeviceGsmModuleDto(ldLocality61.GsmModuleInfo);
            
            return cv61;
        }

        /// <summary>
        /// The type is always CV12. Firmware, uptime, counters and jumpers are filled only when a
        /// locality is supplied, with a MinValue uptime reported as null.
        /// </summary>
        public DeviceCV12Dto MapToDeviceCv12Dto(ILDLocalityCV12 ldLocalityCv12)
        {
            var cv12 = new DeviceCV12Dto()
            {
                Type = WebAPIOperationGatewayDeviceType.CV12,
            };

            if (ldLocalityCv12 != null)
            {
                cv12.Firmware = MapToFirmwareInformationDto(ldLocalityCv12.USBDeviceInfo.Software);
                cv12.Uptime = ldLocalityCv12.USBDeviceInfo.Uptime == TimeSpan.MinValue ? null : ldLocalityCv12.USBDeviceInfo.Uptime;
                cv12.DataCounters = MapToDeviceCommunicationDto(ldLocalityCv12.DataCounters);
                cv12.Jumpers = MapToDeviceJumpersDto(ldLocalityCv12.Jumpers);
            }

            return cv12;
        }

        /// <summary>
        /// Carries only the CV10 device type; nothing is read from the locality.
        /// </summary>
        public DeviceCV10Dto MapToDeviceCv10Dto(ILDLocalityCV10 ldLocalityCv10)
        {
            return new DeviceCV10Dto()
            {
                Type = WebAPIOperationGatewayDeviceType.CV10,
            };
        }
  
        /// <summary>
        /// Tests the locality against the device interfaces in the order CV10, CV12, CV61, CV72,
        /// and the first match decides the DTO. A locality implementing several of them therefore
        /// maps as the earliest one. The encryption status and firmware reach only the CV72 branch,
        /// and null is returned when no interface matches.
        /// </summary>
        public DeviceStatusDto MapToDeviceStatusDto(ILocality locality, EncryptionStatusValue encryptionStatus, IFullSoftware currentFirmware)
        {
            var LocalityCv10 = locality as ILDLocalityCV10;

            if (LocalityCv10 != null)
            {
                return MapToDeviceCv10Dto(LocalityCv10);
            }

            var LocalityCv12 = locality as ILDLocalityCV12;
            if (LocalityCv12 != null)
            {
                return MapToDeviceCv12Dto(LocalityCv12);
            }
            var LocalityCv61 = locality as ILDLocalityCV61;
            if (LocalityCv61 != null)
            {
                return MapToDeviceCv61Dto(LocalityCv61);
            }

            var LocalityCv72 = locality as ILDLocalityCV72;
            if (LocalityCv72 != null)
            {
                return MapToDeviceCv72Dto(LocalityCv72, encryptionStatus, currentFirmware);
            }

            return null;
        }

        #region helper methods

        /// <summary>
        /// Integer division by the base gives the part before the dot, and GetSubVersion formats
        /// the remainder. For 1205 with base 100 this gives "12.05 ", trailing space included.
        /// </summary>
        private string GetVersionWithDot(Int32 Version, Int32 baseNumber = 100)
        {
            return String.Format("{0}.{1} ", Version / baseNumber, GetSubVersion(Version, baseNumber));
        }

        /// <summary>
        /// A remainder of 0 is written as "0". With base 10 the remainder is written unpadded, so
        /// 37 gives "7". Any other base pads to two digits, so 1205 with base 100 gives "05".
        /// </summary>
        private String GetSubVersion(Int32 Version, Int32 baseNumber)
        {
            var SubVersion = Version % baseNumber;

            return
                (SubVersion == 0 ? "0" :
                    baseNumber == 10 ? String.Format("{0}", SubVersion) :
                    String.Format("{0:d2}", SubVersion));
        }

        #endregion 
    }
}
