using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos
{
    /// <summary>
    ///     Represents a configuration of key settings for a control point
    /// </summary>
    [DataContract(Name = "KeyConfiguration", Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(KeyConfigurationDto))]
    [XmlRoot(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [XmlType("KeyConfiguration")]
    [JsonObject(Id = "KeyConfiguration")]
    public class KeyConfigurationDto : IKeyConfigurationDto
    {
        /// <summary>
        ///     Is the expansion module enabled
        /// </summary>
        [DataMember(Name = "ExpansionModuleEnabled", Order = 0)]
        public bool? ExpansionModuleEnabled { get; set; }

        /// <summary>
        ///     maximum number of keys that this control point should accept
        /// </summary>
        [DataMember(Name = "MaxNumberOfKeys", Order = 1)]
        [RangeWrap(0, 65000)]
        public int? MaxNumberOfKeys { get; set; }

        /// <summary>
        ///     is the pin code entry method at the keypad enabled for this control point
        /// </summary>
        [DataMember(Name = "PinCodeEnabled", Order = 2)]
        public bool? PinCodeEnabled { get; set; }
    }
}
