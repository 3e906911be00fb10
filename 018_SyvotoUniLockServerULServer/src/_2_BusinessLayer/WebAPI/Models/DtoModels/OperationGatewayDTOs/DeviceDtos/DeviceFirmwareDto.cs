using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.DeviceDtos
{
    [DataContract(Name = "DeviceFirmware", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(DeviceFirmwareDto))]
    [XmlType(TypeName = "DeviceFirmware")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "DeviceFirmware")]
    public class DeviceFirmwareDto
    {
        [DataMember(Order = 0)]
        public string Name { get; set; }

        [DataMember(Order = 1)]
        public string Version { get; set; }

        [DataMember(Order = 2)]
        public string Revision
        {
            // Always derived from RevisionData, so a value set through the setter is never
            // returned; a revision of 2020-03-01 23:30 UTC shows as 2020-03-02 on a UTC+1 server.
            get{ return RevisionData.ToLocalTime().ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);}
            // Kept only so deserialization has a setter; the stored string is not read back by the
            // getter.
            set { m_RevisionStr = value;}
        }

        private string m_RevisionStr;
        private DateTime m_RevisionData;
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public DateTime RevisionData
        {
            get { return m_RevisionData; }
            set
            {
                // Normalized to UTC first so the date text below is computed from a consistent
                // kind.
                m_RevisionData = value.ToUniversalTime();
                m_RevisionStr = m_RevisionData.ToLocalTime().ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            }
        }
    }
}
