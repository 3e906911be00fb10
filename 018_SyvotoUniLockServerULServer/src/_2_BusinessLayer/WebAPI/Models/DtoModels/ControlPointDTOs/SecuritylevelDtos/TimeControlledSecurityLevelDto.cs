using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos
{
    /// <summary>
    ///     Represents a time controlled security level setting for a control point
    /// </summary>
    [DataContract(Name = "TimeControlledSecurityLevel", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(TimeControlledSecurityLevelDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("TimeControlledSecurityLevel")]
    [JsonObject(Id = "TimeControlledSecurityLevel")]
    public class TimeControlledSecurityLevelDto : ITimeControlledSecurityLevelDto
    {
        /// <summary>
        ///     activates / disables the function
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     the timetable that determines the time ranges when the securitylevel is to be used
        /// </summary>
        [DataMember(Name = "SecurityLevelTimeTable", Order = 1)]
        public ObjectReferenceDto SecurityLevelTimeTable { get; set; }
    }
}
