/*
 * Carries one typed boolean entry of a log record through the Web API, pairing a WebAPILogBoolType
 * tag with its value under one contract name for data-contract, JSON and XML serialization.
 */
using System;
using System.Web;

using System.Xml.Serialization;

using Newtonsoft.Json;
using System.Runtime.Serialization;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogBoolElement")]
    [JsonObject("LogBoolElement")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogBoolElement")]
    [KnownType(typeof(LogBoolElementDto))]
    public class LogBoolElementDto    {

        /// <summary>
        /// Nullable, so an omitted tag deserializes as null rather than the enum's zero member.
        /// Order 0 writes it before Value, and Value is likewise nullable so that a missing flag is
        /// not read as false.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogBoolType? Type
        {
            get;
            set;
        } // End Type.



        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public bool? Value
        {
            get;
            set;
        } // End Value.

    }
} // End Namespace
