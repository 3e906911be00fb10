/*
 * Defines the detail objects carried in service faults: a serializable base with time, code and
 * reason, and a subclass reporting a workstation-limit breach. Setters are non-public, so only
 * derived constructors fill the fields.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Base class for fault message
    /// Should contain the minimum that any fault should have
    /// </summary>
    [DataContract]
    public class wcfFaultBase
    {
        [DataMember]
        public DateTime FaultTime { get; protected set; }

        [DataMember]
        public string FaultCode { get; protected set; }

        [DataMember]
        public string FaultReason { get; protected set; }
    }

    [DataContract]
    public class wcfFaultTooManyWorkstations : wcfFaultBase
    {
        public wcfFaultTooManyWorkstations(ushort AllowedExtraWorkstationCount)
        {
            this.AllowedExtraWorkstationCount = AllowedExtraWorkstationCount;

            // Local time at the moment the fault object is constructed, not UTC.
            this.FaultTime = System.DateTime.Now;
            this.FaultCode = "TooManyWorkstations";
            this.FaultReason = "Too many workstations";
        }

        [DataMember]
        public ushort AllowedExtraWorkstationCount { get; private set; }
    }
}
