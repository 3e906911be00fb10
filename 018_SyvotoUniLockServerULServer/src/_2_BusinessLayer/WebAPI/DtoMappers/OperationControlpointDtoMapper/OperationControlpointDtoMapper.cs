/*
 * Converts a control point's live data (LDControlPoint), its poller-side data (PLControlPoint) and
 * its gateway's live status into the Web API's operation DTOs. MapToDto is the top-level entry
 * point. It fills the identity and timing fields itself and hands state, connection, firmware and
 * port details to the other public mappers, which can also be called on their own. Every timestamp
 * passes through MapToUnilockDateTime, which trims it to whole seconds, and connection times are
 * first converted to local time. Version numbers are split into major and minor parts by the
 * private GetVersionWithDot and GetSubVersion pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationControlpointDtoMapper
{
	public class OperationControlpointDtoMapper : WebApiMapper, IOperationControlpointDtoMapper
	{
		/// <summary>
		/// Format with whole seconds only. MapToUnilockDateTime writes a date with it and parses it
		/// back, so fractions of a second are lost.
		/// </summary>
		private const string datetimeformat = "yyyy-MM-dd HH:mm:ss";

		public OperationControlpointDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility) { }

		public ConnectionStatusDto MapToConnectionStatusDto(LDControlPoint ldControlPoint, ILocalityLiveData gatewayOnlineStatus)
		{
			// The gateway half is built from the same control point, whose LocalityOID gives the
			// gateway reference, plus the gateway's own live status.
			ConnectionStatusDto dto = new ConnectionStatusDto()
			{
				ControlPoint = MapToControlpointConnectionDto(ldControlPoint),
				Gateway = MapToGatewayConnectionDto(ldControlPoint, gatewayOnlineStatus),
			};

			// When gateway is not online, the controlpoint-status is not usable. In that case, then the combined status = gateway state.
			dto.CombinedStatus = dto.Gateway.Status == WebAPIObjectOnlineStatus.Online ? dto.ControlPoint.Status : dto.Gateway.Status; 
			return dto;
		}

		/// <summary>
		/// The last status change goes through ToLocalTime before trimming, and ToLocalTime treats
		/// a value of Kind Unspecified as UTC.
		/// </summary>
		public ControlPointConnectionDto MapToControlpointConnectionDto(LDControlPoint ldControlPoint)
		{

			return new ControlPointConnectionDto()
			{
				PollingActive = ldControlPoint.PollingAktiv,
				Status = WebAPIObjectOnlineStatusMapper.MapToDto(ldControlPoint.OnlineStatus.OnlineStatus),
				LastStatusChange = MapToUnilockDateTime(ldControlPoint.OnlineStatus.LastExplicitStatusChange.ToLocalTime()),
			};
		}

		/// <summary>
		/// Needs both sources: security level, DAS state, key count and clock come from the
		/// poller's PLControlPoint, the rest from the live LDControlPoint. The raw security level
		/// is cast to SecurityLevelType before mapping, and Convert.ToInt32 throws rather than
		/// truncating if the key count does not fit an int. The control point clock is trimmed but
		/// not converted to local time.
		/// </summary>
		public ControlPointStateDto MapToControlpointStateDto(LDControlPoint ldControlPoint, PLControlPoint plcontrolpoint)
		{
			return new ControlPointStateDto()
			{
				CurrentSecurityLevel = WebAPISecurityLevelTypeMapper.MapToDto((Common.Types.DataContracts.Enums.SecurityLevelType)plcontrolpoint.CurrentSecurityLevelRaw),
				AlarmTooManyTimeTables = ldControlPoint.AlarmForTooManyTimeTables,
				ExpansionModuleInstalled = ldControlPoint.IsRamModuleFound(),
				DAS = MapToDASStateDto(plcontrolpoint.DASStatus),
				NumberOfKeys = Convert.ToInt32(plcontrolpoint.KeyCount),
				ControlPointTime = MapToUnilockDateTime(plcontrolpoint.ControlPointLocalTime),
				Firmware = MapToSoftwareInformationDto(ldControlPoint),
			};
		}

		/// <summary>
		/// Data is the argument as uppercase hex with no prefix or padding, so 255 gives "FF". The
		/// state mapper receives the argument too, alongside the status code cast to
		/// DASStatusCodes.
		/// </summary>
		public DASStateDto MapToDASStateDto(DASMessage DASStatus)
		{
			return new DASStateDto()
			{
				Data = DASStatus.Argument.ToString("X"),
				State = WebAPIDASStateMapper.MapToDto((DASMessage.DASStatusCodes)DASStatus.DASStatus, DASStatus.Argument),
			};
		}

		/// <summary>
		/// Device type is set to LS10 for every control point. ToArray forces the lazy port
		/// projections here, so an error in mapping a port surfaces while this DTO is being built.
		/// </summary>
		public OperationControlPointDto MapToDto(LDControlPoint ldControlPoint, PLControlPoint plcontrolpoint, ILocalityLiveData localityConnection)
		{
			return new OperationControlPointDto()
			{
				Guid = ldControlPoint.Guid,
				Name = ldControlPoint.Name,
				DeviceType = WebAPIDeviceType.LS10,
				IdNumber = plcontrolpoint.IdNumberHexString, 
				LastCheckTime = MapToUnilockDateTime(plcontrolpoint.LastUpdateControlPointCheck),
				LastPollingTime = MapToUnilockDateTime(plcontrolpoint.LastUpdateIOPorts),
				State = MapToControlpointStateDto(ldControlPoint, plcontrolpoint),
				Connection = MapToConnectionStatusDto(ldControlPoint, localityConnection),
				Inputs = MapToInputPortDto(ldControlPoint.InputPorts).ToArray(),
				Outputs = MapToOutputPortDto(ldControlPoint.OutputPorts).ToArray(),
			};
		}

		/// <summary>
		/// The gateway reference is derived from the control point's LocalityOID, while the polling
		/// flag, status and last change come from the gateway's live data.
		/// </summary>
		public GatewayConnectionDto MapToGatewayConnectionDto(LDControlPoint ldControlPoint, ILocalityLiveData gatewayOnlineStatus)
		{
			return new GatewayConnectionDto()
			{
				PollingActive = gatewayOnlineStatus.PollingAktiv,
				Gateway = new ObjectReferenceDto(MapIdToObjectIdentifier(ldControlPoint.LocalityOID, WebAPIUniLockObjectType.Gateway), WebAPIUniLockObjectType.Gateway),
				Status = WebAPIObjectOnlineStatusMapper.MapToDto(gatewayOnlineStatus.OnlineStatus.OnlineStatus),
				LastStatusChange = MapToUnilockDateTime(gatewayOnlineStatus.OnlineStatus.LastExplicitStatusChange.ToLocalTime()),
			};
		}

		/// <summary>
		/// Lazy: ports are converted only when the result is enumerated, so the output reflects the
		/// list at that moment; a null list makes Select throw.
		/// </summary>
		public IEnumerable<InputPortDto> MapToInputPortDto(List<IOPort> ldkPunktInputPorts)
		{
			return ldkPunktInputPorts.Select(x =>
			{
				return new InputPortDto()
				{
					Counter = (int)x.Counter,
					Status = WebAPIPortStatusMapper.MapToDto(x.Status),
					Description = x.Description,
					Number = x.PortNo
				};
			});
		}

		/// <summary>
		/// Same projection as for inputs, but output ports carry no counter.
		/// </summary>
		public IEnumerable<OutputPortDto> MapToOutputPortDto(List<IOPort> ldkPunktOutputPorts)
		{
			return ldkPunktOutputPorts.Select(x =>
			{
				return new OutputPortDto()
				{
					Status = WebAPIPortStatusMapper.MapToDto(x.Status),
					Description = x.Description,
					Number = x.PortNo
				};
			});
		}

		/// <summary>
		/// The version is read in base 10, so 23 becomes "2.3". RevisionData keeps only the
		/// calendar date, because formatting with "yyyy-MM-dd" and parsing back sets the time to
		/// midnight.
		/// </summary>
		public FirmwareInformationDto MapToSoftwareInformationDto(LDControlPoint kPunkt)
		{
			return new FirmwareInformationDto()
			{
				Version = GetVersionWithDot(kPunkt.Version, 10),
				Name = $"NIS{kPunkt.SoftwareNumber}",
				RevisionData = DateTime.Parse(kPunkt.Revision.ToString("yyyy-MM-dd"))
			};
		}

		private string GetSubVersion(ushort version, int baseNumber)
		{
			// Examples: 1205 with base 100 leaves remainder 5, giving "05"; 23 with base 10 gives
			// "3". A zero remainder always gives "0", so 1200 with base 100 yields "12.0", not
			// "12.00".
			int subVersion = version % baseNumber;

			if (subVersion == 0)
				return "0";

			if (baseNumber != 10)
				return $"{subVersion:d2}";

			return $"{subVersion}";
		}

		/// <summary>
		/// Integer division supplies the major part. The default base of 100 is not used by the
		/// only caller in this class, which passes 10.
		/// </summary>
		private string GetVersionWithDot(ushort version, int baseNumber = 100)
		{
			return $"{version / baseNumber}.{GetSubVersion(version, baseNumber)}";
		}

		private DateTime MapToUnilockDateTime(DateTime date)
		{
			// Example: 12:34:56.789 comes back as 12:34:56. The parsed value has Kind Unspecified,
			// whatever the Kind of the input was.
			return DateTime.Parse(date.ToString(datetimeformat));
		}
	}
}
