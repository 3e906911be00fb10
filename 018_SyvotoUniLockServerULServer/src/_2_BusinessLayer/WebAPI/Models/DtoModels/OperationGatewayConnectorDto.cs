/*
 * Carries a gateway connector: its identifier, name, connection state, polling configuration and
 * device status. Validate performs no checks, so any content passes.
 */
using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// The DataContract, XmlRoot, XmlType and JsonObject attributes share one namespace and name,
    /// so the type keeps the same wire name across all three formats.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationGatewayConnector")]
    [KnownType(typeof(OperationGatewayConnectorDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationGatewayConnector")]
    [JsonObject(Id = "OperationGatewayConnector", ItemRequired = Required.Default)]
    public class OperationGatewayConnectorDto : IOperationGatewayConnectorDto
    {
        /// <summary>
        /// Unique identifier that points to this object
        /// </summary>
        [DataMember(Order = 0)]
        public Guid Guid { get; set; }

        /// <summary>
        /// Name of the object.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// The current communication state of the object.
        /// </summary>
        [DataMember(Order = 2)]
        public ConnectionStateDto State { get; set; }

        /// <summary>
        /// The current configuration options for polling for this gateway.
        /// </summary>
        [DataMember(Order = 3)]
        public GatewayConnectorPollingStatusDto Polling { get; set; }

        /// <summary>
        /// Device is written last (Order 4). Unlike OperationGatewayDto, no connection info or
        /// connector reference follows it.
        /// </summary>
        [DataMember(Order = 4)]
        public DeviceStatusDto Device { get; set; }

        /// <summary>
        /// Returns a result with no errors, so IsValid is true even for a null Name or an empty
        /// Guid.
        /// </summary>
        public ValidationResult Validate()
        {
            // A new FluentValidation result starts with an empty Errors list, and nothing is added
            // to it before it is returned.
            var validationResult = new ValidationResult();

            return validationResult;
        }
    }
}
