/*
 * Extends IOPortDto with the activation level of an input, for use inside ForcedSecurityLevelDto.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos;

using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "ActiveInput")]
    [KnownType(typeof(ActiveInputDto))]
    [XmlType("ActiveInput")]
    [JsonObject(Id = "ActiveInput")]
    public class ActiveInputDto : IOPortDto, IActiveInputDto
    {

        /// <summary>
        /// Base-class members are written first, so with the inherited Enabled (0) and Number (1),
        /// the element order is Enabled, Number, ActiveLevel.
        /// </summary>
        [DataMember(Order = 2)]
        public DtoEnums.WebAPIInputActivationLevel? ActiveLevel { get; set; }
    }
}
