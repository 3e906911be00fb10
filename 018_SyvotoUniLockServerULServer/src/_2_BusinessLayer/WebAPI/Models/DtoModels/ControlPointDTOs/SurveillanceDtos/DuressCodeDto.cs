using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SurveillanceDtos
{
    /// <summary>
    ///     Represents a Duress Code setting for a control point
    /// </summary>
    [DataContract(Name = "DuressCode", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DuressCodeDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("DuressCode")]
    [JsonObject(Id = "DuressCode")]
    public class DuressCodeDto : IDuressCodeDto
    {
        /// <summary>
        ///     Is duress code enabled
        /// </summary>
        [DataMember(Name = "Enabled", Order = 0)]
        public bool? Enabled { get; set; }

        /// <summary>
        ///     which output is to be triggered when Duress code is enabled
        /// </summary>
        [DataMember(Name = "AlarmOutput", Order = 1)]
        public IOPortDto AlarmOutput { get; set; }
    }
}
