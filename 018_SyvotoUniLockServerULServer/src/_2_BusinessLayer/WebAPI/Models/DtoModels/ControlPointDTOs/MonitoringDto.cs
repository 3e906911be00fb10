using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SurveillanceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs
{
    /// <summary>
    ///     Represents a OpenMonitoring type for a control point
    /// </summary>
    [DataContract(Name = "Monitoring", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(MonitoringDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("Monitoring")]
    [JsonObject(Id = "Monitoring")]
    public class MonitoringDto : IMonitoringDto
    {
        /// <summary>
        ///     the Open Monitoring configuration
        /// </summary>
        [DataMember(Name = "OpenMonitoring", Order = 0)]
        public OpenMonitoringDto OpenMonitoring { get; set; }

        /// <summary>
        ///     the Duess code configuration
        /// </summary>
        [DataMember(Name = "DuressCode", Order = 1)]
        public DuressCodeDto DuressCode { get; set; }
    }
}
