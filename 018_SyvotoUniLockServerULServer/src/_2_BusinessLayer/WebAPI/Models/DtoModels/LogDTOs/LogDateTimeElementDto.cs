/*
 * Carries one typed date-time entry of a log record: a WebAPILogDateTimeType tag plus a timestamp
 * that is always stored in UTC.
 */
using System;
using System.Web;

using System.Xml.Serialization;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogDateTimeElement")]
    [JsonObject("LogDateTimeElement")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogDateTimeElement")]
    [KnownType(typeof(LogDateTimeElementDto))]
    public class LogDateTimeElementDto
    {

        private DateTime? m_Value;


        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogDateTimeType? Type
        {
            get;
            set;
        } // end Type.



        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public DateTime? Value
        {
            get
            {
                return m_Value;
            } // End get

            set
            {
                // Serializers assign members through this setter, so incoming values are
                // normalized too. A Local or Unspecified 10:00 on a UTC+2 host is stored as 08:00
                // Utc, a Utc value is kept as is, and the ?. operator keeps null as null.
                m_Value = value?.ToUniversalTime();
            } // End set
        } // End Value.


    }
} // End Namespace
