/*
 * Holds counters and statistics for a GSM module as a serializable data contract. The copy method
 * lets an existing instance take over another instance's values without swapping references. The
 * constructor and the copy method both list every data member, so a new property has to be added
 * in both places.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.Interfaces;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class GSMModule : ICopyable<GSMModule>
    {
        /// <summary>
        /// Sets every member to zero. These are already the default values, and
        /// DataContractSerializer does not run this constructor when it deserializes, so these
        /// assignments only affect instances created with new.
        /// </summary>
        public GSMModule()
        {
            this.UpTime = TimeSpan.FromSeconds(0);
            this.StartupsCount = 0;
            this.SignalStrength = 0;
            this.SignalStatistics0 = 0;
            this.SignalStatistics1 = 0;
            this.SignalStatistics2 = 0;
            this.SignalStatistics3 = 0;
            this.SignalStatistics4 = 0;
        }

        [DataMember]
        public TimeSpan UpTime { get; set; }

        [DataMember]
        public UInt32 StartupsCount { get; set; }

        [DataMember]
        public UInt32 SignalStrength { get; set; }

        [DataMember]
        public UInt32 SignalStatistics0 { get; set; }
        [DataMember]
        public UInt32 SignalStatistics1 { get; set; }
        [DataMember]
        public UInt32 SignalStatistics2 { get; set; }
        [DataMember]
        public UInt32 SignalStatistics3 { get; set; }
        [DataMember]
        public UInt32 SignalStatistics4 { get; set; }

        /// <summary>
        /// Copies every data member one by one, so after the call this instance equals source but
        /// stays a separate object.
        /// </summary>
        public void CopyFrom(GSMModule source)
        {
            // If source is null, nothing is copied and the current values stay as they are.
            if (source != null)
            {
                this.UpTime = source.UpTime;
                this.StartupsCount = source.StartupsCount;
                this.SignalStrength = source.SignalStrength;
                this.SignalStatistics0 = source.SignalStatistics0;
                this.SignalStatistics1 = source.SignalStatistics1;
                this.SignalStatistics2 = source.SignalStatistics2;
                this.SignalStatistics3 = source.SignalStatistics3;
                this.SignalStatistics4 = source.SignalStatistics4;
            }
        }
    }
}
