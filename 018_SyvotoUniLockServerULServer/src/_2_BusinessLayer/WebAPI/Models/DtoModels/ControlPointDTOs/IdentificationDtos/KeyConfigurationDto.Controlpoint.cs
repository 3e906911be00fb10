/*
 * Holds the key-identification settings of a control point, all nullable: whether an expansion
 * module is enabled, the maximum number of keys and whether PIN codes are enabled.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "KeyConfiguration")]
    [KnownType(typeof(KeyConfigurationDto))]
    [XmlType("KeyConfiguration")]
    [JsonObject(Id = "KeyConfiguration")]
    public class KeyConfigurationDto : IKeyConfigurationDto
    {
        [DataMember(Order = 0)]
        public bool? ExpansionModuleEnabled { get; set; }

        /// <summary>
        /// No RangeWrap is attached, so unlike the port numbers in InputDto and OutputDto, this
        /// count carries no declared bounds in the DTO itself.
        /// </summary>
        [DataMember(Order = 1)]
        public int? MaxNumberOfKeys { get; set; }

        [DataMember(Order = 2)]
        public bool? PinCodeEnabled { get; set; }
    }
}
