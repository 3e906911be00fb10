/*
 * A total arming data contract with an enabled flag and an asterisk count. It is named TotalArming
 * for XML, JSON and DataContract serialization.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [XmlType("TotalArming")]
    [JsonObject(Id = "TotalArming")]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "TotalArming")]
    [KnownType(typeof(TotalArmingDto))]
    public class TotalArmingDto : ITotalArmingDto
    {
        public TotalArmingDto()
        {

        }

        /// <summary>
        /// Enabled is a non-nullable bool, so it is false when not set.
        /// </summary>
        [DataMember(Order = 0)]
        public bool Enabled { get; set; }

        /// <summary>
        /// On a byte, the 0 to 254 range leaves 255 as the only value outside it.
        /// </summary>
        [DataMember(Order = 1)]
        [RangeWrap(0, 254)]
        public byte AsteriskNumber { get; set; }


       
    }
}
