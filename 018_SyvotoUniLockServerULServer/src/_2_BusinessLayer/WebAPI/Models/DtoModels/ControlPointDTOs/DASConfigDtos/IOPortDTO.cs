/*
 * Describes one I/O port as an enabled flag plus a port number; AlarmConfigurationDto and
 * DuressCodeDto hold it directly and ActiveInputDto extends it.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "IOPort")]
    [KnownType(typeof(IOPortDto))]
    [XmlType("IOPort")]
    [JsonObject(Id = "IOPort")]
    public class IOPortDto : IIOPortDto
    {
        /// <summary>
        /// Both members are virtual, so a derived DTO such as ActiveInputDto can override them, and
        /// their Order values 0 and 1 put them ahead of any derived member.
        /// </summary>
        [DataMember(Order = 0)]
        public virtual bool? Enabled { get; set; }

        [DataMember(Order = 1)]
        public virtual int? Number { get; set; }
    }
}
