/*
 * Turns time-controlled security levels on or off and references a security-level time table, as
 * the last nested block of SecurityLevelDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "TimeControlledSecurityLevel")]
    [KnownType(typeof(TimeControlledSecurityLevelDto))]
    [XmlType("TimeControlledSecurityLevel")]
    [JsonObject(Id = "TimeControlledSecurityLevel")]
    public class TimeControlledSecurityLevelDto : ITimeControlledSecurityLevelDto
    {
        [DataMember(Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// An ObjectReferenceDto, like the logging and override time tables in the other DTOs, so
        /// the table is referred to rather than embedded.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectReferenceDto SecurityLevelTimeTable { get; set; }
    }
}
