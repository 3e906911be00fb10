/*
 * Holds the free-text description of a log entry as four strings (action, info, where and who),
 * serialized in that order under one contract name for data-contract, JSON and XML output.
 */
using System;
using System.Web;

using System.Xml.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.LogDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "LogDescription")]
    [JsonObject("LogDescription")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("LogDescription")]
    [KnownType(typeof(LogDescriptionDto))]
    public class LogDescriptionDto
    {

        /// <summary>
        /// Unlike the typed log elements, none of these four strings carries RequiredWrap, so any
        /// of them can be left null.
        /// </summary>
        [DataMember(Order = 0)]
        public string Action
        {
            get;
            set;
        } // End Action.



        [DataMember(Order = 1)]
        public string Info
        {
            get;
            set;
        } // End Info.


        [DataMember(Order = 2)]
        public string Where
        {
            get;
            set;
        } // End Where.



        [DataMember(Order = 3)]
        public string Who
        {
            get;
            set;
        } // End Who.


    }
} // End NameSpace
