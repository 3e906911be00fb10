using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Flags, so one value can hold several modem responses; each member is a separate bit, for
    /// example Busy | NoCarrier is 66.
    /// </summary>
    [Flags]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ModemResponse
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Unknown = 1 << 0,
        [EnumMember]
        Busy = 1 << 1,
        [EnumMember]
        Carrier = 1 << 2,
        [EnumMember]
        Connect = 1 << 3,
        [EnumMember]
        Error = 1 << 4,
        [EnumMember]
        NoAnswer = 1 << 5,
        [EnumMember]
        NoCarrier = 1 << 6,
        [EnumMember]
        NoDialtone = 1 << 7,
        [EnumMember]
        Ok = 1 << 8,
        [EnumMember]
        Ring = 1 << 9,
        [EnumMember]
        Data = 1 << 10,
        OK = Ok,
        NoDialTone = NoDialtone,
        // Other spellings that callers use for the members above.
        // Values that callers use and the list above lacks.
    }
}
