/*
 * A pre-alarm data contract that adds an output port to the members inherited from
 * PreAlarmBaseDto. The XML, JSON and DataContract attributes give it the same PreAlarmControlPoint
 * name in each format.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Newtonsoft.Json;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [XmlType("PreAlarmControlPoint")]
    [JsonObject(Id = "PreAlarmControlPoint")]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "PreAlarmControlPoint")]
    [KnownType(typeof(PreAlarmDto))]
    public class PreAlarmDto : PreAlarmBaseDto, IPreAlarmDto
    {
        public PreAlarmDto() : base()
        { }

        /// <summary>
        /// DataContractSerializer writes base-class members before derived ones, so Output follows
        /// the base members whatever its Order value.
        /// </summary>
        [DataMember(Order = 1)]
        public IOPortDto Output { get; set; }
       
       }
}
