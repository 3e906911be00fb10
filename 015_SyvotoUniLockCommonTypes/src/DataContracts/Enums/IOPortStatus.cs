namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Marked Flags, but Waiting is 3, the same as Low | High, so Waiting cannot be told apart from
    /// both bits being set.
    /// </summary>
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
        
        [EnumMember]
        Waiting = 3
    }
}
