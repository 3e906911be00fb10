/*
 * A time configuration data contract holding two timetable references, a disarm flag and a
 * postpone count. The postpone count uses an explicit backing field, which both the property and a
 * plain getter method read.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos
{
    [XmlType("TimeConfiguration")]
    [JsonObject(Id = "TimeConfiguration")]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "TimeConfiguration")]
    [KnownType(typeof(TimeConfigurationDto))]
    public class TimeConfigurationDto : ITimeConfigurationDto
    {
        /// <summary>
        /// Shared by PostponeMinutes and getPostPoneMinutes, so both always return the same value.
        /// </summary>
        private int? m_postponeMinutes;

        public TimeConfigurationDto()
        {

        }

        /// <summary>
        /// Without a DataMember attribute this method is not part of the serialized contract. It
        /// returns null when no postpone value was set.
        /// </summary>
        public int? getPostPoneMinutes()
        {
            return this.m_postponeMinutes;
        }

        [DataMember(Order = 0)]
        public ObjectReferenceDto WorkingHoursTimeTable { get; set; }

        [DataMember(Order = 1)]
        public bool? DisarmAtWorkingHoursStartEnabled { get; set; }

        /// <summary>
        /// RangeWrap declares 0 to 300 as the accepted range. The setter itself stores any value,
        /// including null, unchanged.
        /// </summary>
        [DataMember(Order = 2)]
        [RangeWrap(0, 300)]
        public int? PostponeMinutes
        {
            get
            {
                return this.m_postponeMinutes;

            }

            set
            {
                this.m_postponeMinutes = value;
            }


        }

        /// <summary>
        /// Order 3 places this reference last, after the postpone value.
        /// </summary>
        [DataMember(Order = 3)]
        public ObjectReferenceDto BackstopTimeTable { get; set; }

    }
}
