/*
 * Describes a device firmware's name, version and revision. The revision is serialized only as
 * text, while RevisionData offers a date form that every serializer ignores and that writes the
 * text when set.
 */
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
            // Returns the stored revision text, either set directly or derived from RevisionData.
            get{ return m_RevisionStr;}
            // Stores the revision text as received, for example during deserialization.
            set { m_RevisionStr = value;}
        }

        private string m_RevisionStr;
        /// <summary>
        /// Only the RevisionData setter writes this field. Setting Revision leaves it untouched, so
        /// a deserialized DTO keeps the default date here.
        /// </summary>
        private DateTime m_RevisionData;
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public DateTime RevisionData
        {
            get { return m_RevisionData; }
            set
            {
                m_RevisionData = value.ToUniversalTime();
                // The text comes from the stored UTC value converted back to local time, in
                // invariant yyyy-MM-dd form. It therefore shows the local calendar day, which can
                // differ from the UTC day near midnight.
                m_RevisionStr = m_RevisionData.ToLocalTime().ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);
            }
        }
    }
}
