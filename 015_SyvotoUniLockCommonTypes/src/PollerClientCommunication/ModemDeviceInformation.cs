/*
 * Data contract holding a modem device's last update time, uptime, startup count, processor id,
 * software version and a code byte. Defaults are set in the constructor, and the values can be
 * copied field by field from another instance.
 */
using System;
using System.Runtime.Serialization;
using getCopy = Syvoto.SharedLibrary.Interfaces.ICopyable<Syvoto.UniLock.Common.Types.PollerClientCommunication.ModemDeviceInformation>;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{


    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public class ModemDeviceInformation : getCopy
    {
        public ModemDeviceInformation()
        {
            // Defaults are the minimum DateTime, zero uptime and count, an empty processor id,
            // ULSoftwareVersion.None and code 0.
            LastUpdate = DateTime.MinValue;
            UpTime = TimeSpan.FromSeconds(0);
            StartupsCount = 0;
            ProcessorID = string.Empty;
            Software = ULSoftwareVersion.None;
            Code = 0;
        }


        [DataMember]
        public DateTime LastUpdate { get; set; }


        [DataMember]
        public TimeSpan UpTime { get; set; }


        [DataMember]
        public uint StartupsCount { get; set; }


        [DataMember]
        public string ProcessorID { get; set; }


        [DataMember]
        public ULSoftwareVersion Software { get; set; }

        [DataMember]
        public byte Code { get; set; }


        public virtual void CopyFrom(ModemDeviceInformation source)
        {
            // The source must not be null because it is dereferenced without a check. Every field
            // is overwritten.
            LastUpdate = source.LastUpdate;
            UpTime = source.UpTime;
            StartupsCount = source.StartupsCount;
            ProcessorID = source.ProcessorID;
            Software = source.Software;
            Code = source.Code;
        }
    }
}
