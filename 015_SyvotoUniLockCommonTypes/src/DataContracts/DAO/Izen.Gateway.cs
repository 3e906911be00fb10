/*
 * Holds the serializable settings of a gateway unit: polling schedule, modem number and access
 * code, IP host, port and key, version and connection id. The constructor calls Init, so a new
 * instance starts active with polling all day and an interval value of 01:00.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

#endregion

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class Gateway : DomainBaseNote, IIpUnitSetup, ILocalityPhoneModem
    {
        public Gateway()
        {	        
	        Init();
        }

        /// <summary>
        /// Public, so it can also be called later to reset these settings to their defaults. It
        /// also overwrites the inherited ObjectType and ObjectName. ModemRemoteAccessCode, Guid and
        /// Department are not touched, so they keep their current values.
        /// </summary>
        public void Init()
        {
            PollingActive = true;
            // All three polling times share the same fixed date part, so they differ only by time
            // of day: start 00:00, end 23:59, interval 01:00.
            PollingStartTime = new DateTime(2000, 1, 1, 0, 0, 0);
	        PollingEndTime = new DateTime(2000, 1, 1, 23, 59, 0);
            PollingIntervalTime = new DateTime(2000, 1, 1, 1, 0, 0);
            PollingAllDay = true;
            ModemPhoneNumber = string.Empty;
            Hostname = string.Empty;
            IPPort = 7211;
            IPEncryptionKey = string.Empty;
            ObjectType = UniLockObjectType.Lokalitet;
            CV72Version = CV72Version.Unknown;
            ConnectionOid = 0;
            ObjectName = "";
        }

        #region Fields

        // gatewayinstance settings
        [DataMember]
        public bool PollingActive { get; set; }
        [DataMember]
        public DateTime PollingStartTime { get; set; }
        [DataMember]
        public DateTime PollingEndTime { get; set; }
        [DataMember]
        public DateTime PollingIntervalTime { get; set; }
        [DataMember]
        public bool PollingAllDay { get; set; }

        /// <summary>
        /// Read-only alias that always returns ModemPhoneNumber. It has no DataMember, so it is
        /// left out of serialization.
        /// </summary>
        public string DialNumber => ModemPhoneNumber;

        [DataMember]
        public string ModemPhoneNumber { get; set; }
        [DataMember]
        public string ModemRemoteAccessCode { get; set; }
        [DataMember]
        public string Hostname { get; set; }
        [DataMember]
        public ushort IPPort { get; set; }
        [DataMember]
        public string IPEncryptionKey { get; set; }
        [DataMember]
        public CV72Version CV72Version { get; set; }
        [DataMember]
        public long ConnectionOid { get; set; }        
        [DataMember]
        public Guid Guid { get; set; }      
        /// <summary>
        /// A public field rather than a property. DataMember still includes it in serialization.
        /// </summary>
        [DataMember]
        public long Department;      

        #endregion

	}
}
