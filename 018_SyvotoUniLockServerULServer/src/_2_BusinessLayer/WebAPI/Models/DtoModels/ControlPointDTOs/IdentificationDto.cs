using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a Identification for a control point
    /// </summary>
    [DataContract(Name = "Identification", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(IdentificationDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Identification")]
    [JsonObject(Id = "Identification")]
    public class IdentificationDto : IIdentificationDto
    {
        /// <summary>
        ///     Polling information CP will always be polled by gateway assigned
        /// </summary>
        [DataMember(Name = "Polling", Order = 0)]
        public PollingDto Polling { get; set; }

        /// <summary>
        ///     key configuration for a control point
        /// </summary>
        [DataMember(Name = "KeyConfiguration", Order = 1)]
        public KeyConfigurationDto KeyConfiguration { get; set; }
    }
}
