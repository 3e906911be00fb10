/*
 * Describes where polling stands: the current polling action, the object being handled now, the
 * objects last checked and last polled, and the round-trip times of a check and of a poll in
 * milliseconds.
 */
using System.Web;

using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs
{
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "PollingStatus")]
    [JsonObject("PollingStatus")]
    [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
    [XmlType("PollingStatus")]
    [KnownType(typeof(PollingStatusDto))]
    public class PollingStatusDto
    {
        [DataMember(Order = 0)]
        public WebAPIPollingAction CurrentAction 
        {
            get;
            set;
        } // End CurrentAction.



        /// <summary>
        /// The three ObjectReferenceDto members are independent references, and any of them can be
        /// null.
        /// </summary>
        [DataMember(Order = 1)]
        public ObjectReferenceDto Current
        {
            get;
            set;
        } // End Current.



        [DataMember(Order = 2)]
        public ObjectReferenceDto LastChecked
        {
            get;
            set;
        } // End LastChecked.



        [DataMember(Order = 3)]
        public ObjectReferenceDto LastPolled
        {
            get;
            set;
        } // End LastPolled.




        /// <summary>
        /// Nullable long, so an unset round trip reads as null rather than 0 ms. Values are whole
        /// milliseconds; for example, 1.5 s is stored as 1500.
        /// </summary>
        [DataMember(Order = 4)]
        public long? RoundtripCheckMilliseconds
        {
            get;
            set;
        } // End RoundtripCheckMilliseconds.



        [DataMember(Order = 5)]
        public long? RoundtripPollingMilliseconds
        {
            get;
            set;
        } // End RoundtripPollingMilliseconds.
    }
} // End NameSpace
