/*
 * Reports whether one object is online, pairing a WebAPIObjectOnlineStatus with an
 * ObjectReferenceDto that identifies the object.
 */
using System;
using System.Web;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "ObjectConnectionStatus")]
    [JsonObject("ObjectConnectionStatus")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("ObjectConnectionStatus")]
    [KnownType(typeof(ObjectConnectionStatusDto))]
    public class ObjectConnectionStatusDto
    {
        /// <summary>
        /// Status.
        /// </summary>
        [DataMember(Order = 0)]
        public WebAPIObjectOnlineStatus Status
        {
            // Status is not nullable, so an omitted value deserializes as the enum's zero member
            // rather than null, unlike the nullable enums of the log elements.
            get;
            set;
        } // End Status.



        /// <summary>
        /// Object.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectReferenceDto Object
        {
            get;
            set;
        } // End Object.
    }
} // End NameSpace
