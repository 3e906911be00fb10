/*
 * Mutable struct with public fields holding call statistics for one locality. It is marked for
 * both binary serialization and data contract serialization. Because it is a struct, each
 * assignment copies it, so changing a copy does not change the stored status.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [Serializable]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct LocalityCallStatus : IPollerEventDataContainer
    {
        [DataMember]
        public Int64 OID;

        [DataMember]
        public PollingMethod LocalityPollingType;

        [DataMember]
        public DateTime LastCallTime;

        [DataMember]
        public int LastCallDuration;

        [DataMember]
        public ConnectionStatus LastCallStatus;

        [DataMember]
        public ModemResponse LastModemResponse;

        [DataMember]
        public DateTime NextCall;

        [DataMember]
        public DateTime NextTry;

        /// <summary>
        /// The call counters are UInt16, so each one can only hold values from 0 to 65535.
        /// </summary>
        [DataMember]
        public UInt16 NumberOfSuccessfulCalls;

        [DataMember]
        public UInt16 NumberOfFailedCalls;

        [DataMember]
        public UInt16 NumberOfDisconnections;

        [DataMember]
        public UInt16 MaxNumbersOfRetryCalls;

        [DataMember]
        public UInt16 NumberOfRetryCalls;

        /// <summary>
        /// Shows only the OID, for example "OID = 42", and leaves out all call details.
        /// </summary>
        public override string ToString()
        {
            return "OID = " + this.OID.ToString();
        }
    }
}
