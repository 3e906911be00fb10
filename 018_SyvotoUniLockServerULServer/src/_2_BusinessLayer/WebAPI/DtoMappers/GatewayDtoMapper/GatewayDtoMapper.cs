/*
 * Translates gateway records between domain objects (Gateway, GatewayConnector, ModemSetup,
 * DomainEncryptionAccessCode) and the Web API GatewayDto tree, in both directions. Inbound,
 * MapToDomain applies one DTO to all four domain objects, and the device type and gateway type
 * decide which of them change. Outbound, MapToDto works the DTO's gateway type out from the
 * connector's connection method, and MapToDeviceDto uses it to choose which setup sub-DTOs to
 * fill. The private helpers IsIP, IsModemType and IsCOM hold the classification rules, so both
 * directions agree on which device carries which settings.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using GatewayDTO = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper
{
    /// <summary>
    /// Stateless apart from the data utility handed to the WebApiMapper base, whose SetValue helper
    /// pairs an incoming DTO value with the object's current value.
    /// </summary>
    public class GatewayDtoMapper : WebApiMapper, IGatewayDtoMapper
    {
        public
            GatewayDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility)
        {
        }

        /// <summary>
        ///     Converts a GatewayConnector into a DTO.
        ///     Note: the COM port property is byte in the GatewayConnector,
        ///     but integer in the DTO.
        /// </summary>
        public GatewayDTO.GatewayCOMSetupDto MapToCOMSetupDto(GatewayConnector connection)
        {
            return new GatewayDTO.GatewayCOMSetupDto
            {
                PortNumber = connection.PortNumber
            };
        }

        /// <summary>
        /// Writes the DTO into locality; newObject decides only whether a Guid is assigned. Polling
        /// values, the IP block and the modem block are each paired with, or guarded by, the
        /// existing state.
        /// </summary>
        public Gateway MapToGateway(GatewayDto resourceDto, Gateway locality, bool newObject)
        {
            Gateway updatedGateway = locality;

            // Existing gateways keep their Guid; only new ones take the DTO's Guid, with a freshly
            // generated Guid paired as the alternative.
            if (newObject)
                updatedGateway.Guid = SetValue(resourceDto.Guid, Guid.NewGuid());
            updatedGateway.ObjectName = resourceDto.Name;
            // The CV72 version comes from the device type alone, so the reverse mapping in
            // MapToDeviceDto needs both this value and the connector's connection method.
            updatedGateway.CV72Version = WebAPIGatewayDeviceTypeMapper.MapToCv72Version(resourceDto.Device.DeviceType);

            updatedGateway.PollingActive = SetValue(resourceDto.Polling?.Enabled, locality.PollingActive);
            updatedGateway.PollingAllDay = SetValue(resourceDto.Polling?.EndTimeEnabled, locality.PollingAllDay);

            // The DTO sends polling times as TimeSpans; each is combined with the stored DateTime
            // before SetValue sees it.
            updatedGateway.PollingStartTime = SetValue(
                WebAPIUtilities.TimeSpanToDateTime(locality.PollingStartTime, resourceDto.Polling?.Startdata),
                locality.PollingStartTime
                );
            updatedGateway.PollingEndTime = SetValue(
                WebAPIUtilities.TimeSpanToDateTime(locality.PollingEndTime, resourceDto.Polling?.Enddata),
                locality.PollingEndTime
                );
            updatedGateway.PollingIntervalTime = SetValue(
                WebAPIUtilities.TimeSpanToDateTime(locality.PollingIntervalTime, resourceDto.Polling?.Intervaldata),
                locality.PollingIntervalTime
                );

            // IPToGSM passes both this check and the modem check below, so it writes IP settings
            // here and remote-modem credentials there.
            if (IsIP(resourceDto.Device.DeviceType))
            {
                updatedGateway.Hostname = resourceDto.Device.IPSetup?.HostName;
                updatedGateway.IPPort = (ushort) SetValue(resourceDto.Device.IPSetup?.IPPort, locality.IPPort);
                updatedGateway.IPEncryptionKey = resourceDto.Device.IPSetup?.EncryptionKey;
            }
            // RemoteModem is read without a null-conditional, unlike IPSetup above.
            if (IsModemType(resourceDto.GatewayType, resourceDto.Device.DeviceType))
            {
                updatedGateway.ModemRemoteAccessCode = resourceDto.Device.RemoteModem.Password;
                updatedGateway.ModemPhoneNumber = resourceDto.Device.RemoteModem.PhoneNumber;
            }
            updatedGateway.Note = resourceDto.Note;

            return updatedGateway;
        }

        /// <summary>
        /// Carries connection method, polling flag, polling method and port number. The port number
        /// comes from the COM or the USB sub-DTO, as chosen by GetIdPort.
        /// </summary>
        public GatewayConnector MapToGatewayConnector(GatewayDto resourceDto, GatewayConnector connection)
        {
            // The connection method depends on both device type and gateway type; MapToDto later
            // reads the gateway type back from this value alone.
            connection.ConnectionMethod =
                WebAPIGatewayDeviceTypeMapper.MapToDomain(resourceDto.Device.DeviceType, resourceDto.GatewayType);
            connection.PollingActive = SetValue(resourceDto.Polling?.Enabled, connection.PollingActive);
            connection.PollingMethod = SetValue(WebAPIPollingMethodMapper.MapToDomain(resourceDto.Polling?.Method),
                connection.PollingMethod);
            connection.PortNumber = (byte) SetValue(GetIdPort(resourceDto), connection.PortNumber);
            return connection;
        }

        /// <summary>
        /// Only modem-type gateways (IPToGSM, or a COM device with Modem gateway type) store host
        /// and port here; otherwise setting is returned unchanged.
        /// </summary>
        public ModemSetup MapToModemSetup(GatewayDto resourceDto, ModemSetup setting)
        {
            ModemSetup updatedSetting = setting;
            if (IsModemType(resourceDto.GatewayType, resourceDto.Device.DeviceType))
            {
                updatedSetting.IPPort = (ushort) SetValue(resourceDto.Device?.IPSetup?.IPPort, setting.IPPort);
                updatedSetting.Hostname = resourceDto.Device?.IPSetup?.HostName;
            }

            return updatedSetting;
        }

        /// <summary>
        /// Copies v2 through its constructor and stamps the copy as a CV72Setup child. A null
        /// IPSetup leaves AccessCode null.
        /// </summary>
        public DomainEncryptionAccessCode MapToDomainEncryptionAccessCode(
            GatewayDTO.GatewayIPSetupDto resourceDto, DomainEncryptionAccessCode v2)
        {
            DomainEncryptionAccessCode cv72AccessType = new DomainEncryptionAccessCode(v2);

            cv72AccessType.AccessCode = resourceDto?.Password;
            cv72AccessType.ParentType = UniLockObjectType.CV72Setup;

            return cv72AccessType;
        }

        /// <summary>
        /// Sub-DTOs are filled by type. COM gateway or device gets COMSetup, USB or IPToGSM gets
        /// USBSetup, a Modem gateway gets RemoteModem, and an IP gateway or IPToGSM gets IPSetup.
        /// IPToGSM therefore carries both USBSetup and IPSetup.
        /// </summary>
        public GatewayDTO.GatewayDeviceDto MapToDeviceDto(Gateway gateway, ModemSetup modemSetup,
            GatewayConnector gatewayConnector, DomainEncryptionAccessCode v2, WebAPIGatewayType? gatewayType)
        {
            var deviceDto = new GatewayDTO.GatewayDeviceDto();

            deviceDto.DeviceType =
                WebAPIGatewayDeviceTypeMapper.MapToDto(gatewayConnector.ConnectionMethod, gateway.CV72Version);
            if (gatewayType == WebAPIGatewayType.COM || deviceDto.DeviceType == WebAPIGatewayDeviceType.COM)
                deviceDto.COMSetup = MapToCOMSetupDto(gatewayConnector);

            if (deviceDto.DeviceType == WebAPIGatewayDeviceType.USB || deviceDto.DeviceType == WebAPIGatewayDeviceType.IPToGSM)
                deviceDto.USBSetup = MapToUSBSetupDto(gatewayConnector);

            if (gatewayType == WebAPIGatewayType.Modem)
                deviceDto.RemoteModem = MapToRemoteModemDto(gateway);

            if (gatewayType == WebAPIGatewayType.IP || deviceDto.DeviceType == WebAPIGatewayDeviceType.IPToGSM)
                deviceDto.IPSetup = MapToIPSetupDto(gateway, gatewayConnector, modemSetup, v2);

            return deviceDto;
        }

        /// <summary>
        /// The ref parameters let the caller see the returned instances. setting is reassigned only
        /// for modem types and v2 only for IP types; the others keep what the caller passed.
        /// </summary>
        public void MapToDomain(GatewayDto resourceDto, ref Gateway locality, ref GatewayConnector connection,
            ref ModemSetup setting, ref DomainEncryptionAccessCode v2, bool newObject = false)
        {
            locality = MapToGateway(resourceDto, locality, newObject);

            connection = MapToGatewayConnector(resourceDto, connection);

            if (IsModemType(resourceDto.GatewayType, resourceDto.Device.DeviceType))
                setting = MapToModemSetup(resourceDto, setting);

            if (IsIP(resourceDto.Device.DeviceType))
                v2 = MapToDomainEncryptionAccessCode(resourceDto.Device?.IPSetup, v2);
        }

        /// <summary>
        /// GatewayType is set before MapToDeviceDto runs, because that method reads it to choose
        /// the sub-DTOs.
        /// </summary>
        public GatewayDto MapToDto(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetup,
            DomainEncryptionAccessCode v2)
        {
            var gatewayDto = new GatewayDto();

            gatewayDto.Guid = gateway.Guid;
            gatewayDto.Changed = gateway.UpdatedTime;
            gatewayDto.Created = gateway.CreatedTime;
            gatewayDto.Name = gateway.ObjectName;
            gatewayDto.GatewayType = WebAPIGatewayTypeMapper.MapToDto(gatewayConnector.ConnectionMethod);

            gatewayDto.Polling = MapToPollingDto(gateway, gatewayConnector);

            gatewayDto.Device = MapToDeviceDto(gateway, modemSetup, gatewayConnector, v2, gatewayDto.GatewayType);
            gatewayDto.Note = gateway.Note;
            return gatewayDto;
        }

        /// <summary>
        ///     <para>
        ///         Converts the gateway's Hostname, IPPort, EncryptionKey, and Password to a DTO.
        ///     </para>
        /// </summary>
        public GatewayDTO.GatewayIPSetupDto MapToIPSetupDto(Gateway gateway, GatewayConnector gatewayConnector,
            ModemSetup modemSetup, DomainEncryptionAccessCode domainEncryptionAccessCode)
        {
            // Device and gateway types are derived again from the connector here rather than taken
            // from the caller, so the method gives the same result when called on its own.
            var deviceType =
                WebAPIGatewayDeviceTypeMapper.MapToDto(gatewayConnector.ConnectionMethod, gateway.CV72Version);
            var gatewayType = WebAPIGatewayTypeMapper.MapToDto(gatewayConnector.ConnectionMethod);
            return new GatewayDTO.GatewayIPSetupDto
            {
                HostName = IsModemType(gatewayType, deviceType) ? modemSetup.Hostname : gateway.Hostname,
                EncryptionKey = gateway.IPEncryptionKey,
                IPPort = IsModemType(gatewayType, deviceType) ? modemSetup.IPPort : gateway.IPPort,
                Password = domainEncryptionAccessCode.AccessCode
            };
        }

        /// <summary>
        /// Only TimeOfDay goes out, so any date part of the stored polling DateTimes is dropped.
        /// For example, an interval stored with time 01:30 becomes Intervaldata 01:30:00.
        /// </summary>
        public GatewayDTO.GatewayPollingDto MapToPollingDto(Gateway gateway, GatewayConnector gatewayConnector)
        {
            return new GatewayDTO.GatewayPollingDto
            {
                Enabled = gateway.PollingActive,
                Method = WebAPIPollingMethodMapper.MapToDto(gatewayConnector.PollingMethod),
                EndTimeEnabled = gateway.PollingAllDay,
                Startdata = gateway.PollingStartTime.TimeOfDay,
                Enddata = gateway.PollingEndTime.TimeOfDay,
                Intervaldata = gateway.PollingIntervalTime.TimeOfDay
            };
        }

        public GatewayDTO.GatewayRemoteModemDto MapToRemoteModemDto(Gateway locality)
        {
            return new GatewayDTO.GatewayRemoteModemDto
            {
                PhoneNumber = locality.ModemPhoneNumber,
                Password = locality.ModemRemoteAccessCode
            };
        }

        /// <summary>
        /// The USB Id and the COM PortNumber share the connector's single PortNumber field; which
        /// DTO exposes it depends on the type checks in MapToDeviceDto.
        /// </summary>
        public GatewayDTO.GatewayUSBSetupDto MapToUSBSetupDto(GatewayConnector connection)
        {
            return new GatewayDTO.GatewayUSBSetupDto
            {
                Id = connection.PortNumber
            };
        }

        /// <summary>
        /// Picks the port source for the connector. For example, GatewayType Modem with DeviceType
        /// COM counts as COM and reads COMSetup.PortNumber. With DeviceType IPToGSM it is not COM,
        /// so USBSetup.Id is read.
        /// </summary>
        private int? GetIdPort(IGatewayDto ressourceDto)
        {
            return !IsCOM(ressourceDto.Device.DeviceType, ressourceDto.GatewayType)
                ? ressourceDto.Device?.USBSetup?.Id
                : ressourceDto.Device?.COMSetup?.PortNumber;
        }

        private bool IsCOM(WebAPIGatewayDeviceType? deviceType, WebAPIGatewayType? gatewayType)
        {
            // IPToGSM is excluded first, so even a COM or Modem gateway type with that device
            // takes its port from USBSetup.
            return deviceType != WebAPIGatewayDeviceType.IPToGSM &&
                   (gatewayType == WebAPIGatewayType.COM || gatewayType == WebAPIGatewayType.Modem);
        }

        private bool IsIP(WebAPIGatewayDeviceType? deviceType)
        {
            // Both CV72 versions and IPToGSM count as IP. The check ignores gateway type, which
            // decides IP handling only on the outbound side.
            return deviceType == WebAPIGatewayDeviceType.CV72V1 ||
                   deviceType == WebAPIGatewayDeviceType.CV72V2 ||
                   deviceType == WebAPIGatewayDeviceType.IPToGSM;
        }

        private bool IsModemType(WebAPIGatewayType? gatewayType, WebAPIGatewayDeviceType? deviceType)
        {
            // && binds tighter than ||, so this reads: IPToGSM with any gateway type, or a COM
            // device whose gateway type is Modem. A COM device with COM gateway type is not a
            // modem.
            return deviceType == WebAPIGatewayDeviceType.IPToGSM ||
                   deviceType == WebAPIGatewayDeviceType.COM && gatewayType == WebAPIGatewayType.Modem;
        }
    }
}
