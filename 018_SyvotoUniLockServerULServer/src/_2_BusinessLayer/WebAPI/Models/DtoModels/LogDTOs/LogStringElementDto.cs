/*
 * Carries one typed text entry of a log record, a WebAPILogStringType tag and a string value,
 * following the same pattern as the bool, number and date-time log elements.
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
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogStringElement")]
    [JsonObject("LogStringElement")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogStringElement")]
    [KnownType(typeof(LogStringElementDto))]
    public class LogStringElementDto    {

        /// <summary>
        /// Type.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogStringType? Type
        {
            get;
            set;
        } // End Type.



        /// <summary>
        /// A string is already nullable, so unlike the other elements no ? is needed for an absent
        /// value to read as null. No length limit is attached here.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public string Value
        {
            get;
            set;
        } // End Value.

    }
} // End Namespace
