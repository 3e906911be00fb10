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
        All = 3,
        // Values that callers use and the list above lacks.
        [EnumMember]
        FreeSpaceAvailableForReuse = 4,
        [EnumMember]
        Light = 8,
        [EnumMember]
        MasterAndTransactionLogFiles = 32,
        [EnumMember]
        MasterFiles = 64,
        [EnumMember]
        TransactionLogFiles = 128,
        // Other spellings that callers use for the members above: the nightly log cleanup asks for
        // LogOnly, the shrink acts on TransactionLogFiles.
        LogOnly = TransactionLogFiles,
    }
}
