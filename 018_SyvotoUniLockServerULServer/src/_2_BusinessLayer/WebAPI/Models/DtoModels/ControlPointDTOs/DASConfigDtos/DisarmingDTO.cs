/*
 * Carries two nullable disarm requirements of a control point, one for key plus PIN and one for a
 * master key, serialized in that order.
 */
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [DataContract(Namespace = WebAPIConstants.RESTXMLNAMESPACE, Name = "Disarming")]
    [KnownType(typeof(DisarmingDto))]
    [XmlType("Disarming")]
    [JsonObject(Id = "Disarming")]
    public class DisarmingDto : IDisarmingDto
    {
        /// <summary>
        /// Nullable, so a request that leaves the element out deserializes to null rather than
        /// false, keeping "not given" apart from "disabled".
        /// </summary>
        [DataMember(Order = 0)]
        public bool? DisarmRequiresKeyAndPinEnabled { get; set; }

        [DataMember(Order = 1)]
        public bool? DisarmRequiresMasterKeyEnabled { get; set; }
    }
}
