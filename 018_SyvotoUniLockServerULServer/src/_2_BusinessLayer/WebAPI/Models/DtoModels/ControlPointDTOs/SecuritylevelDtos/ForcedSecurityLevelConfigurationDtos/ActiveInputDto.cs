using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos
{
    /// <summary>
    ///     Represents the input that triggers a forced security level for a control point
    /// </summary>
    [DataContract(Name = "ActiveInput", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ActiveInputDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("ActiveInput")]
    [JsonObject(Id = "ActiveInput")]
    public class ActiveInputDto : IOPortDto, IActiveInputDto, IIOPortDto
    {
        /// <summary>
        ///     on which level should the forced securitylevel be triggered
        /// </summary>
        [DataMember(Name = "ActiveLevel", Order = 2)]
        public WebAPIInputActivationLevel? ActiveLevel { get; set; }
    }
}
