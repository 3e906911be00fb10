/*
 * Describes a control point's arming settings for the Web API by adding a TotalArming block to the
 * members inherited from ArmingBaseDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "ArmingControlPoint")]
    [KnownType(typeof(ArmingDto))]
    [XmlType("ArmingControlPoint")]
    [JsonObject(Id = "ArmingControlPoint")]
    public class ArmingDto : ArmingBaseDto, IArmingDto
    {
        /// <summary>
        /// DataContractSerializer writes base-class members before derived ones, so TotalArming
        /// comes after everything ArmingBaseDto declares, with Order 2 placing it among them.
        /// </summary>
        [DataMember(Order = 2)]
        public TotalArmingDto TotalArming { get; set; }
    }
}
