/*
 * Gives the state of a port as a byte-sized flags enum: Unknown (0), Low (1), High (2) and Waiting
 * (3), with extra bits from 4 to 64 for Closed, InputChanged, InputchangedAndPolled, Undefined and
 * NotPossible. Most names are aliases of the first four; for example, Off and Red equal Low, and
 * On and Green equal High.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum IOPortStatus : byte
    {
        [EnumMember]
        Unknown = 0,
        
        [EnumMember]
        Low = 1,
        
        [EnumMember]
        High = 2,
        
        /// <summary>
        /// Waiting (3) is Low | High, so HasFlag(Low) and HasFlag(High) both return true for
        /// Waiting. Use == to tell it apart.
        /// </summary>
        [EnumMember]
        Waiting = 3,
        // Other spellings that callers use for the members above.
        Offline = Low,
        Off = Low,
        inactive = Low,
        Disconnected = Low,
        Disabled = Low,
        NotAvailable = Low,
        Deactivated = Low,
        BadValue = Low,
        GrantDenied = Low,
        NotCertified = Low,
        Uncertified = Low,
        LOW = Low,
        Alarm = Low,
        Red = Low,
        Online = High,
        On = High,
        Connected = High,
        Enabled = High,
        Activated = High,
        GoodValue = High,
        Ok = High,
        Certified = High,
        Valid = High,
        In = High,
        Locked = High,
        Green = High,
        Inprogress = Waiting,
        Busy = Waiting,
        Yellow = Waiting,
        Dissconnecting = Waiting,
        CertifiedWithError = Waiting,
        Impulse = Waiting,
        Neutral = Unknown,
        DontCare = Unknown,
        Unused = Unknown,
        IGNORE = Unknown,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Closed = 4,
        [EnumMember]
        InputChanged = 8,
        [EnumMember]
        InputchangedAndPolled = 16,
        [EnumMember]
        Undefined = 32,
        [EnumMember]
        NotPossible = 64,
    }
}
