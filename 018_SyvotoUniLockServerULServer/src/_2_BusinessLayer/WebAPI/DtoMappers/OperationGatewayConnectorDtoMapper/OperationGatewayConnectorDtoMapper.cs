/*
 * Turns a gateway connector's live connection data, its polling status and its locality
 * communication handlers into the Web API connector DTO. MapToDto joins the connection name with a
 * polling block, a state block and a device block. The polling block merges the handlers' connect
 * statuses into one state and picks the handler due to poll soonest. It also indexes each
 * handler's control units by name and OID, so the current, last checked and last polled items lead
 * back to the gateway that owns them. The device block depends on the connection type: a bare
 * modem record, or a CV17 record built from firmware, network, GSM, ping, uptime and traffic data.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayConnectorDtoMapper
{
    public class OperationGatewayConnectorDtoMapper : WebApiMapper, IOperationGatewayConnectorDtoMapper
    {
        public OperationGatewayConnectorDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility)
        {
        }

        /// <summary>
        /// The handler list only feeds the polling block, so an empty list still yields a DTO, just
        /// with no next connection and empty lookup dictionaries.
        /// </summary>
        public OperationGatewayConnectorDto MapToDto(System.Guid guid, PLPollingStatus pollingStatus, ILocalityConnectionLiveData localityConnectionLiveData, List<ILocalityCommunicationHandler> communicationHandlers)
        {
            return new OperationGatewayConnectorDto
            {
                Guid = guid,
                Name = localityConnectionLiveData.ConnectionSetup.Name,
                Polling = MapToGatewayPollingStatusDto(pollingStatus, localityConnectionLiveData, communicationHandlers),
                State = MapToConnectionStateDto(localityConnectionLiveData.OnlineStatus, localityConnectionLiveData.PollingAktiv),
                Device = MapToConnectionDeviceStatusDto(localityConnectionLiveData)
            };
        }

        

        public GatewayConnectorPollingStatusDto MapToGatewayPollingStatusDto(PLPollingStatus pollingStatus, ILocalityConnectionLiveData localityConnectionLiveData, List<ILocalityCommunicationHandler> communicationHandlers)
        {
            var dto = new GatewayConnectorPollingStatusDto();

            // The aggregate is computed for every connection type because CurrentAction below
            // receives it even when the DTO's own state comes from the locality.
            var webApigatewayList = communicationHandlers.Select(x => x.LiveData.ConnectStatus).ToList();
           var connectionState= MapToWebAPIGatewayConnectionState(webApigatewayList);
            // Only a gateway-type connection reports the combined handler state; any other type
            // reports the locality connection's own connect status.
            if (localityConnectionLiveData.ConnectionSetup.ConnectionType == LocalityConnectionType.AsGateway)
            {
                dto.ConnectionState = connectionState;
            }
            else
            {
                dto.ConnectionState = WebAPIGatewayConnectionStateMapper.MapToDto(localityConnectionLiveData.ConnectStatus);
            }
            // Picks the handler with the earliest polling time in UTC, preferring handlers with a
            // planned time over DateTime.MinValue; with no handlers
            // nextGateway is null and so are NextConnection and NextConnectionGateway.
            var nextGateway = communicationHandlers.Select(x => x.LiveData).OrderBy(x => GetPollingTIme(x) == System.DateTime.MinValue).ThenBy(x => GetPollingTIme(x)).FirstOrDefault();

            var nextConnection = GetPollingTIme(nextGateway);
            // DateTime.MinValue means no planned time, so it is reported as null, the same as a
            // missing handler.
            dto.NextConnection = nextConnection == null || nextConnection == System.DateTime.MinValue ? null : nextConnection ;
            dto.NextConnectionGateway = MapToObjectReferenceDto(nextGateway?.Locality.Guid, WebAPIUniLockObjectType.Gateway);

            //getting controlunitsname 
            Dictionary<string, LDControlPoint> controlPointDictionary = new Dictionary<string, LDControlPoint>();
            Dictionary<long, ILocality> gatewayDictionary = new Dictionary<long, ILocality>();

            // Dictionary.Add throws on a duplicate key, so every control unit OID must be
            // unique across all handlers; for a repeated name the last control unit wins.
            foreach (ILocalityCommunicationHandler localityCommunicationHandler in communicationHandlers)
            {

                foreach (var controlPoint in localityCommunicationHandler.ControlUnits)
                {
                    controlPointDictionary[controlPoint.Name] = controlPoint;
                    gatewayDictionary.Add(controlPoint.OID, localityCommunicationHandler.Locality);

                }

            }

            // For gateway connections both state arguments hold the same aggregate; for other
            // types the first is the locality's own state and the second the handler aggregate.
            dto.CurrentAction = WebAPIPollingActionMapper.MapToWebAPIPollingAction(pollingStatus, dto.ConnectionState,
                connectionState);



            // Because && binds before ?:, Current names the gateway that owns the control unit
            // with the polling status OID only when that OID is indexed and the state is Open;
            // otherwise a null guid is passed.
            dto.Current = MapToGatewayConnectorPollingReferencesDto(gatewayDictionary.ContainsKey(pollingStatus.OID) && dto.ConnectionState ==
                                                                    WebAPIGatewayConnectionState.Open? gatewayDictionary[pollingStatus.OID].Guid: null);
            // LastChecked and LastPolled look up a control unit by name, then its owning gateway
            // by OID; a name that is not found leads to a reference built from a null guid.
            dto.LastChecked = MapToGatewayConnectorPollingReferencesDto(
                pollingStatus.LastChecked, controlPointDictionary, gatewayDictionary);
            dto.LastPolled = MapToGatewayConnectorPollingReferencesDto(
                pollingStatus.LastPolled,  controlPointDictionary, gatewayDictionary);
            return dto;
        }

        /// <summary>
        /// The online status object must be non-null, since its members are read directly; the
        /// change time is the last explicit status change.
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
        /// Reads firmware, network info, GSM statistics, ping times and data counters from the
        /// protocol-V2 live data. Each sub-mapper dereferences its argument, so all of these must
        /// be present.
        /// </summary>
        public DeviceCV17Dto MapToDeviceCv17Dto(ILocalityConnectionLiveDataProtocolV2 ldconnection)
        {
            DeviceCV17Dto device = new DeviceCV17Dto()
            {
                Type = WebAPIOperationGatewayDeviceType.CV17,
                Firmware = MapToFirmwareInformationDto(ldconnection.CurrentFirmware),
                NetworkInfo = MapToDeviceNetworkInformationDto(ldconnection.IPDeviceInfo),
                GSMModule = MapToDeviceGsmModuleDto(ldconnection.GSMModuleNetStatistics),
                Ping = MapToDevicePingTimesDto(ldconnection.PingTimes),

            };
            // TimeSpan.MinValue marks an unknown uptime and is reported as null.
            device.Uptime = ldconnection.IPDeviceInfo.Uptime != System.TimeSpan.MinValue ? ldconnection.IPDeviceInfo.Uptime : null;
            device.DataCounters = MapToDeviceCommunicationDto(ldconnection.DataCounters);

            return device;

        }


 public DeviceGSMModuleDto MapToDeviceGsmModuleDto(GSMModuleNetworkStatistics GSMModuleNetStatistics)
 {
     var device = new DeviceGSMModuleDto()
     {
         Status = WebAPIGSMModuleStatusMapper.MapToDto(GSMModuleNetStatistics.GsmModuleStatus)
     };
     // As with the device uptime, TimeSpan.MinValue becomes null; the signal levels, outages and
     // startups are copied unchanged.
     device.Uptime = GSMModuleNetStatistics.Uptime != System.TimeSpan.MinValue ? GSMModuleNetStatistics.Uptime : null;
     device.AverageSignalLevel = GSMModuleNetStatistics.MeanSignalLevel;
     device.CurrentSignalLevel = GSMModuleNetStatistics.CurrentSignalLevel;
     device.NumberOfGSMNetOutages = GSMModuleNetStatistics.NetOutages;
     device.NumberOfGSMStartups = GSMModuleNetStatistics.Startups;           

     return device;
 }

        /// <summary>
        /// Carries only the device type; no live modem data is mapped.
        /// </summary>
        public DeviceModemDto MapToDeviceModemDto()
        {
            return new DeviceModemDto()
            {
                Type = WebAPIOperationGatewayDeviceType.Modem
                
            };
        }

        public DeviceNetworkInformationDto MapToDeviceNetworkInformationDto(IIPDeviceNetworkInfomation deviceinfo)
        {

            var device = new DeviceNetworkInformationDto()
            {
                Description = SetStringValue(deviceinfo.Servername?.Replace("\0", string.Empty).Replace("\0", string.Empty).TrimEnd()),
                HostName = SetStringValue(deviceinfo.Hostname),
                DomainName = SetStringValue(deviceinfo.Domain),
                DNSRegistrationAddress = SetStringValue(deviceinfo.RegisteredAddress),
                DNSRegistrationStatus = WebAPIDNSRegistrationStatusMapper.MapToDto(deviceinfo.DNSRegistrationStatus),
                DNSName = deviceinfo.DNSRegistrationStatus != DNSRegistrationCode.NoErrorDNSMatches ? string.Empty : DNSRegistrationNamePattern.Replace(SetStringValue(deviceinfo.RegisteredDnsName), string.Empty),
                DHCPEnabled = deviceinfo.DynamicIP,
                IPPort = SetStringValue(deviceinfo.Port),
                IPAddress = SetStringValue(deviceinfo.IP),
                NetMask = SetStringValue(deviceinfo.SubnetMask),
                IPGateway = SetStringValue(deviceinfo.Gateway),
                DynamicDNSEnabled = deviceinfo.DynamicDNS,
                DNSServerAddress = SetStringValue(deviceinfo.DnsAddress),                
                TimeInDevice = deviceinfo.DeviceTime
            };

            return device;

        }
        /// <summary>
        /// The device's ToPc counters are published as ToServer, while ToDevices keeps its name.
        /// </summary>
        public DeviceCommunicationDto MapToDeviceCommunicationDto(DataCounters DataCounters)
        {
            return new DeviceCommunicationDto()
            {
                ToDevices = new DataCounterDto()
                {
                    Errors = DataCounters.ToDevices.Errors.Value,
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
        /// Only GSMModem and Ethernet produce a device. Ethernet also needs protocol-V2 live data,
        /// and every other case, such as AsGateway, returns null.
        /// </summary>
        public DeviceStatusDto MapToConnectionDeviceStatusDto(ILocalityConnectionLiveData localityConnectionLiveData)
        {
            DeviceStatusDto deviceStatusDto = null;
            switch (localityConnectionLiveData.ConnectionSetup.ConnectionType)
            {
                case LocalityConnectionType.GSMModem:
                    deviceStatusDto = MapToDeviceModemDto();
                    break;
                case LocalityConnectionType.Ethernet:
                    if (localityConnectionLiveData is ILocalityConnectionLiveDataProtocolV2 ldconnection)
                    {
                        deviceStatusDto = MapToDeviceCv17Dto(ldconnection);
                    }
                    break;

            }
            return deviceStatusDto;
        }

        /// <summary>
        /// Name joins the software type and number, with TOT standing in for a null or empty type:
        /// type AB with number 17 gives AB17, and an empty type with 17 gives TOT17. Major 2 and
        /// minor 5 give version 2.5.
        /// </summary>
        public DeviceFirmwareDto MapToFirmwareInformationDto(IFullSoftware currentFirmware)
        {
            return new DeviceFirmwareDto()
            {
                RevisionData = currentFirmware.Revision.AsDatetime,
                Name = $"{(string.IsNullOrEmpty(currentFirmware.SoftwareType) ? "TOT" : currentFirmware.SoftwareType)}{currentFirmware.SoftwareNumber}",
                Version = $"{currentFirmware.MajorVersion}.{currentFirmware.MinorVersion}"
            };
        }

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
        /// States are checked in the priority order Connected, Connecting, Disconnection,
        /// Disconnected, so one connected handler makes the whole gateway Open. For example,
        /// Disconnected plus Connecting gives Opening, and an empty list, or one holding none of
        /// these four states, gives Failed.
        /// </summary>
        private static WebAPIGatewayConnectionState MapToWebAPIGatewayConnectionState(IEnumerable<ConnectionStatus> connectionStates)
        {
            WebAPIGatewayConnectionState connection;
            
            // The input is materialised once, since up to four Any scans follow.
            List<ConnectionStatus> connectionStatesList = connectionStates.ToList();

            if (connectionStatesList.Any(x => x == ConnectionStatus.Connected))
            {
                connection = WebAPIGatewayConnectionState.Open;
            }
            else if (connectionStatesList.Any(x => x == ConnectionStatus.Connecting))
            {
                connection = WebAPIGatewayConnectionState.Opening;
            }
            else if (connectionStatesList.Any(x => x == ConnectionStatus.Disconnection))
            {
                connection = WebAPIGatewayConnectionState.Closing;
            }
            else if (connectionStatesList.Any(x => x == ConnectionStatus.Disconnected))
            {
                connection = WebAPIGatewayConnectionState.Closed;
            }
            else
            {
                connection = WebAPIGatewayConnectionState.Failed;
            }

            return connection;
        }

        private System.DateTime? GetPollingTIme(ILocalityLiveData x)
        {
            if (x == null)
            {
                return null;
            }
            // Uses the planned time when the live data is ILDLocalityTimed and that time is set;
            // otherwise it uses the general next polling time. The result is converted to UTC so
            // times from different handlers compare consistently.
            var nextPollingTime = (x as ILDLocalityTimed)?.NextPlannedPollingTime ?? x.NextPollingTime;
            return nextPollingTime.ToUniversalTime();
        }

        /// <summary>
        /// The control unit found here is used only to get its OID; the DTO carries just the owning
        /// gateway reference.
        /// </summary>
        private GatewayConnectorPollingReferencesDto MapToGatewayConnectorPollingReferencesDto(string last,
            Dictionary<string, LDControlPoint> controlpointDictionary, Dictionary<long, ILocality> gatewayDictionary)
        {
            ILocality gateway = null;

            LDControlPoint controlpoint = controlpointDictionary.ContainsKey(last) ? controlpointDictionary[last] : null;

            if (controlpoint != null)
            {
                gateway = gatewayDictionary.ContainsKey(controlpoint.OID) ? gatewayDictionary[controlpoint.OID] : null;
            }

            GatewayConnectorPollingReferencesDto gatewayConnectorPollingReferencesDto = new GatewayConnectorPollingReferencesDto();
            gatewayConnectorPollingReferencesDto.Gateway = MapToObjectReferenceDto(gateway?.Guid, WebAPIUniLockObjectType.Gateway);

            return gatewayConnectorPollingReferencesDto;
        }

        /// <summary>
        /// Used for Current, where the gateway guid is already resolved, or null.
        /// </summary>
        private GatewayConnectorPollingReferencesDto MapToGatewayConnectorPollingReferencesDto(System.Guid? guid)
        {      
            return new GatewayConnectorPollingReferencesDto
            {
                Gateway = MapToObjectReferenceDto(guid, WebAPIUniLockObjectType.Gateway)
            };           
        }


    }

    
}
