/*
 * Groups a control point's surveillance settings into two nested blocks, OpenMonitoringDto and
 * DuressCodeDto, serialized in that order.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SurveillanceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "Monitoring")]
    [KnownType(typeof(MonitoringDto))]
    [XmlType("Monitoring")]
    [JsonObject(Id = "Monitoring")]
    public class MonitoringDto : IMonitoringDto
    {
        /// <summary>
        /// Either block may be null; nothing here requires or defaults them.
        /// </summary>
        [DataMember(Order = 0)]
        public OpenMonitoringDto OpenMonitoring { get; set; }

        [DataMember(Order = 1)]
        public DuressCodeDto DuressCode { get; set; }
    }
}
