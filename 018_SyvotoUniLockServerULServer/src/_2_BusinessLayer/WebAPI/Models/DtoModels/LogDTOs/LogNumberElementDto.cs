/*
 * Carries one typed numeric entry of a log record, a WebAPILogNumberType tag and a 64-bit value,
 * under one contract name for data-contract, JSON and XML serialization.
 */
using System;
using System.Web;

using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogNumberElement")]
    [JsonObject("LogNumberElement")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogNumberElement")]
    [KnownType(typeof(LogNumberElementDto))]
    public class LogNumberElementDto
    {
        /// <summary>
        /// Type.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogNumberType? Type
        {
            get;
            set;
        } // End Type.



        /// <summary>
        /// long? lets a missing number read as null rather than 0, so a genuine zero stays
        /// distinguishable from an absent value. The range is that of Int64.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public long? Value
        {
            get;
            set;
        } // End Value.



    }
} // End NameSpace
