namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Implicit values: DataDB 0, LogDB 1, Custom 2.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DatabaseType
    {
        [System.Runtime.Serialization.EnumMember]
        DataDB = 0,
        
        [System.Runtime.Serialization.EnumMember]
        LogDB, 
        
        [System.Runtime.Serialization.EnumMember]
        Custom
    }
}
