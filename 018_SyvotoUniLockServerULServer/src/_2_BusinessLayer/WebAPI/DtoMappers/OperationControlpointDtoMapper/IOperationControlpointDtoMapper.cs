#region << Using >>

using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Operation = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationControlpointDtoMapper
{
    /// <summary>
    /// Interface for the Mapper of the assigned NotPollingOperationControlpointController as per definition
    /// </summary>
    public interface IOperationControlpointDtoMapper : IWebApiMapper
    {
        /// <summary>
        /// Maps the information about the connection status of a controlpoint and the connection of the gateways to be put into a small call dto
        /// </summary>
        /// <param name="ldControlPoint">Controlpoint from which information are extracted</param>
        /// <param name="localityConnection">Connection from which information is extracted</param>
        Operation.ConnectionStatusDto MapToConnectionStatusDto(LDControlPoint ldControlPoint, ILocalityLiveData localityConnection);

        /// <summary>
        /// Fills the controlpoint connection dto with information coming from the LDControlPoint
        /// </summary>
        /// <param name="ldControlPoint">The object to extract information from</param>
        Operation.ControlPointConnectionDto MapToControlpointConnectionDto(LDControlPoint ldControlPoint);

        /// <summary>
        /// Gives back the GatewayConnectionDto
        /// </summary>
        /// <param name="ldControlPoint">The LDControlPoint where the information are extracted from</param>
        /// <param name="localityConnection">The localityConnection where the information is extracted from</param>
        Operation.GatewayConnectionDto MapToGatewayConnectionDto(LDControlPoint ldControlPoint, ILocalityLiveData localityConnection);

        /// <summary>
        /// Fills the DAS State Dto with information from the database
        /// </summary>
        /// <param name="controlpoint">DASMessage to extract information from</param>
        Operation.DASStateDto MapToDASStateDto(DASMessage controlpoint);

        /// <summary>
        /// Fills the input ports Dto with information from the database
        /// </summary>
        /// <param name="ldkPunktInputPorts">List of Inputports of the controlpoint</param>
        IEnumerable<Operation.InputPortDto> MapToInputPortDto(List<IOPort> ldkPunktInputPorts);

        /// <summary>
        /// Fills the outport ports Dto with information from the database
        /// </summary>
        /// <param name="ldkPunktOutputPorts">List of Outputports of the controlpoint</param>
        IEnumerable<Operation.OutputPortDto> MapToOutputPortDto(List<IOPort> ldkPunktOutputPorts);

        /// <summary>
        /// Maps the Information about the state of the controlpoint to the state dto
        /// </summary>
        /// <param name="ldControlPoint">Controlpoint from which information is extracted</param>
        /// <param name="controlPoint"></param>
        Operation.ControlPointStateDto MapToControlpointStateDto(LDControlPoint ldControlPoint, PLControlPoint controlPoint);

        /// <summary>
        /// Fills the SoftwareInformationDto with information from the Database
        /// </summary>
        /// <param name="kPunkt">KPunkt to extract information from</param>
        Operation.FirmwareInformationDto MapToSoftwareInformationDto(LDControlPoint kPunkt);

        /// <summary>
        /// Fill the Dto with the Operation information
        /// </summary>
        /// <param name="ldControlPoint"></param>
        /// <param name="plcontrolpoint"></param>
        /// <param name="localityConnection"></param>
        OperationControlPointDto MapToDto(LDControlPoint ldControlPoint, PLControlPoint plcontrolpoint, ILocalityLiveData localityConnection);
    }
}
