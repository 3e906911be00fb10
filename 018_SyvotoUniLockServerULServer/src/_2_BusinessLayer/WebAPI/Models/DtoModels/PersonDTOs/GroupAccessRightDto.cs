/*
 * Grants access through a person group, with a required reference to the group and a required
 * block of validity periods.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using GroupAccessRightValidityPeriodsDto = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs.GroupAccessRightValidityDto;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GroupAccessRight")]
    [KnownType(typeof (GroupAccessRightDto))]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GroupAccessRight")]
    [JsonObject(Id = "GroupAccessRight")]
    public class GroupAccessRightDto : IGroupAccessRightDto
    {

        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public ObjectReferenceDto PersonGroup { get; set; }

        /// <summary>
        /// This member's type comes through the using alias GroupAccessRightValidityPeriodsDto,
        /// which names GroupAccessRightValidityDto in the GroupAccessRightDTOs namespace. Changing
        /// the alias target changes this member's type.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public GroupAccessRightValidityPeriodsDto ValidityPeriods { get; set; }

    }
}
