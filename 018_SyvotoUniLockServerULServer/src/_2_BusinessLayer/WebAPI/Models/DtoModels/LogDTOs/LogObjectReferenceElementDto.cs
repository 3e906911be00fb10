/*
 * Wraps a LogObjectReferenceDto with a WebAPILogObjectReferenceType tag so a log entry can point
 * at another object. The serialized contract name is the plural LogObjectReferencesElement, while
 * the class name is singular.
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

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogObjectReferencesElement")]
    [JsonObject("LogObjectReferencesElement")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogObjectReferencesElement")]
    [KnownType(typeof(LogObjectReferenceElementDto))]
    public class LogObjectReferenceElementDto
    {

        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public WebAPILogObjectReferenceType? Type
        {
            get;
            set;
        } // End Type.



        /// <summary>
        /// A reference type, so it is null when absent. RequiredWrap is applied here as on Type,
        /// and the nested Guid and ObjectType are nullable in turn.
        /// </summary>
        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public LogObjectReferenceDto Value
        {
            get;
            set;
        } // End Value.



    }
} // End NameSpace
