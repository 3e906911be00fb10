/*
 * Identifies a single object referenced from a log entry by its Guid and a
 * WebAPIUniLockObjectType, and is nested as the value of LogObjectReferenceElementDto.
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

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogObjectReference")]
    [JsonObject("LogObjectReference")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogObjectReference")]
    [KnownType(typeof(LogObjectReferenceDto))]
    public class LogObjectReferenceDto
    {
        /// <summary>
        /// Nullable, so an omitted id deserializes as null rather than Guid.Empty. ObjectType below
        /// is nullable for the same reason, letting an absent type be told apart from the enum's
        /// zero member.
        /// </summary>
        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public Guid? Guid
        {
            get;
            set;
        } // End Guid.



        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public WebAPIUniLockObjectType? ObjectType
        {
            get;
            set;
        } // End ObjectType.




    }
} // End NameSpace
