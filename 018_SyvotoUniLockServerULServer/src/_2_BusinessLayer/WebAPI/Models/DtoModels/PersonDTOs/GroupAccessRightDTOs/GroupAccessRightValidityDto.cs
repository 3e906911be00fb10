/*
 * Describes when a group access right is valid: an enabled flag, whether a shared exception object
 * applies and which one, and an array of validity periods. It implements
 * IGroupAccessRightValidityDto and marks each member with RequiredWrap, and Periods also carries
 * MaxLengthWrap(50).
 */
using System.Web;
using System.Xml.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GroupAccessRightValidity")]
    [JsonObject("GroupAccessRightValidity")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GroupAccessRightValidity")]
    [KnownType(typeof(GroupAccessRightValidityDto))]
    public class GroupAccessRightValidityDto : IGroupAccessRightValidityDto
    {

        // ############### GroupAccessRightValidityDtoInterface ###############


        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public bool? Enabled
        {
            get;
            set; 
        } // End Enabled.



        /// <summary>
        /// Nullable bool, so an omitted flag reads as null rather than false; Enabled above follows
        /// the same rule.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public bool? UseSharedException
        {
            get;
            set; 
        } // End UseSharedException.



        /// <summary>
        /// Kept apart from UseSharedException; nothing in this class ties the reference to the
        /// flag's value.
        /// </summary>
        [DataMember(Order = 2)]
        [RequiredWrap(true)]
        public ObjectReferenceDto SharedException
        {
            get;
            set;
        } // End SharedException.


        /// <summary>
        /// An array of GroupAccessRightValidityPeriodDto, each holding a description and a start
        /// and end time in UTC.
        /// </summary>
        [DataMember(Order = 3)]
        [MaxLengthWrap(50)]
        [RequiredWrap(true)]
        public GroupAccessRightValidityPeriodDto[] Periods
        {
            get;
            set; 
        } // End Periods.

    }
} // End Namespace
