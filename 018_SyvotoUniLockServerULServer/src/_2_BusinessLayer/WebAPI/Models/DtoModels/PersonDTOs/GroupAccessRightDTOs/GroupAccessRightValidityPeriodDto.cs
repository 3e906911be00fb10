/*
 * One validity period of a group access right: a description, plus a start and end time held in
 * UTC. It implements IGroupAccessRightValidityPeriodDto. Start and End write through private
 * fields, so every assignment, including one made by a deserializer, is converted to UTC.
 */
using System;
using System.Web;
using System.Xml.Serialization;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs
{
    [DataContract(Namespace   = "http://datacontracts.example/2010/02/03", Name = "GroupAccessRightValidityPeriod")]
    [JsonObject("GroupAccessRightValidityPeriod")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("GroupAccessRightValidityPeriod")]
    [KnownType(typeof(GroupAccessRightValidityPeriodDto))]
    public class GroupAccessRightValidityPeriodDto : IGroupAccessRightValidityPeriodDto
    {


        /// <summary>
        /// Backing fields hold the UTC-converted values; writing to them directly would skip the
        /// conversion.
        /// </summary>
        private DateTime? m_Start;
        private DateTime? m_End;


        // ############### GroupAccessRightValidityPeriodDtoInterface ###############


        [DataMember(Order = 0)]
        [StringLengthWrap(50)]
        [RequiredWrap(true)]
        public string Description
        {
            get;
            set; 
        } // End Description.



        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public DateTime? Start
        {
            get
            {
                return m_Start;
            } // End get
  
            set
            {
                // Local or Unspecified times are shifted to UTC; for example, 09:00 on a UTC+1
                // host becomes 08:00 Utc. A Utc value is unchanged, so reassigning the getter's
                // result does not shift it again, and null stays null.
                m_Start = value?.ToUniversalTime();
            } // End set
        } // End Start.
        


        [DataMember(Order = 2)]
        [RequiredWrap(true)]
        public DateTime? End
        {
            get
            {
                return m_End;
            } // End get
  
            set
            {
                // Same conversion as Start. The two are set independently, and this class does not
                // compare their order.
                m_End = value?.ToUniversalTime();
            } // End set
        } // End End.



    }
} // End Namespace
