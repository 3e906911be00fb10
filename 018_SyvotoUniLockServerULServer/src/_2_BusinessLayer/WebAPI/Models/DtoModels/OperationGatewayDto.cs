using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperationGatewayDto, implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationGateway")]
    [KnownType(typeof(OperationGatewayDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationGateway")]
    [JsonObject(Id = "OperationGateway", ItemRequired = Required.Default)]
    public class OperationGatewayDto : IOperationGatewayDto
    {
        #region Members

        /// <summary>
        /// Unique identifier for this object.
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
        public PollingStatusDto Polling { get; set; }

        /// <summary>
        /// The current state of the device at the current connection.
        /// </summary>
        [DataMember(Order = 4)]
        public DeviceStatusDto Device { get; set; }

        /// <summary>
        /// The current connection info for polling for this gateway.
        /// </summary>
        [DataMember(Order = 5)]
        public PollingConnectionInfoDto GatewayConnectionInfo { get; set; }

        /// <summary>
        /// Reference to the gateway connector this gateway belongs to.
        /// </summary>
        [DataMember(Order = 6)]
        public ObjectReferenceDto GatewayConnector { get; set; }
        #endregion
        #region Methods

        /// <summary>
        /// Validate this instance.
        /// </summary>
        /// <returns>ValidationResult.</returns>
        public ValidationResult Validate()
        {
            // This always returns an empty ValidationResult, so an instance is valid regardless of
            // its connection info or its GatewayConnector reference.
            var validationResult = new ValidationResult();

            // An empty error list makes IsValid true.
            return validationResult;
        }
        #endregion
    }
}
