namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Ordered by rising severity, so the values can be compared with &lt; and &gt;.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum FunctionFailSeverity
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Information = 1,

        [EnumMember]
        Warning = 2,

        [EnumMember]
        Error = 3,

        [EnumMember]
        Critical = 4
    }
}
