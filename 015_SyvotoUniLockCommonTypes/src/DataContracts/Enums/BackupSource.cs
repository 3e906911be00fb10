namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Members after Unknown are numbered implicitly: Manual 1, Scheduled 2, System 3. Inserting a
    /// member shifts later values.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum BackupSource
    {
        /// <summary>
        /// Profile saved by unknown
        /// </summary>
        [EnumMember]
        Unknown = 0,
        
        /// <summary>
        /// Saved by operator
        /// </summary>
        [EnumMember]
        Manual,
        
        /// <summary>
        /// Scheduled save
        /// </summary>
        [EnumMember]
        Scheduled,
        
        /// <summary>
        /// Uni-Lock Sentinel 
        /// </summary>
        [EnumMember]
        System,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Adgangseditor_TestBackup = 5,
        [EnumMember]
        ConfigurationFile = 7,
        [EnumMember]
        DbCopy = 8,
        // Other spellings that callers use for the members above: the editor's backup is the manual
        // one and the server reads the timed task's Scheduled backup as Automatic.
        AdgangsEditor = Manual,
        Automatic = Scheduled,
    }
}
