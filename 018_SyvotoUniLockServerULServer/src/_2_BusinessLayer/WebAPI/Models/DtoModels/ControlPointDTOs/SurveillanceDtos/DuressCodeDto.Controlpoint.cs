/*
 * Holds a control point's duress-code setting: an enabled flag and the I/O port used as alarm
 * output, nested in MonitoringDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SurveillanceDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "DuressCode")]
    [KnownType(typeof(DuressCodeDto))]
    [XmlType("DuressCode")]
    [JsonObject(Id = "DuressCode")]
    public class DuressCodeDto : IDuressCodeDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Reuses IOPortDto, the same type AlarmConfigurationDto uses for its Output, so this port
        /// carries an enabled flag and a number with no bounds declared in either DTO.
        /// </summary>
        [DataMember(Order = 1)]
        public IOPortDto AlarmOutput { get; set; }
    }
}
