/*
 * Carries a gateway polling schedule. Interval, StartTime and EndTime travel as time strings but
 * are stored as TimeSpan fields. Each string setter parses the text with
 * WebAPIUtilities.TryParseTimeSpan straight into its backing field, and each getter formats that
 * field back with WebAPIUtilities.FormatTimeSpan. The TimeSpan properties are skipped by the
 * DataContract and XML serializers, and each shares its field with its string twin, so writing
 * either view changes what the other returns.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs
{
        [DataContract(Namespace = "http://datacontracts.example/2010/02/03", Name = "GatewayPolling")]
        [KnownType(typeof (GatewayPollingDto))]
        [XmlRoot(Namespace = "http://datacontracts.example/2010/02/03")]
        [XmlType(Namespace = "http://datacontracts.example/2010/02/03", TypeName = "GatewayPolling")]
        [JsonObject(Id = "GatewayPolling")]
    public class GatewayPollingDto : IGatewayPollingDto
    {

        [DataMember(Order = 0)]
        [RequiredWrap(true)]
        public bool? Enabled { get; set; }

        [DataMember(Order = 1)]
        [RequiredWrap(true)]
        public WebAPIPollingMethod? Method { get; set; }

        /// <summary>
        /// The pattern takes one or two hour digits (the first from 0 to 2), then a colon or
        /// hyphen, then two minute digits from 00 to 59. So "7:05", "07:05" and "23-59" match,
        /// while "7.05" and "7:5" do not.
        /// </summary>
        [DataMember(Order = 2)]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        [RequiredWrap(true)]
        public string Interval
        {
            get { return WebAPIUtilities.FormatTimeSpan(Intervaldata); }
            // The field is passed as the out argument, so the parse call itself writes it. When
            // parsing fails, the ArgumentException is thrown after that write and carries the
            // rejected text.
            set
            {
                if (!WebAPIUtilities.TryParseTimeSpan(value, out m_Intervaldata))
                {
                    throw new ArgumentException("[Interval] failed converting to a valid timespan, Recieved: " + value);
                }
            }
        }




        /// <summary>
        /// Same string-to-TimeSpan handling as Interval, backed by m_Startdata.
        /// </summary>
        [DataMember(Order = 3)]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        [RequiredWrap(true)]
        public string StartTime
        {
            get { return WebAPIUtilities.FormatTimeSpan(Startdata); }
            set
            {
                if (!WebAPIUtilities.TryParseTimeSpan(value, out m_Startdata))
                {
                    throw new ArgumentException("[StartTime] failed converting to a valid timespan, Recieved: " + value);
                }
            }
        }

        /// <summary>
        /// Same string-to-TimeSpan handling, backed by m_Enddata.
        /// </summary>
        [DataMember(Order = 4)]
        [RegularExpressionWrap("^[0-2]?[0-9](?:[:-])[0-5][0-9]$", null)]
        [RequiredWrap(true)]
        public string EndTime
        {
            get { return WebAPIUtilities.FormatTimeSpan(Enddata); }
            set
            {
                if (!WebAPIUtilities.TryParseTimeSpan(value, out m_Enddata))
                {
                    throw new ArgumentException("[EndTime] failed converting to a valid timespan, Recieved: " + value);
                }
            }
        }


        [DataMember(Order = 5)]
        [RequiredWrap(true)]
        public bool? EndTimeEnabled { get; set; }

        /// <summary>
        /// Excluded from DataContract and XML output, so only the string forms reach the wire.
        /// Setting this property changes what StartTime returns, and the reverse holds too.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan Startdata
        {
            get { return m_Startdata; }
            set { m_Startdata = value; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan Intervaldata
        {
            get { return m_Intervaldata; }
            set { m_Intervaldata = value; }
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public TimeSpan Enddata
        {
            get { return m_Enddata; }
            set { m_Enddata = value; }
        }

        /// <summary>
        /// Each of these backing fields is shared by a string property and its TimeSpan twin. They
        /// hold TimeSpan.Zero until set.
        /// </summary>
        private TimeSpan m_Enddata;

        private TimeSpan m_Intervaldata;

        private TimeSpan m_Startdata;
    }
}
