namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// All equals 3, the same as TransactionLog | Master (1 | 2), though the enum is not marked
    /// Flags.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DatabaseShrinkMode
    {
        [EnumMember]
        None = 0,
        
        [EnumMember]
        TransactionLog = 1,
        
        [EnumMember]
        Master = 2,
        
        [EnumMember]
        All = 3
    }
}
