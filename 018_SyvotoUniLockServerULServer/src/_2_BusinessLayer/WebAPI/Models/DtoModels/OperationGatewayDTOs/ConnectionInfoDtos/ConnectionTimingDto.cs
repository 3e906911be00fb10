/*
 * Holds a gateway's last connection time, how long that connection lasted, and when the next one
 * is planned. Both timestamps pass through setters that store them in UTC.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos
{
    [DataContract(Name = "ConnectionTiming", Namespace = "http://lockvendor.example/datacontracts/2010/02/03" )]
    [KnownType(typeof(ConnectionTimingDto))]
    [XmlType(TypeName = "ConnectionTiming")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject (Id = "ConnectionTiming")]
    public class ConnectionTimingDto
    {

        private DateTime m_LastConnection; 
        [DataMember(Order = 0)]
        public DateTime LastConnection
        {
            get { return m_LastConnection; }
            set { m_LastConnection = value.ToUniversalTime(); }
        }

        /// <summary>
        /// The duration is stored unchanged, since a TimeSpan carries no time zone.
        /// </summary>
        [DataMember(Order = 1)]
        public TimeSpan LastConnectionDuration { get; set; }

        private DateTime m_NextConnection;

        [DataMember(Order = 2)]
        public DateTime NextConnection
        {
            get { return m_NextConnection; }
            // Same UTC conversion as LastConnection. A value whose Kind is already Utc is kept as
            // it is.
            set { m_NextConnection = value.ToUniversalTime(); }
        }
    }
}
