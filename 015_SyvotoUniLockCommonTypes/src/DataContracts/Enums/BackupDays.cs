/*
 * Marks the weekdays on which a backup runs as bit flags, one bit per day from Monday (1) to
 * Sunday (64), so days combine with |. For example, Monday | Friday is 17, and None (0) means no
 * day is set.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum BackupDays
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Monday = 1,

        [EnumMember]
        Tuesday = 2,

        [EnumMember]
        Wednesday = 4,

        [EnumMember]
        Thursday = 8,

        [EnumMember]
        Friday = 16,

        [EnumMember]
        Saturday = 32,

        [EnumMember]
        Sunday = 64
    }

}
