using FluentValidation.Results;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels
{
    /// <summary>
    /// OperationAreaSummaryDto, implementacja.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "OperationAreaSummary")]
    [KnownType(typeof(OperationAreaSummaryDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("OperationAreaSummary")]
    [JsonObject(Id = "OperationAreaSummary", ItemRequired = Required.Default)]
    public class OperationAreaSummaryDto : IOperationAreaSummaryDto
    {
        /// <summary>
        /// Unique identifier that points to this object
        /// </summary>
        [DataMember(Order = 0)]
        public Guid Guid { get; set; }

        /// <summary>
        /// Name of the area.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// Enumerable type describing the area type.
        /// </summary>
        [DataMember(Order = 2)]
        public WebAPIAreaType AreaType { get; set; }

        /// <summary>
        /// Number of persons that are currently in this area.
        /// </summary>
        [DataMember(Order = 3)]
        public int PersonsInAreaCount { get; set; }

        /// <summary>
        /// Reference to the last event for this area.
        /// </summary>
        [DataMember(Order = 4)]
        public LastEventDto LastEvent { get; set; }

        /// <summary>
        /// FluentValidation.IValidationResult
        /// </summary>
        /// <returns></returns>
        public ValidationResult Validate()
        {
            // This always returns an empty result, which has no errors and so counts as valid.
            // PersonsInAreaCount and LastEvent are not checked against anything.
            return new ValidationResult();
        }
    }
}
